/// <summary>
/// Holds one native resampler object for unsigned short elements, per its result type name, and
/// forwards resampling to it. The parameterless constructor creates the object and owns it.
/// Resample passes the handle, the argument handle and the integer mode to native code and wraps
/// the result, and Dispose frees the native object once. Each native call is followed by a check of
/// the shared pending-exception state.
/// </summary>
internal class UInt16Resampler : global::System.IDisposable {
	private global::System.Runtime.InteropServices.HandleRef nativeHandle;
	protected bool OwnsHandle;

	internal UInt16Resampler(global::System.IntPtr cPtr, bool ownsHandle) {
		OwnsHandle = ownsHandle;
		nativeHandle = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
	}

	internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(UInt16Resampler obj) {
		return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.nativeHandle;
	}

	~UInt16Resampler() {
		// The finalizer passes false into the same release path that Dispose uses, so an
		// undisposed owning wrapper still frees its native object.
		global::SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<UInt16Resampler>(this);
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
					NativeBindings.DeleteUInt16Resampler(nativeHandle);
				}
				// Zeroing the handle whether or not it was owned makes Resample reject further use
				// and turns later Dispose calls into no-ops.
				nativeHandle = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
			}
		}
	}

	public UInt16Resampler() : this(NativeBindings.NewUInt16Resampler(), true) {
		if (NativeBindings.ExceptionState.HasPendingException) {
			throw NativeBindings.ExceptionState.TakePendingException();
		}
	}

	public global::SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_short_DoubleArraysXyResampleOutput_t_t Resample(global::SciChart.Charting2D.Interop.ResamplingArgs args, global::SciChart.Charting2D.Interop.ResamplingMode mode) {
		if (this.nativeHandle.Handle == global::System.IntPtr.Zero)
			throw (this.OwnsHandle) ? new global::System.ObjectDisposedException(ResourceStrings.GetString(40001)) : new global::System.NullReferenceException();
		var ret = new global::SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_short_DoubleArraysXyResampleOutput_t_t(NativeBindings.UInt16ResamplerResample(this.nativeHandle, global::SciChart.Charting2D.Interop.ResamplingArgs.GetHandle(args), (int)mode), true);
		if (NativeBindings.ExceptionState.HasPendingException) {
			throw NativeBindings.ExceptionState.TakePendingException();
		} else {
			return ret;
		}
	}
}
