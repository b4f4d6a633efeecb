namespace SciChart.Charting2D.Interop {

using global::System;
using global::System.Runtime.InteropServices;

/// <summary>
/// Wraps a native stripe vertex processor with the same ownership and disposal rules as its
/// argument block.
/// </summary>
public class BRATETORStripeVertexProcessor : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETORStripeVertexProcessor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetNativeHandle(BRATETORStripeVertexProcessor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORStripeVertexProcessor() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {    
    // Locking stops the finalizer and Dispose from deleting the processor twice.
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.DeleteProcessor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// A processor built here owns its native memory, released by Dispose or the finalizer.
  /// </summary>
  public BRATETORStripeVertexProcessor() : this(NativeBindings.new_BRATETORStripeVertexProcessor(), true) {
    if (NativeBindings.ExceptionState.HasNoPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
