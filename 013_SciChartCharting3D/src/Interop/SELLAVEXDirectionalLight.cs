/*
 * Wraps a native directional-light record in a managed IDisposable object, and reads and writes
 * its direction and color through BrateZaEngine3DPINVOKE calls on the stored native pointer. A
 * pending-exception check follows every native call, so an error raised on the native side is
 * rethrown here before any value is returned. The public constructor creates a light that this
 * object owns. The internal constructor adopts an existing pointer with whatever ownership it is
 * given.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public partial class SELLAVEXDirectionalLight : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Records whether this wrapper owns cPtr. The HandleRef ties the pointer to this object, so the
  /// object stays reachable while a platform-invoke call is using it.
  /// </summary>
  internal SELLAVEXDirectionalLight(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXDirectionalLight obj) {
    // A null wrapper maps to a zero pointer instead of throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXDirectionalLight() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  public SELLAVEXVector4 m_Direction {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXDirectionalLight_m_Direction_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXDirectionalLight_m_Direction_get(swigCPtr);
      // The returned wrapper is marked as not owning the pointer, unlike the one made by the
      // public constructor. A zero pointer comes back as null rather than as an empty wrapper.
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXColor4 m_Color {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXDirectionalLight_m_Color_set(swigCPtr, SELLAVEXColor4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXDirectionalLight_m_Color_get(swigCPtr);
      SELLAVEXColor4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXDirectionalLight() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXDirectionalLight(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
