/*
 * Wraps a native line-series drawing provider that derives from the general series provider
 * wrapper. The constructor gives the base class a pointer obtained from a native call on cPtr, and
 * keeps cPtr itself in its own handle for line-specific calls. DrawLinesVec passes a render
 * context, X and Y value vectors, two coordinate calculators and drawing parameters to one native
 * call. It then rethrows any pending native exception. Dispose frees through the line handle when
 * owned, then runs base disposal inside the same lock.
 */
using global::System;
using global::System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

public class BRATETORLineSeriesDrawingProvider : BRATETORSeriesDrawingProvider {
  /// <summary>
  /// Two handles are involved: the base handle holds the pointer returned by the native call on
  /// cPtr, and lineProviderHandle holds cPtr unchanged.
  /// </summary>
  internal BRATETORLineSeriesDrawingProvider(global::System.IntPtr cPtr, bool cMemoryOwn) : base(NativeMethods.rbt(cPtr), cMemoryOwn) {
    lineProviderHandle = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef GetHandleRef(BRATETORLineSeriesDrawingProvider obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.lineProviderHandle;
  }

  /// <summary>
  /// Creates and owns a new native provider; a pending native exception from creation is thrown
  /// here.
  /// </summary>
  public BRATETORLineSeriesDrawingProvider() : this(NativeMethods.ptw(), true) {
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public void DrawLinesVec(BRATETORRenderContext nativeContext, SWIGTYPE_p_LinesDoubleVecType _xValues, SWIGTYPE_p_LinesDoubleVecType yValues, CoordinateCalculator xCoordinateCalculator, CoordinateCalculator yCoordinateCalculator, SWIGTYPE_p_BRATETORLineDrawingParams params_) {
    // Only the line handle is checked here, and swigCMemOwn, inherited from the base, decides
    // which exception is thrown.
    if (lineProviderHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37730));
      }
      throw new global::System.NullReferenceException();
    }
    // Each managed argument is passed as its native handle or pointer, and the call runs against
    // the line-level pointer.
    NativeMethods.pty(lineProviderHandle, BRATETORRenderContext.GetHandleRef(nativeContext), SWIGTYPE_p_LinesDoubleVecType.GetHandleRef(_xValues), SWIGTYPE_p_LinesDoubleVecType.GetHandleRef(yValues), CoordinateCalculator.GetCPtr(xCoordinateCalculator), CoordinateCalculator.GetCPtr(yCoordinateCalculator), SWIGTYPE_p_BRATETORLineDrawingParams.GetCPtr(params_));
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (lineProviderHandle.Handle != global::System.IntPtr.Zero) {
        // swigCMemOwn is shared with the base class, so clearing it here also affects the base
        // disposal that follows.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.ptx(lineProviderHandle);
        }
        lineProviderHandle = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // Base disposal runs after ownership was cleared above, still inside this lock.
      base.Dispose(disposing);
    }
  }
  
  /// <summary>
  /// Holds the original line-provider pointer, which is distinct from the pointer kept by the base
  /// class.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef lineProviderHandle;
}

}
