/*
 * Manages a native resampling object for float data through a HandleRef and exposes one resampling
 * call. Construction either creates the object natively, taking ownership, or adopts a supplied
 * pointer. ResampleFloat forwards the pointer, the handle of the ResamplingArgs and the mode. It
 * then turns any pending native exception into a thrown one. Release happens through Dispose or
 * the finalizer, and only an owned pointer is deleted.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class FloatResampleHandle : IDisposable {
  private HandleRef swigCPtr;
  protected bool ownsHandle;

  internal FloatResampleHandle(IntPtr cPtr, bool cMemoryOwn) {
    ownsHandle = cMemoryOwn;
    // HandleRef ties the pointer to this wrapper, so the wrapper is not collected while a native
    // call that uses the pointer is still running.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(FloatResampleHandle obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FloatResampleHandle() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // SuppressFinalize runs after an explicit Dispose so the finalizer does not run the release
    // path again.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (ownsHandle) {
          ownsHandle = false;
          NativeBindings.delete_MinMaxMethodFloat(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public FloatResampleHandle() : this(NativeBindings.new_MinMaxMethodFloat(), true) {
    // Errors raised during native creation are recorded in ExceptionState instead of being thrown,
    // so they are checked and rethrown here.
    if (NativeBindings.ExceptionState.HasPendingException) {
      throw NativeBindings.ExceptionState.TakePendingException();
    }
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArraysXyResampleOutput_t_t ResampleFloat(ResamplingArgs resampleArgs, ResamplingMode mode) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (ownsHandle) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40107));
      }
      throw new global::System.NullReferenceException();
    } else {
      SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArraysXyResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArraysXyResampleOutput_t_t(NativeBindings.MinMaxMethodFloat_Resample(swigCPtr, ResamplingArgs.GetHandle(resampleArgs), (int)mode), true);
      if (NativeBindings.ExceptionState.HasPendingException) {
        throw NativeBindings.ExceptionState.TakePendingException();
      }
      return ret;
    }
  }

}
