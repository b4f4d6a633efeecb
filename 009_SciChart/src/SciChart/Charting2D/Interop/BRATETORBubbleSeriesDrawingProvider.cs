/*
 * Wraps a native bubble-series drawing object in a managed class. Each call forwards the stored
 * handle to NativeBindings, then rethrows any exception the native side left pending in
 * ExceptionState. The base class gets an upcast copy of the pointer, and this class keeps the
 * original for its own calls. Dispose releases this class's native object first and then the
 * base's.
 */
namespace SciChart.Charting2D.Interop {
using System;
using System.Runtime.InteropServices;

public class BRATETORBubbleSeriesDrawingProvider : BRATETORSeriesDrawingProvider {
  /// <summary>
  /// Holds the original, non-upcast pointer, which is passed only to bubble-specific bindings;
  /// Dispose sets it to zero, and DrawPointsVec checks for zero before any native call.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted to the base native type, while swigCPtr keeps the
  /// original pointer for bubble-specific calls.
  /// </summary>
  internal BRATETORBubbleSeriesDrawingProvider(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.BRATETORBubbleSeriesDrawingProvider_SWIGSmartPtrUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so callers can pass null through to native code without
  /// a NullReferenceException here.
  /// </summary>
  internal static HandleRef GetHandle(BRATETORBubbleSeriesDrawingProvider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clearing swigCMemOwn before deleting means a repeated Dispose, or the finalizer running later,
  /// deletes nothing; base.Dispose then releases the upcast pointer under its own rules.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORBubbleSeriesDrawingProvider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The wrapper owns the object it creates (true), so Dispose deletes it.
  /// </summary>
  public BRATETORBubbleSeriesDrawingProvider() : this(NativeBindings.new_BRATETORBubbleSeriesDrawingProvider(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void DrawPointsVec(BRATETORRenderContext nativeContext, SWIGTYPE_p_LinesDoubleVecType _xValues, SWIGTYPE_p_LinesDoubleVecType yValues, SWIGTYPE_p_LinesDoubleVecType zValues, CoordinateCalculator xCalc, CoordinateCalculator yCalc, BRATETORPointDrawingParams params_) {
    // A zero handle with ownership still set raises ObjectDisposedException; any other zero handle
    // raises NullReferenceException.
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37617));
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    // A null params_ is passed as a zero pointer through GetHandle.
    NativeBindings.BRATETORBubbleSeriesDrawingProvider_DrawPointsVec(swigCPtr, BRATETORRenderContext.GetHandleRef(nativeContext), SWIGTYPE_p_LinesDoubleVecType.GetHandleRef(_xValues), SWIGTYPE_p_LinesDoubleVecType.GetHandleRef(yValues), SWIGTYPE_p_LinesDoubleVecType.GetHandleRef(zValues), CoordinateCalculator.GetCPtr(xCalc), CoordinateCalculator.GetCPtr(yCalc), BRATETORPointDrawingParams.GetHandle(params_));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
