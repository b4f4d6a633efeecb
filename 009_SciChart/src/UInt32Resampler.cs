/// <summary>
/// Wraps one native resampler object for unsigned int elements, as its result type names them, with
/// the same ownership rules as the other resampler classes. The public constructor allocates and
/// owns the object. Resample runs the native resampling with the given arguments and mode and
/// returns the wrapped output, and disposal or finalization deletes the native object at most once.
/// </summary>
internal class UInt32Resampler : global::System.IDisposable {
	private global::System.Runtime.InteropServices.HandleRef nativeHandle;
	protected bool OwnsHandle;

	internal UInt32Resampler(global::System.IntPtr cPtr, bool ownsHandle) {
		// A wrapper built with ownsHandle false still zeroes its handle on Dispose but never
		// deletes the native object, leaving that to whoever owns it.
		OwnsHandle = ownsHandle;
		nativeHandle = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
	}

	internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(UInt32Resampler obj) {
		return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.nativeHandle;
	}

	~UInt32Resampler() {
		global::SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<UInt32Resampler>(this);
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
					NativeBindings.DeleteUInt32Resampler(nativeHandle);
				}
				nativeHandle = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
			}
		}
	}

	public UInt32Resampler() : this(NativeBindings.NewUInt32Resampler(), true) {
		if (NativeBindings.ExceptionState.HasPendingException) {
			throw NativeBindings.ExceptionState.TakePendingException();
		}
	}

	public global::SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArraysXyResampleOutput_t_t Resample(global::SciChart.Charting2D.Interop.ResamplingArgs args, global::SciChart.Charting2D.Interop.ResamplingMode mode) {
		if (this.nativeHandle.Handle == global::System.IntPtr.Zero)
			throw (this.OwnsHandle) ? new global::System.ObjectDisposedException(ResourceStrings.GetString(40047)) : new global::System.NullReferenceException();
		var ret = new global::SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArraysXyResampleOutput_t_t(NativeBindings.UInt32ResamplerResample(this.nativeHandle, global::SciChart.Charting2D.Interop.ResamplingArgs.GetHandle(args), (int)mode), true);
		if (NativeBindings.ExceptionState.HasPendingException) {
			throw NativeBindings.ExceptionState.TakePendingException();
		} else {
			return ret;
		}
	}
}
