/*
 * Wraps a native candlestick drawing provider. DrawPointsVec passes a render context, five value
 * vectors (x, open, high, low, close), two coordinate calculators and a BRATETOROhlcDrawingParams
 * to one native call. Each argument is turned into a handle first, and any error the native side
 * recorded during the call is thrown as a managed exception right after it. Dispose frees this
 * object's own pointer, then hands over to the base class, which holds its own form of the same
 * pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

public class BRATETORCandlestickSeriesDrawingProvider : BRATETORSeriesDrawingProvider { 
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class gets the pointer converted to the base type, while this class keeps the
  /// original pointer for its own native calls. The HandleRef keeps this wrapper reachable for the
  /// length of each native call made through it.
  /// </summary>
  internal BRATETORCandlestickSeriesDrawingProvider(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.RequestCandlestickSeriesDrawingProvider_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetNativeHandle(BRATETORCandlestickSeriesDrawingProvider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The owner flag is cleared before the delete, so a repeated Dispose skips the delete. The
  /// handle is zeroed whether or not this wrapper owned the native object.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORCandlestickSeriesDrawingProvider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public BRATETORCandlestickSeriesDrawingProvider() : this(NativeBindings.new_BRATETORCandlestickSeriesDrawingProvider(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void DrawPointsVec(BRATETORRenderContext nativeContext, SWIGTYPE_p_LinesDoubleVecType _xValues, SWIGTYPE_p_LinesDoubleVecType openValues, SWIGTYPE_p_LinesDoubleVecType highValues, SWIGTYPE_p_LinesDoubleVecType lowValues, SWIGTYPE_p_LinesDoubleVecType closeValues, CoordinateCalculator xCoordinateCalculator, CoordinateCalculator yCoordinateCalculator, BRATETOROhlcDrawingParams params_) {
    // A zero handle on an object still flagged as owner raises ObjectDisposedException; any other
    // zero handle raises NullReferenceException. Either way, the native draw is never reached with
    // a zero pointer.
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37697)); throw new global::System.NullReferenceException(); }
    NativeBindings.BRATETORCandlestickSeriesDrawingProvider_DrawPointsVec(swigCPtr, BRATETORRenderContext.GetHandleRef(nativeContext), SWIGTYPE_p_LinesDoubleVecType.GetHandleRef(_xValues), SWIGTYPE_p_LinesDoubleVecType.GetHandleRef(openValues), SWIGTYPE_p_LinesDoubleVecType.GetHandleRef(highValues), SWIGTYPE_p_LinesDoubleVecType.GetHandleRef(lowValues), SWIGTYPE_p_LinesDoubleVecType.GetHandleRef(closeValues), CoordinateCalculator.GetCPtr(xCoordinateCalculator), CoordinateCalculator.GetCPtr(yCoordinateCalculator), BRATETOROhlcDrawingParams.GetNativeHandle(params_));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }
}
}
