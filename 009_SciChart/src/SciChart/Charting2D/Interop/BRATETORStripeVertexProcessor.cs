/*
 * Wraps a native stripe vertex processor behind a handle, deleting the native object on Dispose or
 * finalization only when this wrapper owns it. The static ProcessStripeVertex hands two managed
 * double arrays, a raw vertex pointer and an args wrapper's handle to the native entry point, and
 * returns an owning wrapper around the native result.
 */
namespace SciChart.Charting2D.Interop {

using global::System;
using global::System.Runtime.InteropServices;

public class BRATETORStripeVertexProcessor : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// The ownership flag decides whether Dispose deletes the native object; the HandleRef keeps this
  /// wrapper reachable while the pointer is in a native call.
  /// </summary>
  internal BRATETORStripeVertexProcessor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetNativeHandle(BRATETORStripeVertexProcessor obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer instead of the
    // call failing in managed code.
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
    // The zero check makes a second Dispose, or a finalizer after Dispose, do nothing. Clearing
    // the flag before the delete means the delete runs at most once. The handle is zeroed even
    // when it was not owned.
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

  public BRATETORStripeVertexProcessor() : this(NativeBindings.new_BRATETORStripeVertexProcessor(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Writes the stripe vertices from the X to the X1 values into the mapped vertex buffer; the transform returned draws them.
  /// </summary>
  public static BRATETORVertexTransform ProcessStripeVertex(double[] xValues, double[] x1Values, IntPtr vertices, BRATETORStripeVertexProcessorArgs args) {
    // A null args becomes a zero handle. The result is wrapped with ownership true, so disposing
    // the returned transform frees the native result.
    return new BRATETORVertexTransform(NativeBindings.BRATETORStripeVertexProcessor_ProcessStripeVertex(xValues, x1Values, vertices, BRATETORStripeVertexProcessorArgs.GetNativeHandle(args)), true);
  }

}

}

internal partial class NativeBindings
{
  [System.Runtime.InteropServices.DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORStripeVertexProcessor_ProcessStripeVertex")]
  public static extern System.IntPtr BRATETORStripeVertexProcessor_ProcessStripeVertex(double[] xValues, double[] x1Values, System.IntPtr vertices, System.Runtime.InteropServices.HandleRef args);
}
