/*
 * Manages one native resampler object whose result type names int elements. The parameterless
 * constructor allocates the object and owns it. Resample forwards arguments and a mode and returns
 * the wrapped native result, and disposal releases the native object at most once.
 */
using System;
using System.Runtime.InteropServices;

internal class Int32Resampler : IDisposable {
	private HandleRef nativeHandle;
	protected bool OwnsHandle;

	internal Int32Resampler(global::System.IntPtr cPtr, bool ownsHandle) {
		this.OwnsHandle = ownsHandle;
		this.nativeHandle = new HandleRef(this, cPtr);
	}

	internal static HandleRef GetCPtr(Int32Resampler obj) {
		return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.nativeHandle;
	}

	~Int32Resampler() {
		global::SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<Int32Resampler>(this);
		Dispose(false);
	}

	public void Dispose() {
		// Dispose(true) releases the native object now, and SuppressFinalize then stops the
		// finalizer from running the release path again.
		Dispose(true);
		global::System.GC.SuppressFinalize(this);
	}

	protected virtual void Dispose(bool disposing) {
		lock (this) {
			if (nativeHandle.Handle != global::System.IntPtr.Zero) {
				if (OwnsHandle) {
					OwnsHandle = false;
					NativeBindings.DeleteInt32Resampler(nativeHandle);
				}
				nativeHandle = new HandleRef(null, global::System.IntPtr.Zero);
			}
		}
	}

	public Int32Resampler() : this(NativeBindings.NewInt32Resampler(), true) {
		// Native failures are reported through the shared pending-exception state, so it is
		// checked right after the native allocation and the stored error is rethrown here.
		if (NativeBindings.ExceptionState.HasPendingException) {
			throw NativeBindings.ExceptionState.TakePendingException();
		}
	}

	public global::SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArraysXyResampleOutput_t_t Resample(global::SciChart.Charting2D.Interop.ResamplingArgs args, global::SciChart.Charting2D.Interop.ResamplingMode mode) {
		if (this.nativeHandle.Handle == global::System.IntPtr.Zero)
			throw (this.OwnsHandle) ? new global::System.ObjectDisposedException(ResourceStrings.GetString(40060)) : new global::System.NullReferenceException();
		// The mode enum is passed to native code as its int value.
		var ret = new global::SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArraysXyResampleOutput_t_t(NativeBindings.Int32ResamplerResample(this.nativeHandle, global::SciChart.Charting2D.Interop.ResamplingArgs.GetHandle(args), (int)mode), true);
		if (NativeBindings.ExceptionState.HasPendingException) {
			throw NativeBindings.ExceptionState.TakePendingException();
		} else {
			return ret;
		}
	}
}
