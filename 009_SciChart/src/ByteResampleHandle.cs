/*
 * Holds a pointer to a native resampling object for unsigned char data and releases it at most
 * once. The public constructor creates the native object and owns it, while the internal
 * constructor adopts a given pointer with the ownership flag it is passed. ResampleByte passes the
 * stored pointer, the arguments' handle and the integer mode to NativeBindings. It wraps the
 * result with ownership set and rethrows any exception the native side left pending.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class ByteResampleHandle : IDisposable {
  private HandleRef swigCPtr;
  protected bool ownsHandle;

  internal ByteResampleHandle(IntPtr cPtr, bool cMemoryOwn) {
    ownsHandle = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(ByteResampleHandle obj) {
    // A null wrapper maps to a zero pointer, so the native code receives a null argument and no
    // exception is raised here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ByteResampleHandle() {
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
          // Ownership is cleared before the delete and the pointer is zeroed afterwards, all under
          // the lock, so a second Dispose or the finalizer skips the delete.
          ownsHandle = false;
          NativeBindings.delete_MinMaxMethodChar(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public ByteResampleHandle() : this(NativeBindings.new_MinMaxMethodChar(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) {
      throw NativeBindings.ExceptionState.TakePendingException();
    }
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_char_DoubleArraysXyResampleOutput_t_t ResampleByte(ResamplingArgs resampleArgs, ResamplingMode mode) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (ownsHandle) {
        throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40134));
      }
      throw new global::System.NullReferenceException();
    } else {
      SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_char_DoubleArraysXyResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_char_DoubleArraysXyResampleOutput_t_t(NativeBindings.MinMaxMethodChar_Resample(swigCPtr, ResamplingArgs.GetHandle(resampleArgs), (int)mode), true);
      if (NativeBindings.ExceptionState.HasPendingException) {
        throw NativeBindings.ExceptionState.TakePendingException();
      }
      return ret;
    }
  }

}
