/*
 * Wraps a native coordinate calculator in a HandleRef and forwards each of its calculation and
 * getter methods to a matching NativeBindings entry point. Each of those methods checks that the
 * handle is non-zero, makes the native call, and rethrows any exception the native side left
 * pending in ExceptionState before returning. Update pushes the viewport and visible-range values,
 * and the conversions and getters read from the same native object. Dispose, or the finalizer as a
 * fallback, deletes that object only when swigCMemOwn is set, then zeroes the handle so later
 * calls take the null-handle branch.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

public class CoordinateCalculator : IDisposable {
  private HandleRef handle;
  /// <summary>
  /// True when this wrapper must delete the native object on disposal; false for borrowed pointers,
  /// which are only dropped.
  /// </summary>
  protected bool swigCMemOwn;

  internal CoordinateCalculator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef ties the pointer to this wrapper, so the wrapper cannot be collected while a
    // native call that received the handle is still running.
    handle = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetCPtr(CoordinateCalculator obj) {
    // A null wrapper becomes a zero handle, so null can be passed on to native code without a
    // separate check.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.handle;
  }

  ~CoordinateCalculator() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<CoordinateCalculator>(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Once disposed explicitly, the finalizer is skipped, so no second release runs on the
    // finalizer thread.
    GC.SuppressFinalize(this);
  }

  virtual protected void Dispose(bool disposing) {
    // The lock serialises an explicit Dispose against the finalizer or another thread, so only one
    // caller at a time tests and clears the handle.
    lock(this) {
      if(handle.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag drops before the delete, so a delete that throws is not retried by a later
          // Dispose.
          swigCMemOwn = false;
          NativeBindings.DeleteCoordinateCalculator(handle);
        }

        // With the handle zeroed, every forwarding method below takes its else branch from now on.
        handle = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public void Update(double _dViewportDimension, double _dVisibleMin, double _dVisibleMax, double _dViewportOffset, double _dCoordOffset) {
    if (handle.Handle != IntPtr.Zero) {
      NativeBindings.CoordinateCalculatorUpdate(handle, _dViewportDimension, _dVisibleMin, _dVisibleMax, _dViewportOffset, _dCoordOffset);
      // Native errors are reported through ExceptionState, so the pending exception is checked
      // straight after the call; without this check a failed Update would go unnoticed.
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } else {
      // Dispose sets swigCMemOwn to false, so calls on a disposed wrapper reach the
      // NullReferenceException branch. ObjectDisposedException is thrown only for a zero handle
      // whose ownership flag is still true, for example a wrapper built from IntPtr.Zero with
      // cMemoryOwn set.
      if (swigCMemOwn) {
        throw new System.ObjectDisposedException("Attempting to call a method on a null native object");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
  }

  public double GetCoordinate(double _dDataValue) {
    double temp_value;
    if (handle.Handle != IntPtr.Zero) {
      // The result is held until the pending-exception check passes, so a value from a failed
      // native call is never returned.
      temp_value = NativeBindings.CoordinateCalculatorGetCoordinate(handle, _dDataValue);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return temp_value;
    } else {
      if (swigCMemOwn) {
        throw new System.ObjectDisposedException("Attempting to call a method on a null native object");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
  }

  public virtual void GetCoordinates(SWIGTYPE_p_int _paIndices, System.IntPtr _paOutput, int _iCount, int _iStride, int _iPointerOffset, double _dOffset) {
    if (handle.Handle != IntPtr.Zero) {
      // The indices wrapper is turned into its HandleRef and the raw output pointer is passed
      // unchanged; this overload adds _dOffset and calls the WithOffset native entry.
      NativeBindings.CoordinateCalculatorGetCoordinatesWithOffset(handle, SWIGTYPE_p_int.GetHandleRef(_paIndices), _paOutput, _iCount, _iStride, _iPointerOffset, _dOffset);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } else {
      if (swigCMemOwn) {
        throw new System.ObjectDisposedException("Attempting to call a method on a null native object");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
  }

  public virtual void GetCoordinates(SWIGTYPE_p_int _paIndices, System.IntPtr _paOutput, int _iCount, int _iStride, int _iPointerOffset) {
    if (handle.Handle != IntPtr.Zero) {
      // Takes the same arguments minus the offset and goes to the plain native GetCoordinates
      // entry point.
      NativeBindings.CoordinateCalculatorGetCoordinates(handle, SWIGTYPE_p_int.GetHandleRef(_paIndices), _paOutput, _iCount, _iStride, _iPointerOffset);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } else {
      if (swigCMemOwn) {
        throw new System.ObjectDisposedException("Attempting to call a method on a null native object");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
  }

  public virtual double GetDataValue(double _dCoordinate) {
    double temp_value;
    if (handle.Handle != IntPtr.Zero) {
      // Converts a coordinate back to a data value in native code; it is virtual, like the
      // GetCoordinates overloads, so subclasses can override it.
      temp_value = NativeBindings.CoordinateCalculatorGetDataValue(handle, _dCoordinate);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return temp_value;
    } else {
      if (swigCMemOwn) {
        throw new System.ObjectDisposedException("Attempting to call a method on a null native object");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
  }

  public virtual bool CanSupportMatrices() {
    bool temp_value;
    if (handle.Handle != IntPtr.Zero) {
      temp_value = NativeBindings.CoordinateCalculatorCanSupportMatrices(handle);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return temp_value;
    } else {
      if (swigCMemOwn) {
        throw new System.ObjectDisposedException("Attempting to call a method on a null native object");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
  }

  public void GetMatrixParameters(ref float fM, ref float fC) {
    if (handle.Handle != IntPtr.Zero) {
      // The float overload is non-virtual and has its own native entry; fM and fC are passed by
      // ref so the native side can write them.
      NativeBindings.CoordinateCalculatorGetMatrixParametersFloat(handle, ref fM, ref fC);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } else {
      if (swigCMemOwn) {
        throw new System.ObjectDisposedException("Attempting to call a method on a null native object");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
  }

  public virtual void GetMatrixParameters(ref double m, ref double c) {
    if (handle.Handle != IntPtr.Zero) {
      // The double overload is virtual and uses a separate native entry from the float one.
      NativeBindings.CoordinateCalculatorGetMatrixParametersDouble(handle, ref m, ref c);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } else {
      if (swigCMemOwn) {
        throw new System.ObjectDisposedException("Attempting to call a method on a null native object");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
  }

  public double GetCoordinatesOffset() {
    double temp_value;
    if (handle.Handle != IntPtr.Zero) {
      // This getter and the three below take no arguments and return the value the native object
      // holds at the time of the call.
      temp_value = NativeBindings.CoordinateCalculatorGetCoordinatesOffset(handle);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return temp_value;
    } else {
      if (swigCMemOwn) {
        throw new System.ObjectDisposedException("Attempting to call a method on a null native object");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
  }

  public double GetViewportOffset() {
    double temp_value;
    if (handle.Handle != IntPtr.Zero) {
      temp_value = NativeBindings.CoordinateCalculatorGetViewportOffset(handle);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return temp_value;
    } else {
      if (swigCMemOwn) {
        throw new System.ObjectDisposedException("Attempting to call a method on a null native object");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
  }

  public double GetVisibleMin() {
    double temp_value;
    if (handle.Handle != IntPtr.Zero) {
      temp_value = NativeBindings.CoordinateCalculatorGetVisibleMin(handle);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return temp_value;
    } else {
      if (swigCMemOwn) {
        throw new System.ObjectDisposedException("Attempting to call a method on a null native object");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
  }

  public double GetVisibleMax() {
    double temp_value;
    if (handle.Handle != IntPtr.Zero) {
      temp_value = NativeBindings.CoordinateCalculatorGetVisibleMax(handle);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return temp_value;
    } else {
      if (swigCMemOwn) {
        throw new System.ObjectDisposedException("Attempting to call a method on a null native object");
      } else {
        throw new global::System.NullReferenceException();
      }
    }
  }

}

}
