/// <summary>
/// Holds a pointer to a native resampler object and forwards resampling requests to it. The public
/// constructor creates the native object and takes ownership of it. Resample passes the handle, the
/// argument handle and the mode to the native call and wraps what comes back. Dispose or the
/// finalizer frees the native object once. Every native call is followed by a check of the shared
/// pending-exception state, which turns a native failure into a managed exception.
/// </summary>
internal class ByteResampler : global::System.IDisposable {
	private global::System.Runtime.InteropServices.HandleRef nativeHandle;
	protected bool OwnsHandle;

	internal ByteResampler(global::System.IntPtr cPtr, bool ownsHandle) {
		OwnsHandle = ownsHandle;
		nativeHandle = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
	}

	internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(ByteResampler obj) {
		// A null wrapper maps to a zero handle, so callers can pass it to native code without a
		// separate check.
		return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.nativeHandle;
	}

	~ByteResampler() {
		global::SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<ByteResampler>(this);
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
					// Clearing the flag and then zeroing the handle, both under the lock, makes
					// any later Dispose or finalizer run skip the delete.
					OwnsHandle = false;
					NativeBindings.DeleteByteResampler(nativeHandle);
				}
				nativeHandle = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
			}
		}
	}

	public ByteResampler() : this(NativeBindings.NewByteResampler(), true) {
		if (NativeBindings.ExceptionState.HasPendingException) {
			throw NativeBindings.ExceptionState.TakePendingException();
		}
	}

	public global::SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_char_DoubleArraysXyResampleOutput_t_t Resample(global::SciChart.Charting2D.Interop.ResamplingArgs args, global::SciChart.Charting2D.Interop.ResamplingMode mode) {
		if (this.nativeHandle.Handle == global::System.IntPtr.Zero)
			throw (this.OwnsHandle) ? new global::System.ObjectDisposedException(ResourceStrings.GetString(39984)) : new global::System.NullReferenceException();
		var ret = new global::SciChart.Charting2D.Interop.SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_char_DoubleArraysXyResampleOutput_t_t(NativeBindings.ByteResamplerResample(this.nativeHandle, global::SciChart.Charting2D.Interop.ResamplingArgs.GetHandle(args), (int)mode), true);
		if (NativeBindings.ExceptionState.HasPendingException) {
			throw NativeBindings.ExceptionState.TakePendingException();
		} else {
			return ret;
		}
	}
}
