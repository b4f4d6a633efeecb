/*
 * Wraps a native object behind a handle and forwards resampling requests to it through
 * NativeBindings. The public constructor creates and owns a new native instance. The internal
 * constructor adopts an existing pointer with a chosen ownership. Dispose or the finalizer deletes
 * the native object at most once, only when it is owned, and clears the handle. Resample refuses
 * to run on a cleared handle. Native errors are recorded on NativeBindings.ExceptionState and
 * rethrown in managed code right after each call.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;
using SciChart.Charting2D.Interop;

internal class NativeHandleOwner2 : IDisposable {
  private HandleRef swigCPtr;
  protected bool OwnsHandle;

  /// <summary>
  /// Adopts cPtr as given, and cMemoryOwn decides whether Dispose deletes it. The HandleRef pairs
  /// the pointer with this wrapper, so the managed object stays reachable while the handle is
  /// passed to a native call.
  /// </summary>
  internal NativeHandleOwner2(IntPtr cPtr, bool cMemoryOwn) {
    OwnsHandle = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(NativeHandleOwner2 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~NativeHandleOwner2() {
    FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Dispose and the finalizer both use this method, and it never reads disposing. OwnsHandle is
  /// cleared before the delete and the handle is zeroed afterwards, so a second call does nothing
  /// and the native object is deleted at most once.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (OwnsHandle) {
          OwnsHandle = false;
          NativeBindings.DeleteNativeHandleOwner2(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public NativeHandleOwner2() : this(NativeBindings.NewNativeHandleOwner2(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArraysXyResampleOutput_t_t Resample(ResamplingArgs args, ResamplingMode mode) {
    // A zero handle is rejected before any native call. It throws ObjectDisposedException while
    // OwnsHandle is still set, otherwise NullReferenceException.
    if (swigCPtr.Handle == IntPtr.Zero)
      if (OwnsHandle)
        throw new System.ObjectDisposedException("Cannot access a disposed object.");
      else
        throw new System.NullReferenceException();
    // GetHandle turns a null args into a zero handle. mode is passed as its int value. The
    // returned pointer is wrapped with ownership set to true.
    SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArraysXyResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArraysXyResampleOutput_t_t(NativeBindings.NativeHandleOwner2Resample(swigCPtr, ResamplingArgs.GetHandle(args), (int)mode), true);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }
}
