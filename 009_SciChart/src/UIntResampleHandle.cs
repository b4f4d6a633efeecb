/*
 * Holds a native resampling object for unsigned int data and guards it with ownership and disposal
 * checks. The public constructor creates the object natively and owns it. The internal constructor
 * wraps an existing pointer and records whether it is owned. ResampleUInt forwards the pointer,
 * the args handle and the int mode, then returns the result as an owned wrapper unless a native
 * exception is pending. Dispose and the finalizer share one locked release.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class UIntResampleHandle : IDisposable {
  private HandleRef swigCPtr;
  protected bool ownsHandle;

  internal UIntResampleHandle(IntPtr cPtr, bool cMemoryOwn) {
    ownsHandle = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(UIntResampleHandle obj) {
    // Callers pass a wrapper or null here. Null becomes a zero HandleRef, so no exception is
    // thrown at this point.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~UIntResampleHandle() {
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
        // Clearing ownsHandle before the native delete means a repeated Dispose, or a later
        // ResampleUInt, sees the object as not owned.
        if (ownsHandle) {
          ownsHandle = false;
          NativeBindings.delete_MinMaxMethodUInt(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public UIntResampleHandle() : this(NativeBindings.new_MinMaxMethodUInt(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) {
      throw NativeBindings.ExceptionState.TakePendingException();
    }
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArraysXyResampleOutput_t_t ResampleUInt(ResamplingArgs resampleArgs, ResamplingMode mode) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (ownsHandle) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40181));
      }
      throw new global::System.NullReferenceException();
    } else {
      // The returned pointer is wrapped with its ownership flag set to true.
      SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArraysXyResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArraysXyResampleOutput_t_t(NativeBindings.MinMaxMethodUInt_Resample(swigCPtr, ResamplingArgs.GetHandle(resampleArgs), (int)mode), true);
      if (NativeBindings.ExceptionState.HasPendingException) {
        throw NativeBindings.ExceptionState.TakePendingException();
      }
      return ret;
    }
  }

}
