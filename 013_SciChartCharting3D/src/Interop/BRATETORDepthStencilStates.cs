namespace SciChart.Charting3D.Interop {
    
using System;
using System.Runtime.InteropServices;

/// <summary>
///  - A function to retrieve the default depth stencil state, invaluable if the user changes the depth/stencil state in their D3D code. 
/// </summary>
public partial class BRATETORDepthStencilStates : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn records whether this wrapper is responsible for the native object. The public
  /// constructor passes true; the static getters below pass false for the shared states they
  /// return.
  /// </summary>
  internal BRATETORDepthStencilStates(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef ties the pointer to this wrapper, so the wrapper stays reachable until a P/Invoke
    // call that takes the handle returns.
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle rather than throwing, so the native side receives a null
  /// pointer.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORDepthStencilStates obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called. It passes false so the release path knows it is on the
  /// finalizer thread.
  /// </summary>
  ~BRATETORDepthStencilStates() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

/// <summary>
/// - Gets the default depth stencil state. Can be used to restore the 3DEngine D3D state after external code modifies it
/// </summary>
/// <returns>
/// - SELLAVEXDepthStencilState*
/// </returns>
  public static SELLAVEXDepthStencilState GetDefaultDepthState() {
    // The pointer refers to an engine-wide state. It is wrapped with ownership false, so disposing
    // the returned wrapper is not meant to release the shared state.
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORDepthStencilStates_GetDefaultDepthState();
    SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
    // The native call records errors instead of throwing across the boundary. This check must
    // follow every call, or the error stays pending and surfaces on a later, unrelated call.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

/// <summary>
/// - Gets a global depth stencil state object with no depth check enabled, but has Depth write enabled.
/// </summary>
/// <returns>
/// - SELLAVEXDepthStencilState*
/// </returns>
  public static SELLAVEXDepthStencilState GetDepthTestDisabledState() {
    // Same non-owning wrapping as the default state; a zero pointer yields null instead of a
    // wrapper around nothing.
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORDepthStencilStates_GetDepthTestDisabledState();
    SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

/// <summary>
/// - Gets a depth state where depth testing is enabled, but there are no write to depth state. Useful for transparency.
/// </summary>
/// <returns>
/// - SELLAVEXDepthStencilState*
/// </returns>
  public static SELLAVEXDepthStencilState GetDepthWriteDisabledState() {
    // Returns a shared, non-owned state, so callers can hold it without disposing it.
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORDepthStencilStates_GetDepthWriteDisabledState();
    SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native object is allocated before the pending-error check, so a failure is thrown only
  /// after the wrapper already owns that pointer.
  /// </summary>
  public BRATETORDepthStencilStates() : this(BrateZaEngine3DPINVOKE.new_BRATETORDepthStencilStates(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Suppressing finalization after an explicit release keeps the finalizer from releasing the same
  /// native object a second time.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

}

}
