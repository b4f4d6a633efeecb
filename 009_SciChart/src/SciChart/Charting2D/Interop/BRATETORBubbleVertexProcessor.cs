/*
 * Wraps a native bubble vertex processor object behind a managed handle, and offers one static
 * call that fills a caller-supplied vertex buffer from managed coordinate arrays. The constructor
 * allocates the native object and owns it, and Dispose or the finalizer frees it at most once.
 * ProcessBubbleVertex uses no instance state, so it can be called without creating one. It passes
 * the native side raw pointers for the buffer and both coordinate calculators, and wraps the
 * native transform it gets back as an owned object.
 */
namespace SciChart.Charting2D.Interop {
using System;
using System.Runtime.InteropServices;

public class BRATETORBubbleVertexProcessor : IDisposable {
  /// <summary>
  /// Pairs the native pointer with this wrapper, so the wrapper stays reachable while a native call
  /// is using the pointer.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETORBubbleVertexProcessor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(BRATETORBubbleVertexProcessor obj) {
    // A null wrapper maps to a zero handle, so native calls can take an absent object without a
    // managed null dereference.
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

  protected virtual void Dispose(bool disposing) {
    // The lock and the zeroed handle turn a second Dispose, or the finalizer after Dispose, into a
    // no-op. Ownership is cleared before the free, so the native free runs once.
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

  public BRATETORBubbleVertexProcessor() : this(NativeBindings.new_BRATETORBubbleVertexProcessor(), true) {
    // Native construction reports failure through the shared pending-exception state rather than a
    // return value, so the state is checked right after allocation.
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Writes the rectangles of the bubbles of the points from startIndex, sized by their diameters into the mapped vertex buffer; the transform returned draws them.
  /// </summary>
  public static BRATETORVertexTransform ProcessBubbleVertex(double[] xValues, double[] yValues, double[] diameters, bool isVerticalChart, uint defaultColor, IntPtr vertices, int count, int startIndex, CoordinateCalculator xCalculator, CoordinateCalculator yCalculator, bool forceShaderMethod) {
    // The returned transform is wrapped as owning its native memory, so the caller is responsible
    // for disposing it.
    return new BRATETORVertexTransform(NativeBindings.BRATETORBubbleVertexProcessor_ProcessBubbleVertex(xValues, yValues, diameters, isVerticalChart, defaultColor, vertices, count, startIndex, CoordinateCalculator.GetCPtr(xCalculator), CoordinateCalculator.GetCPtr(yCalculator), forceShaderMethod), true);
  }

}

}

internal partial class NativeBindings
{
  [System.Runtime.InteropServices.DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORBubbleVertexProcessor_ProcessBubbleVertex")]
  public static extern System.IntPtr BRATETORBubbleVertexProcessor_ProcessBubbleVertex(double[] xValues, double[] yValues, double[] diameters, bool isVerticalChart, uint defaultColor, System.IntPtr vertices, int count, int startIndex, System.Runtime.InteropServices.HandleRef xCalculator, System.Runtime.InteropServices.HandleRef yCalculator, bool forceShaderMethod);
}
