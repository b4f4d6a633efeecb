/*
 * Holds a native point-light record and exposes its position, color and a two-component radius as
 * properties. Each property passes straight through to BrateZaEngine3DPINVOKE on every access. The
 * only managed state is the native handle and the ownership flag, so each read returns a new
 * wrapper around whatever pointer the native side hands back. Disposal starts from either Dispose
 * or the finalizer. Dispose suppresses finalization, so the finalizer does not run after an
 * explicit dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public partial class SELLAVEXPointLight : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SELLAVEXPointLight(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXPointLight obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXPointLight() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  public SELLAVEXVector4 m_Position {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXPointLight_m_Position_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXPointLight_m_Position_get(swigCPtr);
      // Each read builds a new wrapper marked as not owning the pointer. Two reads therefore give
      // two distinct objects over the same native address, and a zero pointer yields null.
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXColor4 m_Color {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXPointLight_m_Color_set(swigCPtr, SELLAVEXColor4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXPointLight_m_Color_get(swigCPtr);
      SELLAVEXColor4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXVector2 m_Radius {
    set {
      // Assigning null sends a zero pointer through getCPtr instead of raising a
      // NullReferenceException.
      BrateZaEngine3DPINVOKE.SELLAVEXPointLight_m_Radius_set(swigCPtr, SELLAVEXVector2.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXPointLight_m_Radius_get(swigCPtr);
      SELLAVEXVector2 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector2(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Passes true for ownership, unlike the getters, because this wrapper asked the native side to
  /// create the record.
  /// </summary>
  public SELLAVEXPointLight() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXPointLight(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
