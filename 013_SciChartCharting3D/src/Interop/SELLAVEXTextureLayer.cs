/*
 * Wraps a native texture layer that holds a file name, a pointer to bitmap bytes, and a width and
 * height. Each property reads or writes its native field through a BrateZaEngine3DPINVOKE call on
 * the held handle. After every native call, any exception queued in SWIGPendingException is
 * rethrown on the managed side. The public constructor allocates a native instance and marks this
 * wrapper as its owner, and Dispose or the finalizer then hand off to Dispose(bool).
 */
namespace SciChart.Charting3D.Interop {
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

public partial class SELLAVEXTextureLayer : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper owns the native object; the public constructor passes true.
  /// </summary>
  protected bool swigCMemOwn;

  internal SELLAVEXTextureLayer(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a handle to IntPtr.Zero, so callers can pass a null layer to native
  /// calls without checking for null first.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXTextureLayer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXTextureLayer() {
    FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Once explicit disposal has run, the finalizer is skipped, so Dispose(false) does not run a
    // second time.
    GC.SuppressFinalize(this);
  }
  public string m_strFileName {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXTextureLayer_m_strFileName_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = BrateZaEngine3DPINVOKE.SELLAVEXTextureLayer_m_strFileName_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_unsigned_char m_pucBitmapData {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXTextureLayer_m_pucBitmapData_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXTextureLayer_m_pucBitmapData_get(swigCPtr);
      // A zero pointer maps to null. Otherwise the wrapper is created with ownership false, so it
      // does not take over the native buffer.
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiWidth {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXTextureLayer_m_uiWidth_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXTextureLayer_m_uiWidth_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiHeight {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXTextureLayer_m_uiHeight_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXTextureLayer_m_uiHeight_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXTextureLayer() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXTextureLayer(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
