/*
 * Holds a native resampling object for signed char data behind a HandleRef. The public constructor
 * creates the object and owns it, while the internal one takes an existing pointer and states
 * whether it is owned. ResampleSByte passes the pointer, the args handle and the mode as an int to
 * NativeBindings, wraps the owned result, and rethrows pending native errors. Dispose and the
 * finalizer delete an owned pointer at most once.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class SByteResampleHandle : IDisposable {
  private HandleRef swigCPtr;
  protected bool ownsHandle;

  internal SByteResampleHandle(IntPtr cPtr, bool cMemoryOwn) {
    ownsHandle = cMemoryOwn;
    // ownsHandle decides whether Dispose deletes the native object. For example, a wrapper built
    // with cMemoryOwn false only forgets the pointer.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(SByteResampleHandle obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SByteResampleHandle() {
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
          NativeBindings.delete_MinMaxMethodSByte(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public SByteResampleHandle() : this(NativeBindings.new_MinMaxMethodSByte(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) {
      throw NativeBindings.ExceptionState.TakePendingException();
    }
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArraysXyResampleOutput_t_t ResampleSByte(ResamplingArgs resampleArgs, ResamplingMode mode) {
    // A zero pointer means the object was disposed or adopted as null. After Dispose, ownsHandle
    // is false, so the result is NullReferenceException.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (ownsHandle) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40137));
      }
      throw new global::System.NullReferenceException();
    } else {
      // ResamplingArgs.GetHandle turns a null argument into a zero pointer instead of throwing.
      SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArraysXyResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArraysXyResampleOutput_t_t(NativeBindings.MinMaxMethodSByte_Resample(swigCPtr, ResamplingArgs.GetHandle(resampleArgs), (int)mode), true);
      if (NativeBindings.ExceptionState.HasPendingException) {
        throw NativeBindings.ExceptionState.TakePendingException();
      }
      return ret;
    }
  }

}
