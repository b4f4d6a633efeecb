namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORXyColorVertexProcessor : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETORXyColorVertexProcessor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so native calls receive a null pointer rather than a
  /// managed exception.
  /// </summary>
  internal static HandleRef GetCPtr(BRATETORXyColorVertexProcessor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORXyColorVertexProcessor() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Clearing the ownership flag before the delete call and zeroing the handle afterwards make a
  /// second Dispose, or the finalizer after a Dispose, a no-op. A non-owning wrapper only drops its
  /// handle.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORXyColorVertexProcessor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The new native object is owned by this wrapper and is deleted once, on Dispose or
  /// finalization.
  /// </summary>
  public BRATETORXyColorVertexProcessor() : this(NativeBindings.new_BRATETORXyColorVertexProcessor(), true) {
    if (NativeBindings.ExceptionState.HasNoPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
