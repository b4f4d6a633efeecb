/*
 * Wraps a native rendering engine so managed code can start and stop it, create and bind render
 * targets, bracket each scene, wait for the GPU and ask whether the device was lost. Every static
 * call goes straight to NativeBindings and then checks NativeBindings.ExceptionState, rethrowing
 * any pending native error as a managed exception. Instances hold a native pointer together with
 * an ownership flag, and disposal deletes the native object only when that flag is set.
 */
namespace SciChart.Charting2D.Interop {
	using System;
	using System.Runtime.InteropServices;

	public class SCRTWPFInterop : IDisposable {
		/// <summary>
		/// HandleRef keeps this wrapper reachable for the length of any native call that uses the
		/// pointer, so the garbage collector cannot finalize it mid-call.
		/// </summary>
		private HandleRef swigCPtr;
		/// <summary>
		/// True while this wrapper must delete the native object; it is cleared just before the
		/// delete.
		/// </summary>
		protected bool swigCMemOwn;

		internal SCRTWPFInterop(IntPtr cPtr, bool cMemoryOwn) {
			swigCMemOwn = cMemoryOwn;
			swigCPtr = new HandleRef(this, cPtr);
		}

		internal static HandleRef GetHandle(SCRTWPFInterop obj) {
			// A null wrapper maps to a zero handle, so the native side receives a null pointer
			// instead of the managed side throwing.
			return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}

		~SCRTWPFInterop() {
			SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
			Dispose(false);
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) {
			// The lock serializes the finalizer and an explicit Dispose. Clearing the flag before
			// the delete and zeroing the handle afterwards make a second call do nothing.
			lock (this) {
				if (swigCPtr.Handle != IntPtr.Zero) {
					if (swigCMemOwn) {
						swigCMemOwn = false;
						NativeBindings.delete_SCRTWPFInterop(swigCPtr);
					}
					swigCPtr = new HandleRef(null, IntPtr.Zero);
				}
			}
		}

		public static TSRWPFTarget CreateRenderTarget(SELLAVEXRenderingPipeline _pRenderingPipeline, int _iWidth, int _iHeight) {
			IntPtr cPtr = NativeBindings.CreateRenderTarget(SELLAVEXRenderingPipeline.GetHandle(_pRenderingPipeline), _iWidth, _iHeight);
			// A zero pointer gives null; otherwise the new wrapper owns the native target, so
			// disposing it deletes that target.
			TSRWPFTarget ret = (cPtr == IntPtr.Zero) ? null : new TSRWPFTarget(cPtr, true);
			// The pending native error is checked only after the native call returns and the
			// result is wrapped; the error is taken and thrown.
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
			return ret;
		}

		public static void BindTarget(TSRWPFTarget _pTarget) {
			NativeBindings.BindTarget(TSRWPFTarget.GetHandle(_pTarget));
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
		}

		public static bool TwisterInitEngine(uint _uPreferableDeviceId, uint multiSampleAntiAliasing, bool _bUseDirectX9, string _callbacksClassName) {
			bool ret = NativeBindings.TwisterInitEngine(_uPreferableDeviceId, multiSampleAntiAliasing, _bUseDirectX9, _callbacksClassName);
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
			return ret;
		}

		public static void TwisterEngineShutdown() {
			NativeBindings.TwisterEngineShutdown();
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
		}

		public static void BeginScene() {
			NativeBindings.BeginScene();
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
		}

		public static void EndScene() {
			NativeBindings.EndScene();
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
		}

		public static void StallUntilGPUIsIdle() {
			NativeBindings.StallUntilGPUIsIdle();
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
		}

		public static bool IsDeviceLost() {
			bool ret = NativeBindings.IsDeviceLost();
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
			return ret;
		}

		/// <summary>
		/// Creates a fresh native object that this instance owns, then surfaces any error raised
		/// while constructing it.
		/// </summary>
		public SCRTWPFInterop() : this(NativeBindings.new_SCRTWPFInterop(), true) {
			if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
		}

	}

}
