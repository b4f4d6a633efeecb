/*
 * Wraps a native shader-constant object behind a HandleRef and forwards each operation to the
 * BrateZaEngine3DPINVOKE interop class. The public constructors create a new native object and
 * mark it as owned, while the internal constructor adopts an existing pointer with whatever
 * ownership the caller states. Most instance methods first reject a zero handle, then make the
 * native call, then rethrow any exception the native side queued as pending. Dispose and the
 * finalizer both go through Dispose(bool).
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public partial class SELLAVEXShaderConstant : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable for the duration of each interop call that receives the
  /// pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag that decides which exception a zero handle raises: ObjectDisposedException if
  /// owned, NullReferenceException otherwise.
  /// </summary>
  protected bool swigCMemOwn;
  
  internal SELLAVEXShaderConstant(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero pointer, so optional arguments reach native code as null instead
  /// of failing on the managed side.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXShaderConstant obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Logs through FinalizerDebugHelper, then passes false to show the call came from finalization
  /// rather than from Dispose.
  /// </summary>
  ~SELLAVEXShaderConstant() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  /// <summary>
  /// Suppressing finalization after Dispose(true) stops the finalizer from running the release path
  /// a second time.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The pointer is stored by the chained constructor before the pending-exception check runs.
  /// </summary>
  public SELLAVEXShaderConstant() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXShaderConstant__SWIG_0(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXShaderConstant(string _pName) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXShaderConstant__SWIG_1(_pName), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overload that also passes an explicit size in bytes; the other overload passes only the name.
  /// </summary>
  public void BindToName(string _pName, uint _uiSize) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXShaderConstant_BindToName__SWIG_0(swigCPtr, _pName, _uiSize);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void BindToName(string _pName) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXShaderConstant_BindToName__SWIG_1(swigCPtr, _pName);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike the other instance methods, this one does not check the handle and does not check for a
  /// pending exception.
  /// </summary>
  public IntPtr GetRawData() {
    IntPtr ret = BrateZaEngine3DPINVOKE.SELLAVEXShaderConstant_GetRawData(swigCPtr);
    return ret;
  }

  public void Set(float _fValue) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXShaderConstant_Set__SWIG_0(swigCPtr, _fValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Set(SELLAVEXVector4 _value) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    // The vector is passed by its native pointer, so a null vector arrives at native code as a
    // zero pointer.
    BrateZaEngine3DPINVOKE.SELLAVEXShaderConstant_Set__SWIG_1(swigCPtr, SELLAVEXVector4.getCPtr(_value));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The pointer and byte count are forwarded unchanged, so _pData must stay valid for _dataSize
  /// bytes during the call.
  /// </summary>
  public void SetRaw(IntPtr _pData, uint _dataSize) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXShaderConstant_SetRaw(swigCPtr, _pData, _dataSize);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetZeros(uint _dataSize) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXShaderConstant_SetZeros(swigCPtr, _dataSize);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Calls a different native entry point from Set(SELLAVEXTexture) below, although both take the
  /// same texture pointer.
  /// </summary>
  public void SetTexture(SELLAVEXTexture _pTexture) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXShaderConstant_SetTexture__SWIG_0(swigCPtr, SELLAVEXTexture.getCPtr(_pTexture));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetSampler(SELLAVEXSamplerState _pSamplerState) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXShaderConstant_SetSampler(swigCPtr, SELLAVEXSamplerState.getCPtr(_pSamplerState));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Set(SELLAVEXTexture _pTexture) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXShaderConstant_Set__SWIG_3(swigCPtr, SELLAVEXTexture.getCPtr(_pTexture));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static, so it needs no instance handle; the enum is cast to int to match the native signature.
  /// </summary>
  public static string GetConstantTypeName(eSELLAVEXShaderConstantType arg0) {
    string ret = BrateZaEngine3DPINVOKE.SELLAVEXShaderConstant_GetConstantTypeName((int)arg0);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns whatever byte count the native side reports for the given constant type.
  /// </summary>
  public static int GetConstantByteSize(eSELLAVEXShaderConstantType _eType) {
    int ret = BrateZaEngine3DPINVOKE.SELLAVEXShaderConstant_GetConstantByteSize((int)_eType);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
