/*
 * Holds a native double resampler and exposes a single Resample call, whose native result comes
 * back wrapped as an owned shared pointer. The native object is released either by Dispose or by
 * the finalizer, and only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class DoubleResampler : System.IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Tells Dispose whether it must delete the native object; it is cleared before deletion so the
    /// delete happens at most once.
    /// </summary>
    protected bool ownsHandle;

    internal DoubleResampler(IntPtr cPtr, bool cMemoryOwn) {
        ownsHandle = cMemoryOwn;
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetHandle(DoubleResampler obj) {
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~DoubleResampler() {
        // Runs when Dispose was never called; passing false signals that the cleanup is running
        // from finalization rather than from an explicit Dispose call.
        SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
        Dispose(false);
    }

    public void Dispose() {
        Dispose(true);
        // Finalization is skipped because the native object has already been released.
        System.GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (ownsHandle) {
              ownsHandle = false;
            NativeBindings.delete_DoubleResampler(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// Creates and owns a new native resampler; a native failure during creation is thrown from
    /// this constructor.
    /// </summary>
    public DoubleResampler() : this(NativeBindings.new_DoubleResampler(), true) {
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArrayYResampleOutput_t_t Resample(ResamplingArgs args, ResamplingMode mode) {
        if (swigCPtr.Handle == IntPtr.Zero) {
            // Dispose clears ownsHandle before it zeroes the handle, so after Dispose this path
            // throws NullReferenceException rather than ObjectDisposedException.
            if (ownsHandle) {
                throw new ObjectDisposedException(ResourceStrings.GetString(39643));
            }
            throw new NullReferenceException();
        }
        // args goes through GetHandle, so a null args arrives as a zero pointer; mode is sent as
        // its integer value, and the returned wrapper owns the result.
        SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArrayYResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArrayYResampleOutput_t_t(NativeBindings.DoubleResampler_Resample(swigCPtr, ResamplingArgs.GetHandle(args), (int)mode), true);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return ret;
    }
}
