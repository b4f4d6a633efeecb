/*
 * Wraps a native resampling object for short data. The object is either created by the public
 * constructor, which takes ownership, or adopted from a pointer with an ownership flag.
 * ResampleShort calls the native resample with the stored pointer, the handle of the
 * ResamplingArgs and the mode converted to int. It returns the result wrapped as owned, and native
 * errors parked in ExceptionState are rethrown after each native call that can raise them.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class ShortResampleHandle : IDisposable {
  private HandleRef swigCPtr;
  protected bool ownsHandle;

  internal ShortResampleHandle(IntPtr cPtr, bool cMemoryOwn) {
    ownsHandle = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(ShortResampleHandle obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ShortResampleHandle() {
    // DebugFinalizer is called before Dispose(false), so it sees the object while its pointer is
    // still set.
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // The lock and the zero check make repeated Dispose calls harmless. Once the pointer is
      // zero, nothing further happens.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (ownsHandle) {
          ownsHandle = false;
          NativeBindings.delete_MinMaxMethodShort(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public ShortResampleHandle() : this(NativeBindings.new_MinMaxMethodShort(), true) {
    // Rethrows a native creation error after the pointer has already been stored by the chained
    // constructor.
    if (NativeBindings.ExceptionState.HasPendingException) {
      throw NativeBindings.ExceptionState.TakePendingException();
    }
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArraysXyResampleOutput_t_t ResampleShort(ResamplingArgs resampleArgs, ResamplingMode mode) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (ownsHandle) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40164));
      }
      throw new global::System.NullReferenceException();
    } else {
      SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArraysXyResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArraysXyResampleOutput_t_t(NativeBindings.MinMaxMethodShort_Resample(swigCPtr, ResamplingArgs.GetHandle(resampleArgs), (int)mode), true);
      if (NativeBindings.ExceptionState.HasPendingException) {
        throw NativeBindings.ExceptionState.TakePendingException();
      }
      return ret;
    }
  }

}
