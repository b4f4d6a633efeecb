/*
 * Exposes a native engine's blend-state presets to managed code through static getters, each
 * calling one native entry point, wrapping a non-zero result in a non-owning SELLAVEXBlendState
 * and rethrowing any exception the native side left pending. An instance holds a native pointer
 * and an ownership flag, and is released either by Dispose or by the finalizer.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting3D;

namespace SciChart.Charting3D.Interop {

public partial class BRATETORBlendStates : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETORBlendStates(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORBlendStates obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer instead of a
    // managed exception being raised.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORBlendStates() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Suppressing finalization after Dispose(true) keeps the finalizer from also running
    // Dispose(false) later.
    global::System.GC.SuppressFinalize(this);
  }

  public static SELLAVEXBlendState GetAlphaBlendState() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORBlendStates_GetAlphaBlendState();
    // Passing false makes the wrapper non-owning, so disposing it leaves the native preset in
    // place; a zero pointer yields null.
    SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXBlendState GetDefaultBlendState() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORBlendStates_GetDefaultBlendState();
    SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXBlendState GetHudAlphaBlendState() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORBlendStates_GetHudAlphaBlendState();
    SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BRATETORBlendStates() : this(BrateZaEngine3DPINVOKE.new_BRATETORBlendStates(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
