/*
 * Wraps a native column vertex processor and exposes four static calls that fill a caller-mapped
 * vertex buffer with column or stacked column geometry. Each static call passes managed arrays,
 * the raw vertex pointer and the native handles of argument or calculator objects to an entry
 * point of the native engine library. It then wraps the returned pointer in a
 * BRATETORVertexTransform that owns it. The instance side only manages the lifetime of one native
 * object: construction allocates it, and Dispose or the finalizer deletes it once, if this wrapper
 * owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {
public class BRATETORColumnVertexProcessor : IDisposable {
  /// <summary>
  /// Native pointer paired with this wrapper. It is set to zero after disposal, so later disposal
  /// calls do nothing.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. The public constructor sets it, while
  /// the internal constructor lets a caller wrap a pointer it does not own.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORColumnVertexProcessor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }
  
  internal static HandleRef GetHandle(BRATETORColumnVertexProcessor obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer instead of the
    // call failing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORColumnVertexProcessor() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    // Runs only if Dispose was never called, because Dispose suppresses finalization.
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Locking serialises Dispose between a user thread and the finalizer thread.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the native delete, so a second Dispose cannot delete the
          // same object twice.
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORColumnVertexProcessor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public BRATETORColumnVertexProcessor() : this(NativeBindings.new_BRATETORColumnVertexProcessor(), true) {
    // The native constructor reports failure through the shared pending exception state. It is
    // checked right after the call and rethrown as a managed exception.
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Writes the column vertices of evenly spaced points into the mapped vertex buffer; the transform returned draws them.
  /// </summary>
  public static BRATETORVertexTransform ProcessUniformColumnVertex(double[] yValues, int[] indexes, IntPtr vertices, BRATETORXyColumnVertexProcessorArgs args) {
    // The transform is created with ownership, so the caller owns the returned native transform
    // and should dispose it.
    return new BRATETORVertexTransform(NativeBindings.BRATETORColumnVertexProcessor_ProcessUniformColumnVertex(yValues, indexes, vertices, BRATETORXyColumnVertexProcessorArgs.GetHandle(args)), true);
  }

  /// <summary>
  /// Writes the column vertices of the points from startIndex into the mapped vertex buffer; the transform returned draws them.
  /// </summary>
  public static BRATETORVertexTransform ProcessColumnVertex(double[] xValues, double[] yValues, float zeroLineY, float columnWidth, bool isVerticalChart, uint strokeColor, uint fillColor, IntPtr vertices, int count, int startIndex, CoordinateCalculator xCalculator, CoordinateCalculator yCalculator, bool forceShaderMethod, bool drawZeroPoints) {
    // Null calculators become zero pointers through GetCPtr. Unlike the other three calls, this
    // one takes its settings as separate parameters instead of an args object. The vertices
    // pointer must address writable memory for the whole call.
    return new BRATETORVertexTransform(NativeBindings.BRATETORColumnVertexProcessor_ProcessColumnVertex(xValues, yValues, zeroLineY, columnWidth, isVerticalChart, strokeColor, fillColor, vertices, count, startIndex, CoordinateCalculator.GetCPtr(xCalculator), CoordinateCalculator.GetCPtr(yCalculator), forceShaderMethod, drawZeroPoints), true);
  }

  /// <summary>
  /// Writes the stacked column vertices of evenly spaced points, from their bottoms to their tops into the mapped vertex buffer; the transform returned draws them.
  /// </summary>
  public static BRATETORVertexTransform ProcessUniformStackedColumnVertex(double[] bottoms, double[] tops, int[] indexes, StackedGroupInfo[] groups, IntPtr vertices, BRATETORXyStackedColumnVertexProcessorArgs args) {
    return new BRATETORVertexTransform(NativeBindings.BRATETORColumnVertexProcessor_ProcessUniformStackedColumnVertex(bottoms, tops, indexes, groups, vertices, BRATETORXyStackedColumnVertexProcessorArgs.GetHandle(args)), true);
  }

  /// <summary>
  /// Writes the stacked column vertices of the points, from their bottoms to their tops into the mapped vertex buffer; the transform returned draws them.
  /// </summary>
  public static BRATETORVertexTransform ProcessStackedColumnVertex(double[] xValues, double[] bottoms, double[] tops, IntPtr vertices, StackedGroupInfo[] groups, BRATETORXyStackedColumnVertexProcessorArgs args) {
    return new BRATETORVertexTransform(NativeBindings.BRATETORColumnVertexProcessor_ProcessStackedColumnVertex(xValues, bottoms, tops, vertices, groups, BRATETORXyStackedColumnVertexProcessorArgs.GetHandle(args)), true);
  }

}

}

internal partial class NativeBindings
{
  /// <summary>
  /// The arrays are marshalled to native pointers only for the duration of each call. The vertices
  /// argument is passed as a raw pointer that the native side writes through.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORColumnVertexProcessor_ProcessUniformColumnVertex")]
  public static extern System.IntPtr BRATETORColumnVertexProcessor_ProcessUniformColumnVertex(double[] yValues, int[] indexes, System.IntPtr vertices, System.Runtime.InteropServices.HandleRef args);

  [System.Runtime.InteropServices.DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORColumnVertexProcessor_ProcessColumnVertex")]
  public static extern System.IntPtr BRATETORColumnVertexProcessor_ProcessColumnVertex(double[] xValues, double[] yValues, float zeroLineY, float columnWidth, bool isVerticalChart, uint strokeColor, uint fillColor, System.IntPtr vertices, int count, int startIndex, System.Runtime.InteropServices.HandleRef xCalculator, System.Runtime.InteropServices.HandleRef yCalculator, bool forceShaderMethod, bool drawZeroPoints);

  [System.Runtime.InteropServices.DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORColumnVertexProcessor_ProcessUniformStackedColumnVertex")]
  public static extern System.IntPtr BRATETORColumnVertexProcessor_ProcessUniformStackedColumnVertex(double[] bottoms, double[] tops, int[] indexes, SciChart.Charting2D.Interop.StackedGroupInfo[] groups, System.IntPtr vertices, System.Runtime.InteropServices.HandleRef args);

  [System.Runtime.InteropServices.DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORColumnVertexProcessor_ProcessStackedColumnVertex")]
  public static extern System.IntPtr BRATETORColumnVertexProcessor_ProcessStackedColumnVertex(double[] xValues, double[] bottoms, double[] tops, System.IntPtr vertices, SciChart.Charting2D.Interop.StackedGroupInfo[] groups, System.Runtime.InteropServices.HandleRef args);
}
