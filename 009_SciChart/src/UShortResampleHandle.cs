/*
 * Wraps a native resampling object for unsigned short data and exposes one resampling call. The
 * object is created and owned by the public constructor, or adopted with a stated ownership flag
 * by the internal one. ResampleUShort passes the stored pointer, the args handle and the integer
 * mode to NativeBindings, then returns an owned wrapper around the result. Any exception left
 * pending by native code is rethrown after creation and after resampling.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class UShortResampleHandle : IDisposable {
  private HandleRef swigCPtr;
  protected bool ownsHandle;

  internal UShortResampleHandle(IntPtr cPtr, bool cMemoryOwn) {
    ownsHandle = cMemoryOwn;
    // HandleRef keeps this wrapper reachable during native calls that take the pointer.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(UShortResampleHandle obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~UShortResampleHandle() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Called after the release so that an explicit Dispose also stops the finalizer from running.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (ownsHandle) {
          ownsHandle = false;
          NativeBindings.delete_MinMaxMethodUShort(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public UShortResampleHandle() : this(NativeBindings.new_MinMaxMethodUShort(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) {
      throw NativeBindings.ExceptionState.TakePendingException();
    }
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_short_DoubleArraysXyResampleOutput_t_t ResampleUShort(ResamplingArgs resampleArgs, ResamplingMode mode) {
    // A zero pointer blocks the call. ObjectDisposedException is thrown only when ownsHandle is
    // still true, and NullReferenceException otherwise, including after Dispose.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (ownsHandle) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40151));
      }
      throw new global::System.NullReferenceException();
    } else {
      SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_short_DoubleArraysXyResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_short_DoubleArraysXyResampleOutput_t_t(NativeBindings.MinMaxMethodUShort_Resample(swigCPtr, ResamplingArgs.GetHandle(resampleArgs), (int)mode), true);
      if (NativeBindings.ExceptionState.HasPendingException) {
        throw NativeBindings.ExceptionState.TakePendingException();
      }
      return ret;
    }
  }

}
