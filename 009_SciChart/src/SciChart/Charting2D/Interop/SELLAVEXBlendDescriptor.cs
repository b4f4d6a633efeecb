/*
 * Wraps a native blend descriptor so managed code can read and write its fields through
 * NativeMethods calls. The wrapper holds the native pointer and a flag saying whether it must
 * delete that memory, and Dispose or the finalizer releases it at most once. Every accessor calls
 * native code first and then rethrows any exception the native side left pending.
 */
namespace SciChart.Charting2D.Interop {
	using System;
	using System.Runtime.InteropServices;

	public class SELLAVEXBlendDescriptor : IDisposable {
		/// <summary>
		/// Stores the pointer as given; cMemoryOwn decides whether disposal deletes the native
		/// object.
		/// </summary>
		internal SELLAVEXBlendDescriptor(IntPtr cPtr, bool cMemoryOwn) {
			swigCMemOwn = cMemoryOwn;
			swigCPtr = new HandleRef(this, cPtr);
		}

		internal static HandleRef GetHandle(SELLAVEXBlendDescriptor obj) {
			// A null wrapper maps to a zero handle, so it can still be passed to native calls.
			return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}

		~SELLAVEXBlendDescriptor() {
			SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
			Dispose(false);
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) {
			// The lock keeps an explicit Dispose and the finalizer from both deleting the same
			// pointer; after the first pass the handle is zero and later calls do nothing.
			lock (this) {
				if (swigCPtr.Handle != IntPtr.Zero) {
					if (swigCMemOwn) {
						swigCMemOwn = false;
						NativeMethods.delete_SELLAVEXBlendDescriptor(swigCPtr);
					}
					swigCPtr = new HandleRef(null, IntPtr.Zero);
				}
			}
		}

		public sbyte AlphaToCoverageEnable {
			set {
				NativeMethods.SELLAVEXBlendDescriptor_AlphaToCoverageEnable_set(swigCPtr, value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				sbyte ret = NativeMethods.SELLAVEXBlendDescriptor_AlphaToCoverageEnable_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return ret;
			} 
		}

		public sbyte IndependentBlendEnable {
			set {
				NativeMethods.SELLAVEXBlendDescriptor_IndependentBlendEnable_set(swigCPtr, value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				sbyte ret = NativeMethods.SELLAVEXBlendDescriptor_IndependentBlendEnable_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return ret;
			} 
		}

		public SELLAVEXRenderTargetBlendDescriptor RenderTarget {
			set {
				NativeMethods.SELLAVEXBlendDescriptor_RenderTarget_set(swigCPtr, SELLAVEXRenderTargetBlendDescriptor.GetHandle(value));
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				IntPtr cPtr = NativeMethods.SELLAVEXBlendDescriptor_RenderTarget_get(swigCPtr);
				// The returned wrapper is built as non-owning, so disposing it never deletes the
				// native render-target descriptor.
				SELLAVEXRenderTargetBlendDescriptor ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRenderTargetBlendDescriptor(cPtr, false);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return ret;
			} 
		}

		/// <summary>
		/// Allocates the native object and takes ownership; the pending-exception check runs only
		/// after the chained constructor has stored the pointer.
		/// </summary>
		public SELLAVEXBlendDescriptor() : this(NativeMethods.new_SELLAVEXBlendDescriptor(), true) {
			if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
		}

		protected bool swigCMemOwn;
		private HandleRef swigCPtr;
	}
}
