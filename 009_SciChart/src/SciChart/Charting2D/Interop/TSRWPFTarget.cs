/*
 * Holds a native render target that is tied to a rendering pipeline and exposes its size, surface
 * pointer, pixel readback, resolve step, binding and pipeline. It uses the same owned-pointer
 * disposal as the interop wrapper: a lock, a flag cleared before the native delete, and then a
 * zeroed handle. Most instance members first guard against a zero handle and throw before any
 * native call. They then call NativeBindings and rethrow any pending native exception.
 */
namespace SciChart.Charting2D.Interop {
	using System;
	using System.Runtime.InteropServices;

	public class TSRWPFTarget : IDisposable {
		/// <summary>
		/// Wrapped native pointer; it is reset to zero on disposal, and the member guards test for
		/// that state.
		/// </summary>
		private HandleRef swigCPtr;
		/// <summary>
		/// Set for targets created by this class or by CreateRenderTarget; disposal deletes the
		/// native target only when this is true.
		/// </summary>
		protected bool swigCMemOwn;

		internal TSRWPFTarget(IntPtr cPtr, bool cMemoryOwn) {
			swigCMemOwn = cMemoryOwn;
			swigCPtr = new HandleRef(this, cPtr);
		}

		internal static HandleRef GetHandle(TSRWPFTarget obj) {
			return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}

		~TSRWPFTarget() {
			SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
			Dispose(false);
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) {
			// The lock stops a finalizer and an explicit Dispose from both deleting the native
			// target.
			lock (this) {
				if (swigCPtr.Handle != IntPtr.Zero) {
					if (swigCMemOwn) {
						swigCMemOwn = false;
						NativeBindings.delete_TSRWPFTarget(swigCPtr);
					}
					swigCPtr = new HandleRef(null, IntPtr.Zero);
				}
			}
		}

		/// <summary>
		/// Builds an owned native target for the given pipeline and size. A null pipeline is passed
		/// as a zero handle through GetHandle.
		/// </summary>
		public TSRWPFTarget(SELLAVEXRenderingPipeline _pRenderingPipeline, uint _uiWidth, uint _uiHeight) : this(NativeBindings.TSRWPFTarget__SWIG_0(SELLAVEXRenderingPipeline.GetHandle(_pRenderingPipeline), _uiWidth, _uiHeight), true) {
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
		}

		public IntPtr GetSurface() {
			// Calls native code directly with the stored handle and returns the surface as a raw
			// pointer; no exception-state check follows.
			return NativeBindings.TSRWPFTarget_GetSurface(swigCPtr);
		}

		public uint GetWidth() {
			// A zeroed handle stops the call here, so native code never receives a null target.
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40945));
				throw new NullReferenceException();
			}
			uint ret = NativeBindings.TSRWPFTarget_GetWidth(swigCPtr);
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
			return ret;
		}

		public uint GetHeight() {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40954));
				throw new NullReferenceException();
			}
			uint ret = NativeBindings.TSRWPFTarget_GetHeight(swigCPtr);
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
			return ret;
		}

		/// <summary>
		/// The caller supplies the destination buffer, and the pointer is passed to native code
		/// unchanged.
		/// </summary>
		public void ReadPixelsData(IntPtr _pDestPointer) {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40935));
				throw new NullReferenceException();
			}
			NativeBindings.TSRWPFTarget_ReadPixelsData(swigCPtr, _pDestPointer);
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
		}

		/// <summary>
		/// Like the other members, this throws before reaching native code if the handle has been
		/// zeroed.
		/// </summary>
		public void ResolveFinalImage() {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40928));
				throw new NullReferenceException();
			}
			NativeBindings.TSRWPFTarget_ResolveFinalImage(swigCPtr);
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
		}

		public virtual void Bind() {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40941));
				throw new NullReferenceException();
			}
			NativeBindings.TSRWPFTarget_Bind(swigCPtr);
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
		}

		public void SetRenderingPipeline(SELLAVEXRenderingPipeline _pRenderingPipeline) {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40918));
				throw new NullReferenceException();
			}
			// A null pipeline reaches native code as a zero handle.
			NativeBindings.TSRWPFTarget_SetRenderingPipeline(swigCPtr, SELLAVEXRenderingPipeline.GetHandle(_pRenderingPipeline));
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
		}

		public SELLAVEXRenderingPipeline GetRenderingPipeline() {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40915));
				throw new NullReferenceException();
			}
			IntPtr cPtr = NativeBindings.TSRWPFTarget_GetRenderingPipeline(swigCPtr);
			// The returned wrapper does not own the pipeline, so disposing it leaves the native
			// pipeline alive. Each call makes a new wrapper around the same pointer.
			SELLAVEXRenderingPipeline ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRenderingPipeline(cPtr, false);
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
			return ret;
		}
	}
}
