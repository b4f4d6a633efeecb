/*
 * Wraps a native per-render-target blend descriptor holding an enable flag, color and alpha blend
 * factors and operations, and a byte write mask. SELLAVEXBlendDescriptor.RenderTarget reads and
 * writes it through GetHandle and the internal constructor. Each property forwards to one
 * NativeMethods getter or setter and then throws any exception the native call left pending in
 * NativeMethods.ExceptionState. Disposal deletes the native object only when this wrapper owns it.
 */
namespace SciChart.Charting2D.Interop {
	using System;
	using System.Runtime.InteropServices;

	public class SELLAVEXRenderTargetBlendDescriptor : IDisposable {
		/// <summary>
		/// A wrapper built with cMemoryOwn false, as SELLAVEXBlendDescriptor.RenderTarget builds it,
		/// only clears its pointer on disposal and never deletes.
		/// </summary>
		internal SELLAVEXRenderTargetBlendDescriptor(IntPtr cPtr, bool cMemoryOwn) {
			swigCMemOwn = cMemoryOwn;
			swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// Returns the stored handle, or a zero handle for null, for use as a native call argument.
		/// </summary>
		internal static HandleRef GetHandle(SELLAVEXRenderTargetBlendDescriptor obj) {
			return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}

		~SELLAVEXRenderTargetBlendDescriptor() {
			SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
			// Reached only when Dispose was skipped, since Dispose suppresses finalization.
			Dispose(false);
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) {
			// Locking this wrapper serializes release between the finalizer thread and any
			// explicit Dispose call.
			lock (this) {
				if (swigCPtr.Handle != IntPtr.Zero) {
					// Only an owning wrapper deletes; a non-owning one just drops its pointer.
					if (swigCMemOwn) {
						swigCMemOwn = false;
						NativeMethods.delete_SELLAVEXRenderTargetBlendDescriptor(swigCPtr);
					}
					swigCPtr = new HandleRef(null, IntPtr.Zero);
				}
			}
		}

		public sbyte BlendEnable {
			set {
				// The sbyte goes to native code unchanged, and the managed side applies no check.
				NativeMethods.SELLAVEXRenderTargetBlendDescriptor_BlendEnable_set(swigCPtr, value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				sbyte ret = NativeMethods.SELLAVEXRenderTargetBlendDescriptor_BlendEnable_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return ret;
			} 
		}

		public eSELLAVEXBlend SrcBlend {
			set {
				// Color factors use eSELLAVEXBlend and are sent as int; SrcBlendAlpha and
				// DestBlendAlpha below use the same enum for alpha.
				NativeMethods.SELLAVEXRenderTargetBlendDescriptor_SrcBlend_set(swigCPtr, (int)value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				int ret = NativeMethods.SELLAVEXRenderTargetBlendDescriptor_SrcBlend_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return (eSELLAVEXBlend)ret;
			} 
		}

		public eSELLAVEXBlend DestBlend {
			set {
				NativeMethods.SELLAVEXRenderTargetBlendDescriptor_DestBlend_set(swigCPtr, (int)value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				// The int is read first and checked for a pending exception before the cast, so a
				// failed read throws instead of returning the value.
				int ret = NativeMethods.SELLAVEXRenderTargetBlendDescriptor_DestBlend_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return (eSELLAVEXBlend)ret;
			} 
		}

		/// <summary>
		/// BlendOp and BlendOpAlpha take eSELLAVEXBlendOp rather than eSELLAVEXBlend.
		/// </summary>
		public eSELLAVEXBlendOp BlendOp {
			set {
				NativeMethods.SELLAVEXRenderTargetBlendDescriptor_BlendOp_set(swigCPtr, (int)value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				int ret = NativeMethods.SELLAVEXRenderTargetBlendDescriptor_BlendOp_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return (eSELLAVEXBlendOp)ret;
			} 
		}

		public eSELLAVEXBlend SrcBlendAlpha {
			set {
				NativeMethods.SELLAVEXRenderTargetBlendDescriptor_SrcBlendAlpha_set(swigCPtr, (int)value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				int ret = NativeMethods.SELLAVEXRenderTargetBlendDescriptor_SrcBlendAlpha_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return (eSELLAVEXBlend)ret;
			} 
		}

		public eSELLAVEXBlend DestBlendAlpha {
			set {
				NativeMethods.SELLAVEXRenderTargetBlendDescriptor_DestBlendAlpha_set(swigCPtr, (int)value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				int ret = NativeMethods.SELLAVEXRenderTargetBlendDescriptor_DestBlendAlpha_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return (eSELLAVEXBlend)ret;
			} 
		}

		public eSELLAVEXBlendOp BlendOpAlpha {
			set {
				NativeMethods.SELLAVEXRenderTargetBlendDescriptor_BlendOpAlpha_set(swigCPtr, (int)value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				int ret = NativeMethods.SELLAVEXRenderTargetBlendDescriptor_BlendOpAlpha_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return (eSELLAVEXBlendOp)ret;
			} 
		}

		public byte RenderTargetWriteMask {
			set {
				// A full byte is accepted, and native code decides which bits matter.
				NativeMethods.SELLAVEXRenderTargetBlendDescriptor_RenderTargetWriteMask_set(swigCPtr, value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				byte ret = NativeMethods.SELLAVEXRenderTargetBlendDescriptor_RenderTargetWriteMask_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return ret;
			} 
		}

		/// <summary>
		/// Creates and owns a new native descriptor; if native code reported an error, the throw
		/// comes after the pointer is stored in this wrapper.
		/// </summary>
		public SELLAVEXRenderTargetBlendDescriptor() : this(NativeMethods.new_SELLAVEXRenderTargetBlendDescriptor(), true) {
			if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
		}

		/// <summary>
		/// Set from the constructor argument and cleared once the native object is deleted.
		/// </summary>
		protected bool swigCMemOwn;
		/// <summary>
		/// Holds the native pointer and keeps this wrapper alive during native calls that receive
		/// it; Dispose zeroes it.
		/// </summary>
		private HandleRef swigCPtr;
	}
}
