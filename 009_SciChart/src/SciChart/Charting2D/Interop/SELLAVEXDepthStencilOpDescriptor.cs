/*
 * Wraps one native per-face stencil descriptor holding three stencil operations and a compare
 * function, each crossing the boundary as an int. The public constructor makes an owning wrapper,
 * while the FrontFace and BackFace getters of SELLAVEXDepthStencilDescriptor make non-owning ones.
 * Every accessor checks NativeMethods.ExceptionState after its native call.
 */
namespace SciChart.Charting2D.Interop {
	using System;
	using System.Runtime.InteropServices;

	public class SELLAVEXDepthStencilOpDescriptor : IDisposable {
		internal SELLAVEXDepthStencilOpDescriptor(IntPtr cPtr, bool cMemoryOwn) {
			swigCMemOwn = cMemoryOwn;
			swigCPtr = new HandleRef(this, cPtr);
		}

		internal static HandleRef GetHandle(SELLAVEXDepthStencilOpDescriptor obj) {
			// Lets a setter on the parent descriptor pass this wrapper, or a zero handle for null.
			return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}

		~SELLAVEXDepthStencilOpDescriptor() {
			SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
			// On the finalizer path, this releases owned native memory if Dispose was not called
			// first.
			Dispose(false);
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) {
			lock (this) {
				if (swigCPtr.Handle != IntPtr.Zero) {
					if (swigCMemOwn) {
						// The flag is cleared under the lock before deleting, so each owning
						// wrapper performs at most one delete.
						swigCMemOwn = false;
						NativeMethods.delete_SELLAVEXDepthStencilOpDescriptor(swigCPtr);
					}
					swigCPtr = new HandleRef(null, IntPtr.Zero);
				}
			}
		}

		public eSELLAVEXStencilOp StencilFailOp {
			set {
				// Any error raised by this native write is rethrown on the next line, before the
				// setter returns.
				NativeMethods.SELLAVEXDepthStencilOpDescriptor_StencilFailOp_set(swigCPtr, (int)value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				// The int from native code is cast without a range check, so a value outside
				// eSELLAVEXStencilOp comes back as a raw number, not a named member.
				int ret = NativeMethods.SELLAVEXDepthStencilOpDescriptor_StencilFailOp_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return (eSELLAVEXStencilOp)ret;
			} 
		}

		public eSELLAVEXStencilOp StencilDepthFailOp {
			set {
				NativeMethods.SELLAVEXDepthStencilOpDescriptor_StencilDepthFailOp_set(swigCPtr, (int)value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				int ret = NativeMethods.SELLAVEXDepthStencilOpDescriptor_StencilDepthFailOp_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return (eSELLAVEXStencilOp)ret;
			} 
		}

		public eSELLAVEXStencilOp StencilPassOp {
			set {
				NativeMethods.SELLAVEXDepthStencilOpDescriptor_StencilPassOp_set(swigCPtr, (int)value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				int ret = NativeMethods.SELLAVEXDepthStencilOpDescriptor_StencilPassOp_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return (eSELLAVEXStencilOp)ret;
			} 
		}

		/// <summary>
		/// Uses the same compare-function enum as SELLAVEXDepthStencilDescriptor.DepthFunc.
		/// </summary>
		public eSELLAVEXCompareFunc StencilFunc {
			set {
				NativeMethods.SELLAVEXDepthStencilOpDescriptor_StencilFunc_set(swigCPtr, (int)value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				int ret = NativeMethods.SELLAVEXDepthStencilOpDescriptor_StencilFunc_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return (eSELLAVEXCompareFunc)ret;
			} 
		}

		/// <summary>
		/// Owns the new native object, so this wrapper must be disposed or finalized to free it.
		/// </summary>
		public SELLAVEXDepthStencilOpDescriptor() : this(NativeMethods.new_SELLAVEXDepthStencilOpDescriptor(), true) {
			if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
		}

		protected bool swigCMemOwn;
		/// <summary>
		/// Zero after disposal; a wrapper from a parent getter points at memory it does not own.
		/// </summary>
		private HandleRef swigCPtr;
	}
}
