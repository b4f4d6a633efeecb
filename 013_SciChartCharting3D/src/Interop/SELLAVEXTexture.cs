/*
 * Wraps a native texture through a HandleRef and forwards creation, size and format queries, pixel
 * upload and readback, copying and sampler assignment to BrateZaEngine3DPINVOKE. Both public
 * constructors create the native object and mark the wrapper as its owner. Most instance methods
 * first reject a zero handle, throwing ObjectDisposedException for an owning wrapper and
 * NullReferenceException otherwise. After each native call, any pending native exception is
 * rethrown before a result is returned. Enum arguments cross the boundary as int and are cast back
 * on return.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public partial class SELLAVEXTexture : IDisposable {
  /// <summary>
  /// Keeps this wrapper reachable for the duration of each native call that receives the pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides which exception a zero handle raises in the instance methods, and is set to true by
  /// both public constructors.
  /// </summary>
  protected bool swigCMemOwn;

  internal SELLAVEXTexture(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXTexture obj) {
    // A null texture maps to a zero handle, which is how CopyToTexture can receive a null
    // destination.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXTexture() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    // The finalizer path passes false, and explicit Dispose passes true.
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The parameterless form calls __SWIG_0 and the filename form calls __SWIG_1, and both hand
  /// ownership to this wrapper.
  /// </summary>
  public SELLAVEXTexture() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXTexture__SWIG_0(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXTexture(string _pFilename) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXTexture__SWIG_1(_pFilename), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Create(string _pFilename) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // Filename overload of Create, which maps to native __SWIG_0 while the sized overload maps to
    // __SWIG_1.
    BrateZaEngine3DPINVOKE.SELLAVEXTexture_Create__SWIG_0(swigCPtr, _pFilename);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Create(uint _uiWidth, uint _uiHeight, uint _uiMipCount, eSELLAVEXTextureFormat _format, IntPtr _pcData, bool _bGenerateMips) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // The format enum is passed as its int value, and _pcData goes through as a raw pointer with
    // no managed length check, so the buffer must match the width, height and format given.
    BrateZaEngine3DPINVOKE.SELLAVEXTexture_Create__SWIG_1(swigCPtr, _uiWidth, _uiHeight, _uiMipCount, (int)_format, _pcData, _bGenerateMips);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint GetWidth() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    uint ret = BrateZaEngine3DPINVOKE.SELLAVEXTexture_GetWidth(swigCPtr);
// The pending exception is checked before ret is returned, so a native failure surfaces as an
// exception rather than as a width value.
if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint GetHeight() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    uint ret = BrateZaEngine3DPINVOKE.SELLAVEXTexture_GetHeight(swigCPtr);
if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public eSELLAVEXTextureFormat GetFormat() {
    // The native int result is cast straight to eSELLAVEXTextureFormat, so a value outside the
    // enum's members still comes back as that enum type.
    eSELLAVEXTextureFormat ret = (eSELLAVEXTextureFormat)BrateZaEngine3DPINVOKE.SELLAVEXTexture_GetFormat(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_SELLAVEXTextureInfo GetInfo() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // The returned pointer is wrapped in a new SWIGTYPE_p_SELLAVEXTextureInfo, passing false as
    // the second argument.
    SWIGTYPE_p_SELLAVEXTextureInfo ret = new SWIGTYPE_p_SELLAVEXTextureInfo(BrateZaEngine3DPINVOKE.SELLAVEXTexture_GetInfo(swigCPtr), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool IsLoaded() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // Reports the native loaded state as a bool; when the handle is zero, the exception comes from
    // the check above instead.
    bool ret = BrateZaEngine3DPINVOKE.SELLAVEXTexture_IsLoaded(swigCPtr);
if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void FillPixelData(uint _uiWidth, uint _uiHeight, eSELLAVEXTextureFormat _eTextureFormat, IntPtr _pvData) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // Width, height and format describe the memory at _pvData, which is passed as a raw pointer
    // with no managed size check.
    BrateZaEngine3DPINVOKE.SELLAVEXTexture_FillPixelData(swigCPtr, _uiWidth, _uiHeight, (int)_eTextureFormat, _pvData);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void ReadPixels(int _iX, int _iY, int _iWidth, int _iHeight, eSELLAVEXTextureFormat _format, IntPtr _pDest) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // Signed int coordinates and sizes go through unchanged, and the caller owns _pDest, which
    // must be large enough for the region in the given format.
    BrateZaEngine3DPINVOKE.SELLAVEXTexture_ReadPixels(swigCPtr, _iX, _iY, _iWidth, _iHeight, (int)_format, _pDest);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void CopyToTexture(SELLAVEXTexture _pDest) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // The destination handle comes from getCPtr, so a null _pDest reaches native code as a zero
    // pointer.
    BrateZaEngine3DPINVOKE.SELLAVEXTexture_CopyToTexture(swigCPtr, SELLAVEXTexture.getCPtr(_pDest));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetSamplerState(SELLAVEXSamplerState _pSamplerState) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // The sampler wrapper's handle is passed in place of the managed object, and only this
    // texture's handle is checked on the managed side.
    BrateZaEngine3DPINVOKE.SELLAVEXTexture_SetSamplerState(swigCPtr, SELLAVEXSamplerState.getCPtr(_pSamplerState));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
