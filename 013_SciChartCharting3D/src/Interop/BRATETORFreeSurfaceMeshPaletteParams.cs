/*
 * Holds the settings that shape the free-surface mesh's colour palette as a native structure
 * reached through a handle. Every property getter and setter forwards to a dedicated native
 * accessor and then rethrows any exception the native side left pending, so values live in native
 * memory, not in managed fields. Vector fields come back as wrappers around native pointers, and
 * the two enum fields are exchanged as their int values. A params object is passed to the mesh's
 * Render through its handle. It owns its native memory when made with the public constructor, and
 * releases it through Dispose or, failing that, the finalizer.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

/** BRATETORFreeSurfaceMeshPaletteParams - holds parameters used to construct a render palette
\ingroup Meshes
*/
public partial class BRATETORFreeSurfaceMeshPaletteParams : IDisposable {
  /// <summary>
  /// True when this wrapper is responsible for the native structure; it is set from the constructor
  /// argument and is protected so derived wrappers can read it.
  /// </summary>
  protected bool swigCMemOwn;
  /// <summary>
  /// HandleRef keeps this wrapper reachable until a native call that uses the pointer has finished,
  /// so the finalizer cannot run in the middle of that call.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Internal entry point used both by the public constructor, with ownership true, and for
  /// wrapping pointers obtained elsewhere, where ownership may be false.
  /// </summary>
  internal BRATETORFreeSurfaceMeshPaletteParams(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr    = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, which lets callers such as the mesh's Render pass a missing
  /// params object as a null native pointer.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORFreeSurfaceMeshPaletteParams obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was not called; it reports the finalization to the debug helper and
  /// then takes the non-disposing path.
  /// </summary>
  ~BRATETORFreeSurfaceMeshPaletteParams() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  /// <summary>
  /// Calling Dispose(true) and then suppressing finalization stops the finalizer from running the
  /// disposal path a second time for the same object.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  public SELLAVEXVector3 m_vOrigin {
    set {
      // The vector is copied in through its handle; assigning null passes a zero pointer to the
      // native setter.
      BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_vOrigin_set(swigCPtr, SELLAVEXVector3.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_vOrigin_get(swigCPtr);
      // The returned vector wrapper is built with ownership false, so it does not take ownership
      // of the pointer; a zero pointer from the native side yields null rather than a wrapper
      // around nothing.
      SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXVector3 m_vMin {
    set {
      BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_vMin_set(swigCPtr, SELLAVEXVector3.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_vMin_get(swigCPtr);
      SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXVector3 m_vMax {
    set {
      BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_vMax_set(swigCPtr, SELLAVEXVector3.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_vMax_get(swigCPtr);
      SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXVector3 m_vAxialFactor {
    set {
      BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_vAxialFactor_set(swigCPtr, SELLAVEXVector3.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_vAxialFactor_get(swigCPtr);
      SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float m_fRadialFactor {
    set {
      // Scalar fields cross as plain floats with no managed-side range check, so any value,
      // including negatives or NaN, is sent to the native side unchanged.
      BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_fRadialFactor_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_fRadialFactor_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float m_fAzimuthalFactor {
    set {
      BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_fAzimuthalFactor_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_fAzimuthalFactor_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float m_fPolarFactor {
    set {
      BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_fPolarFactor_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_fPolarFactor_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eBRATETORFreeSurfacePaletteMinMaxMode m_eMinMaxMode {
    set {
      // The enum is sent as its underlying int.
      BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_eMinMaxMode_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // The int cast back to the enum type never fails in C#, even for a number that matches none
      // of its named members, so the caller may get an unnamed value.
      eBRATETORFreeSurfacePaletteMinMaxMode ret = (eBRATETORFreeSurfacePaletteMinMaxMode)BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_eMinMaxMode_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eBRATETORFreeSurfacePaletteAxialWeightMode m_eAxisWeightMode {
    set {
      BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_eAxisWeightMode_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eBRATETORFreeSurfacePaletteAxialWeightMode ret = (eBRATETORFreeSurfacePaletteAxialWeightMode)BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshPaletteParams_m_eAxisWeightMode_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native params structure and marks this wrapper as its owner, so disposing it
  /// releases that structure.
  /// </summary>
  public BRATETORFreeSurfaceMeshPaletteParams() : this(BrateZaEngine3DPINVOKE.new_BRATETORFreeSurfaceMeshPaletteParams(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
