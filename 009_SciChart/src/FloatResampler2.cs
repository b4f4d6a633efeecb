/*
 * Holds a native resampler through an IntPtr handle and releases it once, either through Dispose
 * or the finalizer. Creation and Resample both call into native code. Each then checks
 * ExceptionState, because native failures are recorded there rather than thrown directly.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class FloatResampler2 : IDisposable {
  private HandleRef swigCPtr;
  protected bool ownsHandle;

  internal FloatResampler2(IntPtr cPtr, bool cMemoryOwn) {
    ownsHandle = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandleRef(FloatResampler2 obj) {
    // A null wrapper yields a zero handle, so native calls receive a null pointer instead of this
    // method throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FloatResampler2() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<FloatResampler2>(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // The native object is already deleted, so the finalizer would have nothing left to do.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock ensures concurrent Dispose calls run one at a time, so the handle check and the
    // reset act as one step.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (ownsHandle) {
          ownsHandle = false;
          NativeBindings.delete_FloatResampler2(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public FloatResampler2() : this(NativeBindings.new_FloatResampler2(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArraysXyResampleOutput_t_t Resample(ResamplingArgs args, ResamplingMode mode) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (ownsHandle) throw new ObjectDisposedException(ResourceStrings.GetString(40241));
      throw new NullReferenceException();
    }
    // The mode enum crosses to native code as its int value.
    SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArraysXyResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArraysXyResampleOutput_t_t(NativeBindings.FloatResampler2_Resample(swigCPtr, ResamplingArgs.GetHandle(args), (int)mode), true);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

}
