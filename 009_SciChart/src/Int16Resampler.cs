/*
 * Wraps a native resampler whose result type names short elements, with the same life cycle as the
 * other resampler wrappers: create it with ownership, call Resample any number of times, then
 * Dispose once.
 */
using System;
using System.Runtime.InteropServices;

internal class Int16Resampler : IDisposable {
	private HandleRef nativeHandle;
	protected bool OwnsHandle;

	internal Int16Resampler(global::System.IntPtr cPtr, bool ownsHandle) {
		this.OwnsHandle = ownsHandle;
		// Passing this as the HandleRef wrapper keeps the managed object from being collected
		// while a native call that received the handle is still running.
		this.nativeHandle = new HandleRef(this, cPtr);
	}

	internal static HandleRef GetCPtr(Int16Resampler obj) {
		return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.nativeHandle;
	}

	~Int16Resampler() {
		global::SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<Int16Resampler>(this);
		Dispose(false);
	}

	public void Dispose() {
		Dispose(true);
		global::System.GC.SuppressFinalize(this);
	}

	protected virtual void Dispose(bool disposing) {
		lock (this) {
			if (nativeHandle.Handle != global::System.IntPtr.Zero) {
				if (OwnsHandle) {
					OwnsHandle = false;
					NativeBindings.DeleteInt16Resampler(nativeHandle);
				}
				nativeHandle = new HandleRef(null, global::System.IntPtr.Zero);
			}
		}
	}

	public Int16Resampler() : this(NativeBindings.NewInt16Resampler(), true) {
		if (NativeBindings.ExceptionState.HasPendingException) {
			throw NativeBindings.ExceptionState.TakePendingException();
		}
	}

	public global::SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArraysXyResampleOutput_t_t Resample(global::SciChart.Charting2D.Interop.ResamplingArgs args, global::SciChart.Charting2D.Interop.ResamplingMode mode) {
		if (this.nativeHandle.Handle == global::System.IntPtr.Zero)
			throw (this.OwnsHandle) ? new global::System.ObjectDisposedException(ResourceStrings.GetString(40030)) : new global::System.NullReferenceException();
		// The true flag makes the returned wrapper own the native result.
		var ret = new global::SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArraysXyResampleOutput_t_t(NativeBindings.Int16ResamplerResample(this.nativeHandle, global::SciChart.Charting2D.Interop.ResamplingArgs.GetHandle(args), (int)mode), true);
		if (NativeBindings.ExceptionState.HasPendingException) {
			throw NativeBindings.ExceptionState.TakePendingException();
		} else {
			return ret;
		}
	}
}
