/*
 * Wraps a native resampling object for double data, either owned or borrowed. The parameterless
 * constructor asks NativeBindings to create the object and takes ownership. The internal
 * constructor accepts an existing pointer and an ownership flag. Creation and ResampleDouble are
 * each followed by a pending-exception check that rethrows the native error as a .NET exception.
 * Dispose and the finalizer share one locked release path.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class DoubleResampleHandle : IDisposable {
  private HandleRef swigCPtr;
  protected bool ownsHandle;

  internal DoubleResampleHandle(IntPtr cPtr, bool cMemoryOwn) {
    ownsHandle = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(DoubleResampleHandle obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DoubleResampleHandle() {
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
          NativeBindings.delete_MinMaxMethodDouble(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public DoubleResampleHandle() : this(NativeBindings.new_MinMaxMethodDouble(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) {
      throw NativeBindings.ExceptionState.TakePendingException();
    }
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArraysXyResampleOutput_t_t ResampleDouble(ResamplingArgs resampleArgs, ResamplingMode mode) {
    // After Dispose, ownsHandle is already false, so calling this on a disposed object throws
    // NullReferenceException. ObjectDisposedException comes only from a zero pointer that was
    // adopted with ownership.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (ownsHandle) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40120));
      }
      throw new global::System.NullReferenceException();
    } else {
      // The mode enum crosses to native code as its int value, and the returned pointer is wrapped
      // with its ownership flag set to true.
      SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArraysXyResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArraysXyResampleOutput_t_t(NativeBindings.MinMaxMethodDouble_Resample(swigCPtr, ResamplingArgs.GetHandle(resampleArgs), (int)mode), true);
      if (NativeBindings.ExceptionState.HasPendingException) {
        throw NativeBindings.ExceptionState.TakePendingException();
      }
      return ret;
    }
  }

}
