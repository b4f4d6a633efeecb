/*
 * Exposes a native texture binding record as a disposable managed object. Each property reads or
 * writes one field of that record through BrateZaEngine3DPINVOKE and then rethrows any exception
 * the native side left pending. The public constructor allocates and owns a fresh native record.
 * The internal constructor wraps an existing pointer with whatever ownership the caller states,
 * and getCPtr passes the pointer back into other native calls. Explicit disposal and the finalizer
 * both go through Dispose(bool).
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public partial class SELLAVEXTextureBinding : IDisposable {
  /// <summary>
  /// Because the HandleRef is tied to this wrapper, the wrapper stays alive while a native call is
  /// using the pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when the public constructor allocated the native record; for wrapped pointers it is set
  /// from the caller's cMemoryOwn argument.
  /// </summary>
  protected bool swigCMemOwn;

  internal SELLAVEXTextureBinding(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero pointer for a null wrapper, so callers can pass an optional binding without
  /// checking for null first.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXTextureBinding obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXTextureBinding() { SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Finalization is suppressed once Dispose has run, so Dispose(false) is not called a second
    // time from the finalizer.
    System.GC.SuppressFinalize(this);
  }

  public int m_iTableIndex {
    set {
      // The int is written to the native field unchanged, and nothing on the managed side checks
      // its range, so negative values also go through.
      BrateZaEngine3DPINVOKE.SELLAVEXTextureBinding_m_iTableIndex_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Each read goes to the native record, so it sees changes made there by native code as well
      // as by this wrapper.
      int ret = BrateZaEngine3DPINVOKE.SELLAVEXTextureBinding_m_iTableIndex_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int m_iBindSlot {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXTextureBinding_m_iBindSlot_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.SELLAVEXTextureBinding_m_iBindSlot_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int m_iRegisterSpace {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXTextureBinding_m_iRegisterSpace_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.SELLAVEXTextureBinding_m_iRegisterSpace_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int m_iSamplerBindIndex {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXTextureBinding_m_iSamplerBindIndex_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.SELLAVEXTextureBinding_m_iSamplerBindIndex_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Unlike the int properties above, this one is unsigned, so all 32 bits of a flag set are
  /// carried without sign conversion.
  /// </summary>
  public uint m_uiShaderUsageFlags {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXTextureBinding_m_uiShaderUsageFlags_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXTextureBinding_m_uiShaderUsageFlags_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXTextureBinding() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXTextureBinding(), true) {
    // Any exception left by the native constructor is thrown only after the wrapper around its
    // returned pointer exists.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
