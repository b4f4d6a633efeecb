/*
 * Manages one native resampler object for unsigned long long elements, as named by its result
 * type. Creation allocates and owns the object, and Resample hands the native call the resampler
 * handle, the argument handle and the mode as an int. Dispose or the finalizer deletes the native
 * object once.
 */
using System;
using System.Runtime.InteropServices;

internal class UInt64Resampler : IDisposable {
	private HandleRef nativeHandle;
	protected bool OwnsHandle;

	internal UInt64Resampler(global::System.IntPtr cPtr, bool ownsHandle) {
		this.OwnsHandle = ownsHandle;
		this.nativeHandle = new HandleRef(this, cPtr);
	}

	internal static HandleRef GetCPtr(UInt64Resampler obj) {
		// Returning a zero handle for null lets a missing wrapper be passed to native code as a
		// null pointer.
		return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.nativeHandle;
	}

	~UInt64Resampler() {
		global::SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<UInt64Resampler>(this);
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
					NativeBindings.DeleteUInt64Resampler(nativeHandle);
				}
				nativeHandle = new HandleRef(null, global::System.IntPtr.Zero);
			}
		}
	}

	public UInt64Resampler() : this(NativeBindings.NewUInt64Resampler(), true) {
		// If the native allocation failed, the stored native error is rethrown here before the new
		// wrapper can be used.
		if (NativeBindings.ExceptionState.HasPendingException) {
			throw NativeBindings.ExceptionState.TakePendingException();
		}
	}

	public global::SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_long_long_DoubleArraysXyResampleOutput_t_t Resample(global::SciChart.Charting2D.Interop.ResamplingArgs args, global::SciChart.Charting2D.Interop.ResamplingMode mode) {
		if (this.nativeHandle.Handle == global::System.IntPtr.Zero)
			throw (this.OwnsHandle) ? new global::System.ObjectDisposedException(ResourceStrings.GetString(40077)) : new global::System.NullReferenceException();
		// Constructing the result wrapper with true gives it ownership of the native result.
		var ret = new global::SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_long_long_DoubleArraysXyResampleOutput_t_t(NativeBindings.UInt64ResamplerResample(this.nativeHandle, global::SciChart.Charting2D.Interop.ResamplingArgs.GetHandle(args), (int)mode), true);
		if (NativeBindings.ExceptionState.HasPendingException) {
			throw NativeBindings.ExceptionState.TakePendingException();
		} else {
			return ret;
		}
	}
}
