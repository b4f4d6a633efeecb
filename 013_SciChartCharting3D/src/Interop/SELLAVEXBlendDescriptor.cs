/*
 * Wraps a native blend descriptor so that managed code can read and write its fields through
 * platform-invoke calls. Each accessor passes the stored native pointer to a native getter or
 * setter, then rethrows any exception the native side queued during that call. The public
 * constructor creates a native object that this wrapper owns, while RenderTarget hands back a
 * wrapper that does not own its pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {
public partial class SELLAVEXBlendDescriptor : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable until a native call that receives it returns, so
  /// finalization cannot start partway through a call.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SELLAVEXBlendDescriptor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXBlendDescriptor obj) {
    // A null wrapper maps to a zero native pointer, so assigning null to RenderTarget sends a null
    // pointer to native code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  ~SELLAVEXBlendDescriptor() {
      SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<SELLAVEXBlendDescriptor>(this);
      Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Suppressing finalization after Dispose(true) keeps the finalizer from calling Dispose(false)
    // a second time.
    GC.SuppressFinalize(this);
  }

  public sbyte AlphaToCoverageEnable {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXBlendDescriptor_AlphaToCoverageEnable_set(swigCPtr, value);
      // The native side does not throw across the boundary; checking Pending right after the call
      // turns a queued error into a managed exception.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      sbyte ret = BrateZaEngine3DPINVOKE.SELLAVEXBlendDescriptor_AlphaToCoverageEnable_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public sbyte IndependentBlendEnable {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXBlendDescriptor_IndependentBlendEnable_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      sbyte ret = BrateZaEngine3DPINVOKE.SELLAVEXBlendDescriptor_IndependentBlendEnable_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXRenderTargetBlendDescriptor RenderTarget {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXBlendDescriptor_RenderTarget_set(swigCPtr, SELLAVEXRenderTargetBlendDescriptor.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXBlendDescriptor_RenderTarget_get(swigCPtr);
      // Every read builds a new wrapper flagged as non-owning, so two reads return distinct
      // managed objects even when the pointer is the same, and a zero pointer yields null.
      SELLAVEXRenderTargetBlendDescriptor ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRenderTargetBlendDescriptor(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Passing true marks the newly created native object as owned by this wrapper; the pending check
  /// runs only after construction has finished.
  /// </summary>
  public SELLAVEXBlendDescriptor() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXBlendDescriptor(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
