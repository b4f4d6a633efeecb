/*
 * Wraps a native matrix coordinate calculator that is set up from a calender, x and y ranges and
 * an x view size, so managed chart code can query data values and matrix parameters through it.
 * Every instance method follows the same order: check the stored native handle, call the matching
 * NativeBindings function, then rethrow any exception the native side left pending. Dispose frees
 * the native object only when this wrapper owns it, then zeroes the handle so later calls throw
 * instead of reaching native code.
 */
using System;
using System.Runtime.InteropServices;

internal class DiscontinuousCoordinateCalculator : global::SciChart.Charting2D.Interop.CoordinateCalculator {
  private HandleRef swigCPtr;
  /// <summary>
  /// The base class receives the pointer from the upcast binding, while this class keeps the raw
  /// pointer; HandleRef ties it to this wrapper so the wrapper cannot be collected during a native
  /// call that uses it.
  /// </summary>
  internal DiscontinuousCoordinateCalculator(global::System.IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.DiscontinuousCoordinateCalculator_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }
  internal static HandleRef GetHandle(DiscontinuousCoordinateCalculator obj) {
    // A null wrapper maps to a zero handle, so callers can pass null straight through to native
    // code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // The lock keeps two Dispose calls from interleaving; clearing the ownership flag before the
    // delete and zeroing the handle after it make any later Dispose skip the delete.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_DiscontinuousCoordinateCalculator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The native object is created with ownership true, so Dispose will delete it; an error raised
  /// during native construction is rethrown once the wrapper exists.
  /// </summary>
  public DiscontinuousCoordinateCalculator() : this(NativeBindings.new_DiscontinuousCoordinateCalculator__SWIG_0(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// GetHandle turns a null calender into a zero handle; this form takes a single view size, xView,
  /// next to the four range bounds.
  /// </summary>
  public DiscontinuousCoordinateCalculator(global::SciChart.Charting2D.Interop.DiscontinuousCalender calender, double xMin, double xMax, double yMin, double yMax, double xView) : this(NativeBindings.new_DiscontinuousCoordinateCalculator__SWIG_1(global::SciChart.Charting2D.Interop.DiscontinuousCalender.GetHandle(calender), xMin, xMax, yMin, yMax, xView), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void SetMatrix(global::SciChart.Charting2D.Interop.DiscontinuousCalender calender, double xMin, double xMax, double yMin, double yMax, double xView) {
    // A zero handle with ownership still set gives ObjectDisposedException; after Dispose the flag
    // is already false, so a disposed wrapper lands on the NullReferenceException instead.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39197));
      throw new global::System.NullReferenceException();
    }
    NativeBindings.DiscontinuousCoordinateCalculator_SetMatrix(swigCPtr, global::SciChart.Charting2D.Interop.DiscontinuousCalender.GetHandle(calender), xMin, xMax, yMin, yMax, xView);
    // Native errors are stored rather than thrown across the boundary, so the pending state must
    // be checked before returning or the error would surface on an unrelated later call.
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public override double GetDataValue(double _dCoordinate) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39180));
      throw new global::System.NullReferenceException();
    }
    double ret = NativeBindings.DiscontinuousCoordinateCalculator_GetDataValue(swigCPtr, _dCoordinate);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public override bool CanSupportMatrices() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39177));
      throw new global::System.NullReferenceException();
    }
    bool ret = NativeBindings.DiscontinuousCoordinateCalculator_CanSupportMatrices(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// The native call writes m and c through the refs; their incoming values are passed along too.
  /// </summary>
  public override void GetMatrixParameters(ref double m, ref double c) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39154));
      throw new global::System.NullReferenceException();
    }
    NativeBindings.DiscontinuousCoordinateCalculator_GetMatrixParameters(swigCPtr, ref m, ref c);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}
