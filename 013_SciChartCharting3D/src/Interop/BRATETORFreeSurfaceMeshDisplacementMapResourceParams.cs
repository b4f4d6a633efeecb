/*
 * Exposes a native displacement-map parameter block to managed code: its width, height,
 * displacement-coordinate pointer and packed float vector. Each property accessor calls a native
 * getter or setter through the handle in swigCPtr. Each accessor then turns any error the native
 * side left pending into a managed exception. The public constructor creates the native object and
 * marks this wrapper as its owner. The finalizer and Dispose both go to Dispose(bool), and Dispose
 * also stops the finalizer from running later.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {
using SciChart.Core.Helpers;

public partial class BRATETORFreeSurfaceMeshDisplacementMapResourceParams : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable for the length of each native call, so the garbage
  /// collector cannot finalize it while native code still uses the pointer.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper was created as the owner of the native object, as the public
  /// constructor does. It is passed straight through from the internal constructor.
  /// </summary>
  protected bool swigCMemOwn;
  internal BRATETORFreeSurfaceMeshDisplacementMapResourceParams(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls given a null argument receive a null
  /// pointer instead of failing here.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(BRATETORFreeSurfaceMeshDisplacementMapResourceParams obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~BRATETORFreeSurfaceMeshDisplacementMapResourceParams() {    
    FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  public int m_iWidth {
    set {
      BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_iWidth_set(swigCPtr, value);
      // Native errors are recorded as pending rather than thrown across the boundary, so this
      // check after every call is what surfaces them in managed code.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_iWidth_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int m_iHeight {
    set {
      BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_iHeight_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_iHeight_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_float m_paDisplCoords {
    set {
      // Only the pointer held by the value's wrapper is stored; no float data is copied here.
      BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_paDisplCoords_set(swigCPtr, SWIGTYPE_p_float.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_paDisplCoords_get(swigCPtr);
      // The returned wrapper is created with ownership false, so disposing it leaves the native
      // buffer alone. A zero pointer comes back as null.
      SWIGTYPE_p_float ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_float(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXVector4 m_pvPackedFloatParams {
    set {
      BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_pvPackedFloatParams_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_pvPackedFloatParams_get(swigCPtr);
      // Same as the coordinate getter: a zero pointer yields null, and the wrapper does not own
      // the vector.
      SELLAVEXVector4 ret = (cPtr == global::System.IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates the native object and passes true, so this wrapper owns it. Construction errors
  /// surface through the pending-exception check.
  /// </summary>
  public BRATETORFreeSurfaceMeshDisplacementMapResourceParams() : this(BrateZaEngine3DPINVOKE.new_BRATETORFreeSurfaceMeshDisplacementMapResourceParams(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
