/*
 * Wraps a native resampling object for int data and controls its lifetime. The public constructor
 * creates and owns the object, and the internal constructor adopts a pointer with a given
 * ownership flag. ResampleInt refuses to run once the pointer is zero. Otherwise it calls the
 * native resample and returns the result as an owned wrapper, raising any exception left pending
 * by the native side.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class IntResampleHandle : IDisposable {
  private HandleRef swigCPtr;
  protected bool ownsHandle;

  internal IntResampleHandle(IntPtr cPtr, bool cMemoryOwn) {
    ownsHandle = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(IntResampleHandle obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IntResampleHandle() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (ownsHandle) {
          ownsHandle = false;
          // Only an owned pointer is deleted. A borrowed pointer is simply set to zero, which
          // leaves its native object in place.
          NativeBindings.delete_MinMaxMethodInt(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public IntResampleHandle() : this(NativeBindings.new_MinMaxMethodInt(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) {
      throw NativeBindings.ExceptionState.TakePendingException();
    }
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArraysXyResampleOutput_t_t ResampleInt(ResamplingArgs resampleArgs, ResamplingMode mode) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (ownsHandle) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40194));
      }
      throw new global::System.NullReferenceException();
    } else {
      // The result wrapper is built before the pending-exception check, so when native code
      // reports an error the exception is thrown instead of the wrapper being returned.
      SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArraysXyResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArraysXyResampleOutput_t_t(NativeBindings.MinMaxMethodInt_Resample(swigCPtr, ResamplingArgs.GetHandle(resampleArgs), (int)mode), true);
      if (NativeBindings.ExceptionState.HasPendingException) {
        throw NativeBindings.ExceptionState.TakePendingException();
      }
      return ret;
    }
  }

}
