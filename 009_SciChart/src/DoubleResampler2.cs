/*
 * Wraps a native resampler object behind an IntPtr handle. The parameterless constructor creates
 * the native object and owns it, and Dispose or the finalizer deletes it once and then zeroes the
 * handle. Resample forwards its arguments to native code and rethrows any exception the native
 * side recorded.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class DoubleResampler2 : IDisposable {
  private HandleRef swigCPtr;
  protected bool ownsHandle;

  internal DoubleResampler2(IntPtr cPtr, bool cMemoryOwn) {
    ownsHandle = cMemoryOwn;
    // HandleRef keeps this wrapper reachable, and so not finalized, for as long as a native call
    // is using the pointer.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandleRef(DoubleResampler2 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DoubleResampler2() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<DoubleResampler2>(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (ownsHandle) {
          // Ownership is cleared before deletion, so a second Dispose or the finalizer cannot
          // delete the same native object again.
          ownsHandle = false;
          NativeBindings.delete_DoubleResampler2(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public DoubleResampler2() : this(NativeBindings.new_DoubleResampler2(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArraysXyResampleOutput_t_t Resample(ResamplingArgs args, ResamplingMode mode) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      // After Dispose, ownsHandle is false, so a call on a disposed instance reaches the
      // NullReferenceException below.
      if (ownsHandle) throw new ObjectDisposedException(ResourceStrings.GetString(40270));
      throw new NullReferenceException();
    }
    SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArraysXyResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArraysXyResampleOutput_t_t(NativeBindings.DoubleResampler2_Resample(swigCPtr, ResamplingArgs.GetHandle(args), (int)mode), true);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

}
