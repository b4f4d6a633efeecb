namespace SciChart.Charting2D.Interop {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native bubble vertex processor and frees it on disposal only when this wrapper owns it.
/// </summary>
public class BRATETORBubbleVertexProcessor : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETORBubbleVertexProcessor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(BRATETORBubbleVertexProcessor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORBubbleVertexProcessor() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock and the zero-handle check make a second Dispose a no-op. The owner flag is cleared
  /// before the native free, so the block is freed at most once.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.Free_BRATETORBubbleVertexProcessor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Creates a new native processor that this wrapper owns.
  /// </summary>
  public BRATETORBubbleVertexProcessor() : this(NativeBindings.new_BRATETORBubbleVertexProcessor(), true) {
    if (NativeBindings.ExceptionState.HasNoPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
