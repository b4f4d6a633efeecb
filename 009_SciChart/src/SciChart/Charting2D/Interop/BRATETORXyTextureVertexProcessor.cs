/*
 * Manages the lifetime of a native texture vertex processor. The public constructor creates the
 * native object and owns it. Dispose, or the finalizer, frees it once, and GetCPtr passes its
 * handle to native calls, or a zero handle for null.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORXyTextureVertexProcessor : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETORXyTextureVertexProcessor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetCPtr(BRATETORXyTextureVertexProcessor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORXyTextureVertexProcessor() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock serialises an explicit Dispose with the finalizer. Ownership is cleared before the
  /// delete call, and the handle is zeroed, so later calls skip the release.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORXyTextureVertexProcessor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public BRATETORXyTextureVertexProcessor() : this(NativeBindings.new_BRATETORXyTextureVertexProcessor(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
