using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {
public class BRATETORColumnVertexProcessor : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native processor. With false, this wrapper only
  /// points at it.
  /// </summary>
  internal BRATETORColumnVertexProcessor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }
  
  internal static HandleRef GetHandle(BRATETORColumnVertexProcessor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORColumnVertexProcessor() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock and the flag cleared before the delete together ensure at most one delete. The handle
  /// is zeroed so later calls do nothing.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORColumnVertexProcessor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// A processor created here owns its native object and frees it on Dispose or finalization.
  /// </summary>
  public BRATETORColumnVertexProcessor() : this(NativeBindings.new_BRATETORColumnVertexProcessor(), true) {
    if (NativeBindings.ExceptionState.HasNoPendingException)
      throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
