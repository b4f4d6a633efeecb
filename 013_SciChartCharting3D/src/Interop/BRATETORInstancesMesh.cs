/*
 * Wraps a native object that collects per-instance records for one source vertex mesh, and can
 * draw those records or copy them into a CPU mesh. The constructor receives the source mesh
 * handle. Instance records then go through BeginInstances, AddInstance and EndInstances, while
 * FillInstancesMesh and GetCpuInstancesMesh exchange data with CPU mesh handles. Each call
 * forwards the stored handle to BrateZaEngine3DPINVOKE and rethrows any exception the native side
 * has queued.
 */
namespace SciChart.Charting3D.Interop {
    using System;
    using SciChart.Core.Helpers;
    using System.Runtime.InteropServices;

public partial class BRATETORInstancesMesh : IDisposable {
  /// <summary>
  /// Native pointer held in a HandleRef, which keeps this wrapper alive during each P/Invoke call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set at construction: true from the public constructor, otherwise whatever the internal caller
  /// supplies.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORInstancesMesh(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORInstancesMesh obj) {
    // A null mesh object is passed as a zero pointer, not rejected.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }


  /// <summary>
  /// Runs only if Dispose was skipped, because Dispose suppresses finalization.
  /// </summary>
  ~BRATETORInstancesMesh() {
      FinalizerDebugHelper.DebugFinalizer(this);
      Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }


  /// <summary>
  /// Only the source mesh's handle is passed, so a null mesh becomes IntPtr.Zero. The new native
  /// object is owned by this wrapper.
  /// </summary>
  public BRATETORInstancesMesh(SELLAVEXIndexedMesh _pVertexMesh) : this(BrateZaEngine3DPINVOKE.new_BRATETORInstancesMesh(SELLAVEXIndexedMesh.getCPtr(_pVertexMesh)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void BeginInstances() {
    BrateZaEngine3DPINVOKE.BRATETORInstancesMesh_BeginInstances(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddInstance(BRATETORIndexedMeshInstance _instance) {
    // Passes the instance's handle only, and the managed instance wrapper keeps its own ownership
    // flag.
    BrateZaEngine3DPINVOKE.BRATETORInstancesMesh_AddInstance(swigCPtr, BRATETORIndexedMeshInstance.getCPtr(_instance));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void EndInstances() {
    BrateZaEngine3DPINVOKE.BRATETORInstancesMesh_EndInstances(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void FillInstancesMesh(SWIGTYPE_p_TSRCPUMesh _pCpuMesh) {
    BrateZaEngine3DPINVOKE.BRATETORInstancesMesh_FillInstancesMesh(swigCPtr, SWIGTYPE_p_TSRCPUMesh.getCPtr(_pCpuMesh));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Render(SELLAVEXIndexedMesh _pMesh, SELLAVEXShaderEffect _pEffect, bool _bLoopOnInstances) {
    BrateZaEngine3DPINVOKE.BRATETORInstancesMesh_Render(swigCPtr, SELLAVEXIndexedMesh.getCPtr(_pMesh), SELLAVEXShaderEffect.getCPtr(_pEffect), _bLoopOnInstances);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Draws the instances in the engine's default way.
  /// </summary>
  public void Render(SELLAVEXIndexedMesh _pMesh, SELLAVEXShaderEffect _pEffect) {
    // Calls its own native entry point rather than forwarding to the three-argument overload with
    // a chosen flag.
    BrateZaEngine3DPINVOKE.BRATETORInstancesMesh_Render__SWIG_1(swigCPtr, SELLAVEXIndexedMesh.getCPtr(_pMesh), SELLAVEXShaderEffect.getCPtr(_pEffect));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_TSRCPUMesh GetCpuInstancesMesh() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORInstancesMesh_GetCpuInstancesMesh(swigCPtr);
    // Returns null for a zero pointer. Otherwise each call creates a new non-owning wrapper.
    SWIGTYPE_p_TSRCPUMesh ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_TSRCPUMesh(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
