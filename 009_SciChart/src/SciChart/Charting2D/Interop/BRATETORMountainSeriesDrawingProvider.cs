/*
 * Wraps the native mountain-series drawing provider, a subtype of the series drawing provider. The
 * constructor hands the base wrapper an upcast pointer while keeping the derived pointer here for
 * the mountain-specific call. DrawPointsVec takes x and y value vectors, two coordinate
 * calculators and a BRATETORMountainDrawingParams, and forwards them all as native handles to draw
 * into the render context.
 */
namespace SciChart.Charting2D.Interop {
using System;
using System.Runtime.InteropServices;

public class BRATETORMountainSeriesDrawingProvider : BRATETORSeriesDrawingProvider {
  /// <summary>
  /// Derived-type pointer, kept apart from the upcast pointer the base holds.
  /// </summary>
  private HandleRef swigCPtr;

  internal BRATETORMountainSeriesDrawingProvider(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.BRATETORMountainSeriesDrawingProvider_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(BRATETORMountainSeriesDrawingProvider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Deletes the derived native object if owned, clearing the inherited ownership flag first, so
  /// base.Dispose, which runs afterwards under the same lock, already sees it false.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORMountainSeriesDrawingProvider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public BRATETORMountainSeriesDrawingProvider() : this(NativeBindings.new_BRATETORMountainSeriesDrawingProvider(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// A null params_ reaches native code as a zero handle through GetHandle.
  /// </summary>
  public void DrawPointsVec(BRATETORRenderContext nativeContext, SWIGTYPE_p_LinesDoubleVecType xValues, SWIGTYPE_p_LinesDoubleVecType yValues, CoordinateCalculator xCoordinateCalculator, CoordinateCalculator yCoordinateCalculator, BRATETORMountainDrawingParams params_) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(37670));
      throw new System.NullReferenceException();
    }
    NativeBindings.BRATETORMountainSeriesDrawingProvider_DrawPointsVec(swigCPtr, BRATETORRenderContext.GetHandleRef(nativeContext), SWIGTYPE_p_LinesDoubleVecType.GetHandleRef(xValues), SWIGTYPE_p_LinesDoubleVecType.GetHandleRef(yValues), CoordinateCalculator.GetCPtr(xCoordinateCalculator), CoordinateCalculator.GetCPtr(yCoordinateCalculator), BRATETORMountainDrawingParams.GetHandle(params_));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }
}
}
