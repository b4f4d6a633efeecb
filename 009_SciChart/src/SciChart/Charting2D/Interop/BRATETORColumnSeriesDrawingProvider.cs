/*
 * Wraps the native column-series renderer, which draws columns from native X/Y value vectors using
 * two coordinate calculators and a BRATETORColumnDrawingParams block. It derives from
 * BRATETORSeriesDrawingProvider but keeps its own pointer alongside the upcast one held by the
 * base. Disposal deletes the native object through this class, then lets the base clean up.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORColumnSeriesDrawingProvider : BRATETORSeriesDrawingProvider {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by the native upcast, while this class keeps the
  /// original for its own calls. Both share one ownership flag.
  /// </summary>
  internal BRATETORColumnSeriesDrawingProvider(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.BRATETORColumnSeriesDrawingProvider_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandleRef(BRATETORColumnSeriesDrawingProvider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Inside one lock, this clears the shared ownership flag before deleting, then always calls
  /// base.Dispose, even when this handle was already zero.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORColumnSeriesDrawingProvider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public BRATETORColumnSeriesDrawingProvider() : this(NativeBindings.new_BRATETORColumnSeriesDrawingProvider(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// After the disposal guard, every argument is reduced to a native handle. A null parameter
  /// object or context is therefore passed as a null pointer, and native errors are rethrown
  /// afterwards.
  /// </summary>
  public void DrawPointsVec(BRATETORRenderContext nativeContext, SWIGTYPE_p_LinesDoubleVecType xValues, SWIGTYPE_p_LinesDoubleVecType yValues, CoordinateCalculator xCoordinateCalculator, CoordinateCalculator yCoordinateCalculator, BRATETORColumnDrawingParams params_) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37663));
      throw new global::System.NullReferenceException();
    }
    NativeBindings.BRATETORColumnSeriesDrawingProvider_DrawPointsVec(swigCPtr, BRATETORRenderContext.GetHandleRef(nativeContext), SWIGTYPE_p_LinesDoubleVecType.GetHandleRef(xValues), SWIGTYPE_p_LinesDoubleVecType.GetHandleRef(yValues), CoordinateCalculator.GetCPtr(xCoordinateCalculator), CoordinateCalculator.GetCPtr(yCoordinateCalculator), BRATETORColumnDrawingParams.GetHandleRef(params_));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
