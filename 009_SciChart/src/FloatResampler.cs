/*
 * Holds a native float resampler and offers one Resample call, which returns the native result
 * wrapped as an owned shared pointer. The wrapper deletes the native object from Dispose, or from
 * the finalizer if Dispose was never called, and only when it owns that object.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class FloatResampler : System.IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// True when this wrapper must delete the native object; Dispose sets it to false before the
    /// delete, so the deletion occurs once.
    /// </summary>
    protected bool ownsHandle;

    internal FloatResampler(IntPtr cPtr, bool cMemoryOwn) {
        ownsHandle = cMemoryOwn;
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetHandle(FloatResampler obj) {
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~FloatResampler() {
        SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
        // Dispose(false) marks this as cleanup from finalization; the native delete still happens
        // if the wrapper owns the object.
        Dispose(false);
    }

    public void Dispose() {
        Dispose(true);
        // Once the native object is freed, the finalizer has nothing left to do, so finalization
        // is suppressed.
        System.GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      lock(this) {
        // A zero handle means the object is already disposed, so a second Dispose does nothing.
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (ownsHandle) {
              ownsHandle = false;
            NativeBindings.delete_FloatResampler(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public FloatResampler() : this(NativeBindings.new_FloatResampler(), true) {
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArrayYResampleOutput_t_t Resample(ResamplingArgs args, ResamplingMode mode) {
        if (swigCPtr.Handle == IntPtr.Zero) {
            // After this class's Dispose, ownsHandle is false, so a disposed wrapper falls through
            // to the NullReferenceException below.
            if (ownsHandle) {
                throw new ObjectDisposedException(ResourceStrings.GetString(39607));
            }
            throw new NullReferenceException();
        }
        // A null args becomes a zero pointer through GetHandle, and mode is passed as an int; the
        // new wrapper owns the returned result.
        SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArrayYResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArrayYResampleOutput_t_t(NativeBindings.FloatResampler_Resample(swigCPtr, ResamplingArgs.GetHandle(args), (int)mode), true);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return ret;
    }
}
