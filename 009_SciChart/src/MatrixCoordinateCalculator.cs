/*
 * Wraps a native matrix coordinate calculator configured from x and y ranges plus x and y view
 * sizes, exposing data-value lookup and matrix parameters to managed code. Each instance method
 * validates the native handle, forwards to the matching NativeBindings function, and then rethrows
 * any exception the native side recorded. Ownership decides whether Dispose deletes the native
 * object; in both cases the handle is zeroed afterwards.
 */
using System;
using System.Runtime.InteropServices;

internal class MatrixCoordinateCalculator : global::SciChart.Charting2D.Interop.CoordinateCalculator {
  private HandleRef swigCPtr;
  /// <summary>
  /// The raw pointer stays here for this class's own bindings, while the base gets the upcast form;
  /// HandleRef keeps this wrapper alive while native code runs.
  /// </summary>
  internal MatrixCoordinateCalculator(global::System.IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.MatrixCoordinateCalculator_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }
  internal static HandleRef GetHandle(MatrixCoordinateCalculator obj) {
    // Null becomes a zero handle rather than an exception.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Dropping ownership before the delete means a repeated Dispose cannot free the native
        // object twice.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_MatrixCoordinateCalculator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The base class always gets its own Dispose, even when the handle here was already zero.
      base.Dispose(disposing);
    }
  }

  public MatrixCoordinateCalculator() : this(NativeBindings.new_MatrixCoordinateCalculator__SWIG_0(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Creates an owned native object from all six values in one step, avoiding a default
  /// construction followed by SetMatrix.
  /// </summary>
  public MatrixCoordinateCalculator(double xMin, double xMax, double yMin, double yMax, double xView, double yView) : this(NativeBindings.new_MatrixCoordinateCalculator__SWIG_1(xMin, xMax, yMin, yMax, xView, yView), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void SetMatrix(double xMin, double xMax, double yMin, double yMax, double xView, double yView) {
    // An owning wrapper with a zero handle gets ObjectDisposedException; once disposed, the
    // ownership flag is false, so these calls throw NullReferenceException.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39281));
      throw new global::System.NullReferenceException();
    }
    NativeBindings.MatrixCoordinateCalculator_SetMatrix(swigCPtr, xMin, xMax, yMin, yMax, xView, yView);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public override double GetDataValue(double _dCoordinate) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39264));
      throw new global::System.NullReferenceException();
    }
    // The value comes entirely from native code; the pending-exception check must run before it is
    // returned.
    double ret = NativeBindings.MatrixCoordinateCalculator_GetDataValue(swigCPtr, _dCoordinate);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public override bool CanSupportMatrices() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39277));
      throw new global::System.NullReferenceException();
    }
    bool ret = NativeBindings.MatrixCoordinateCalculator_CanSupportMatrices(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public override void GetMatrixParameters(ref double m, ref double c) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39254));
      throw new global::System.NullReferenceException();
    }
    // Results come back through m and c; callers must pass both by ref.
    NativeBindings.MatrixCoordinateCalculator_GetMatrixParameters(swigCPtr, ref m, ref c);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}
