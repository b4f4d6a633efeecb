/*
 * Wraps a native spot-light record with position, color, direction and spot-angle properties; all
 * of them are four-component vectors except color. Each property forwards to its own
 * BrateZaEngine3DPINVOKE getter or setter on the stored pointer and then checks for a pending
 * native exception. Getters hand back non-owning wrappers, while the public constructor creates a
 * native spot light that this object owns.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public partial class SELLAVEXSpotLight : IDisposable {
  /// <summary>
  /// The native pointer, paired with this object so the object stays reachable during each call
  /// that passes it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper is responsible for the native memory. It is set from the constructor
  /// argument and is always true for the public constructor.
  /// </summary>
  protected bool swigCMemOwn;

  internal SELLAVEXSpotLight(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero pointer.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXSpotLight obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXSpotLight() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  /// <summary>
  /// Runs the disposal path with true and then stops the finalizer, so the object is not finalized
  /// after an explicit dispose.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  public SELLAVEXVector4 m_Position {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXSpotLight_m_Position_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXSpotLight_m_Position_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXColor4 m_Color {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXSpotLight_m_Color_set(swigCPtr, SELLAVEXColor4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXSpotLight_m_Color_get(swigCPtr);
      SELLAVEXColor4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXVector4 m_Direction {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXSpotLight_m_Direction_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXSpotLight_m_Direction_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXVector4 m_SpotAngles {
    set {
      // Only the handle of the given vector is passed, and a null vector becomes a zero pointer.
      BrateZaEngine3DPINVOKE.SELLAVEXSpotLight_m_SpotAngles_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXSpotLight_m_SpotAngles_get(swigCPtr);
      // The pointer is wrapped before the exception check, but the wrapper is returned only if no
      // native exception is pending.
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXSpotLight() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXSpotLight(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
