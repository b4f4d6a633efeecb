/*
 * Wraps a native candle vertex processor. Most of the work happens in the static
 * ProcessOhlcVertex, which passes the OHLC arrays, colours, calculators and a caller-supplied
 * vertex buffer straight to the native library. The instance members only manage the lifetime of a
 * native object created by the public constructor, and they follow the same dispose-once pattern
 * as the other processors.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORCandleVertexProcessor : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETORCandleVertexProcessor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetCPtr(BRATETORCandleVertexProcessor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORCandleVertexProcessor() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // The ownership flag is reset before the delete call, so a later Dispose or a finalizer
        // run cannot free the object twice.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORCandleVertexProcessor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public BRATETORCandleVertexProcessor() : this(NativeBindings.new_BRATETORCandleVertexProcessor(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Writes the candle vertices of the points from startIndex into the mapped vertex buffer; the transform returned draws them.
  /// </summary>
  public static BRATETORVertexTransform ProcessOhlcVertex(double[] xValues, double[] openValues, double[] highValues, double[] lowValues, double[] closeValues, uint upColor, uint downColor, bool isVerticalChart, IntPtr vertices, int count, int startIndex, CoordinateCalculator xCalculator, CoordinateCalculator yCalculator, bool forceShaderMethod) {
    // The returned transform wraps a new native object with ownership true, so the caller must
    // dispose it. A null calculator is passed as a zero handle. No pending-exception check follows
    // this call.
    return new BRATETORVertexTransform(NativeBindings.BRATETORCandleVertexProcessor_ProcessOhlcVertex(xValues, openValues, highValues, lowValues, closeValues, upColor, downColor, isVerticalChart, vertices, count, startIndex, CoordinateCalculator.GetCPtr(xCalculator), CoordinateCalculator.GetCPtr(yCalculator), forceShaderMethod), true);
  }

}

}

internal partial class NativeBindings
{
  /// <summary>
  /// Binds to the named export of BrateZaEngine2D. The returned IntPtr is wrapped as an owned
  /// BRATETORVertexTransform by ProcessOhlcVertex.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORCandleVertexProcessor_ProcessOhlcVertex")]
  public static extern System.IntPtr BRATETORCandleVertexProcessor_ProcessOhlcVertex(double[] xValues, double[] openValues, double[] highValues, double[] lowValues, double[] closeValues, uint upColor, uint downColor, bool isVerticalChart, System.IntPtr vertices, int count, int startIndex, System.Runtime.InteropServices.HandleRef xCalculator, System.Runtime.InteropServices.HandleRef yCalculator, bool forceShaderMethod);
}
