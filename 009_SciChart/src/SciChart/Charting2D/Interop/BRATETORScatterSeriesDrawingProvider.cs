/*
 * Wraps a native scatter drawing provider. The public constructor allocates an owned native object
 * and rethrows any error recorded while creating it. DrawPointsVec turns a render context, x and y
 * value vectors, two coordinate calculators and a BRATETORPointDrawingParams into handles for one
 * native draw call, then throws any exception the native side left pending.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

public class BRATETORScatterSeriesDrawingProvider : BRATETORSeriesDrawingProvider { 
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class receives the pointer converted to the base type, while this class keeps the
  /// original pointer for its own native calls.
  /// </summary>
  internal BRATETORScatterSeriesDrawingProvider(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.RequestScatterSeriesDrawingProvider_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetNativeHandle(BRATETORScatterSeriesDrawingProvider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Inside one lock, this frees the native object only if this wrapper owns it, zeroes its own
  /// handle, and then lets the base release its handle.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORScatterSeriesDrawingProvider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public BRATETORScatterSeriesDrawingProvider() : this(NativeBindings.new_BRATETORScatterSeriesDrawingProvider(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }
  /// <summary>
  /// A zero handle throws before any native call: ObjectDisposedException while the owner flag is
  /// still set, and NullReferenceException otherwise.
  /// </summary>
  public void DrawPointsVec(BRATETORRenderContext nativeContext, SWIGTYPE_p_LinesDoubleVecType _xValues, SWIGTYPE_p_LinesDoubleVecType yValues, CoordinateCalculator xCoordinateCalculator, CoordinateCalculator yCoordinateCalculator, BRATETORPointDrawingParams params_) {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37736)); throw new global::System.NullReferenceException(); }
    NativeBindings.BRATETORScatterSeriesDrawingProvider_DrawPointsVec(swigCPtr, BRATETORRenderContext.GetHandleRef(nativeContext), SWIGTYPE_p_LinesDoubleVecType.GetHandleRef(_xValues), SWIGTYPE_p_LinesDoubleVecType.GetHandleRef(yValues), CoordinateCalculator.GetCPtr(xCoordinateCalculator), CoordinateCalculator.GetCPtr(yCoordinateCalculator), BRATETORPointDrawingParams.GetHandle(params_));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }
}
}
