namespace SciChart.Charting3D.Interop {
    
using System;
using System.Runtime.InteropServices;

/// <summary>
///  - A function to retrieve the default rasterizer state, invaluable if the user changes the rasterizer state in their D3D code. 
/// </summary>
public partial class BRATETORRasterizerStates : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Ownership is fixed at construction. Wrappers handed out by the static getters are created with
  /// false and do not own the engine's global states.
  /// </summary>
  internal BRATETORRasterizerStates(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null maps to a zero handle so native calls can accept an absent state without a managed
  /// exception.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORRasterizerStates obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// A fallback for wrappers that were never disposed. Dispose(false) signals that other managed
  /// objects may already have been finalized.
  /// </summary>
  ~BRATETORRasterizerStates() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

/// <summary>
/// - Gets a global rasterizer state object with backface culling enabled
/// </summary>
/// <returns>
/// - SELLAVEXRasterizerState*
/// </returns>
  public static SELLAVEXRasterizerState GetCullBackFacesState() {
    // The returned state is global to the engine. Wrapping it as non-owned keeps disposal of this
    // wrapper from touching the shared state.
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORRasterizerStates_GetCullBackFacesState();
    SELLAVEXRasterizerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRasterizerState(cPtr, false);
    // Native errors are queued rather than thrown. Checking here, after wrapping, turns them into
    // a managed exception before the caller uses the result.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

/// <summary>
/// - Gets a rasterizer state object where faces will be visible from both sides and the points will be specified as if counterclockwise.
/// </summary>
/// <returns>
/// - SELLAVEXRasterizerState*
/// </returns>
  public static SELLAVEXRasterizerState GetFillDoubleSideState() {
    // A zero pointer from native code becomes null, so callers must null-check before applying the
    // state.
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORRasterizerStates_GetFillDoubleSideState();
    SELLAVEXRasterizerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRasterizerState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

/// <summary>
/// - Gets the Wireframe state
/// </summary>
/// <returns>
/// - SELLAVEXRasterizerState*
/// </returns>
  public static SELLAVEXRasterizerState GetWireframeState() {
    // Same non-owning pattern as the other getters; every call creates a new wrapper around the
    // same global state.
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORRasterizerStates_GetWireframeState();
    SELLAVEXRasterizerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRasterizerState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

/// <summary>
/// - Gets the coplanar lines solid rasterizer state
/// </summary>
/// <returns>
/// - SELLAVEXRasterizerState*
/// </returns>
  public static SELLAVEXRasterizerState GetCoplanarLinesState() {
    // Pending-error handling below follows the same rule as the other getters: check right after
    // the native call.
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORRasterizerStates_GetCoplanarLinesState();
    SELLAVEXRasterizerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRasterizerState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This instance owns its native allocation, unlike the objects returned by the static getters.
  /// </summary>
  public BRATETORRasterizerStates() : this(BrateZaEngine3DPINVOKE.new_BRATETORRasterizerStates(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// After explicit release the finalizer is skipped, so the native object is not released twice.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

}

}
