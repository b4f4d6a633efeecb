/*
 * Keeps a handle to one native resampler for long long elements, as named by its result type, and
 * sends all native work through it. Construction creates and owns the native object, Resample
 * calls into it, and Dispose or the finalizer deletes it.
 */
using System;
using System.Runtime.InteropServices;

internal class Int64Resampler : IDisposable {
	private HandleRef nativeHandle;
	protected bool OwnsHandle;

	internal Int64Resampler(global::System.IntPtr cPtr, bool ownsHandle) {
		this.OwnsHandle = ownsHandle;
		this.nativeHandle = new HandleRef(this, cPtr);
	}

	internal static HandleRef GetCPtr(Int64Resampler obj) {
		return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.nativeHandle;
	}

	~Int64Resampler() {
		global::SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<Int64Resampler>(this);
		Dispose(false);
	}

	public void Dispose() {
		Dispose(true);
		global::System.GC.SuppressFinalize(this);
	}

	protected virtual void Dispose(bool disposing) {
		// The lock stops two Dispose calls on different threads from both deleting the native
		// object.
		lock (this) {
			if (nativeHandle.Handle != global::System.IntPtr.Zero) {
				if (OwnsHandle) {
					OwnsHandle = false;
					NativeBindings.DeleteInt64Resampler(nativeHandle);
				}
				nativeHandle = new HandleRef(null, global::System.IntPtr.Zero);
			}
		}
	}

	public Int64Resampler() : this(NativeBindings.NewInt64Resampler(), true) {
		if (NativeBindings.ExceptionState.HasPendingException) {
			throw NativeBindings.ExceptionState.TakePendingException();
		}
	}

	public global::SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_long_long_DoubleArraysXyResampleOutput_t_t Resample(global::SciChart.Charting2D.Interop.ResamplingArgs args, global::SciChart.Charting2D.Interop.ResamplingMode mode) {
		if (this.nativeHandle.Handle == global::System.IntPtr.Zero)
			throw (this.OwnsHandle) ? new global::System.ObjectDisposedException(ResourceStrings.GetString(40090)) : new global::System.NullReferenceException();
		var ret = new global::SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_long_long_DoubleArraysXyResampleOutput_t_t(NativeBindings.Int64ResamplerResample(this.nativeHandle, global::SciChart.Charting2D.Interop.ResamplingArgs.GetHandle(args), (int)mode), true);
		// The result is already wrapped when the pending-exception check runs, so on a native
		// error the wrapper is dropped and the exception is thrown instead of returning it.
		if (NativeBindings.ExceptionState.HasPendingException) {
			throw NativeBindings.ExceptionState.TakePendingException();
		} else {
			return ret;
		}
	}
}
