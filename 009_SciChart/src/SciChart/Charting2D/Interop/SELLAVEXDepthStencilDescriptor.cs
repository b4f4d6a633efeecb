/*
 * Wraps a native depth-stencil descriptor with depth and stencil settings and two nested per-face
 * stencil descriptors. The public constructor creates an owning wrapper, and properties forward
 * each value to NativeMethods, sending enums as int and casting them back on read. After every
 * native call the code checks NativeMethods.ExceptionState, so a native failure surfaces at the
 * property access that caused it. Dispose or the finalizer frees owned memory once.
 */
namespace SciChart.Charting2D.Interop {
	using System;
	using System.Runtime.InteropServices;

	public class SELLAVEXDepthStencilDescriptor : IDisposable {
		/// <summary>
		/// With cMemoryOwn false, the wrapper only reads and writes through the pointer and never
		/// deletes it.
		/// </summary>
		internal SELLAVEXDepthStencilDescriptor(IntPtr cPtr, bool cMemoryOwn) {
			swigCMemOwn = cMemoryOwn;
			swigCPtr = new HandleRef(this, cPtr);
		}

		internal static HandleRef GetHandle(SELLAVEXDepthStencilDescriptor obj) {
			return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}

		~SELLAVEXDepthStencilDescriptor() {
			// Runs only if Dispose was never called, because Dispose suppresses finalization; it
			// logs through the debug helper before releasing.
			SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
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
						// The flag is cleared before the delete call, so a repeated Dispose cannot
						// free the same memory twice.
						swigCMemOwn = false;
						NativeMethods.delete_SELLAVEXDepthStencilDescriptor(swigCPtr);
					}
					// A zeroed handle marks the wrapper as released; owning or not, later Dispose
					// calls skip all work.
					swigCPtr = new HandleRef(null, IntPtr.Zero);
				}
			}
		}

		public SELLAVEXDepthStencilDescriptor() : this(NativeMethods.new_SELLAVEXDepthStencilDescriptor(), true) {
			// If native construction reported an error, the exception is thrown after the owning
			// wrapper already holds the returned pointer.
			if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
		}

		public sbyte DepthEnable {
			set {
				NativeMethods.SELLAVEXDepthStencilDescriptor_DepthEnable_set(swigCPtr, value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				sbyte ret = NativeMethods.SELLAVEXDepthStencilDescriptor_DepthEnable_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return ret;
			} 
		}

		public eSELLAVEXDepthWriteMask DepthWriteMask {
			set {
				// The enum is sent as its underlying int, and the getter casts the returned int
				// back without checking it.
				NativeMethods.SELLAVEXDepthStencilDescriptor_DepthWriteMask_set(swigCPtr, (int)value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				int ret = NativeMethods.SELLAVEXDepthStencilDescriptor_DepthWriteMask_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return (eSELLAVEXDepthWriteMask)ret;
			} 
		}

		public eSELLAVEXCompareFunc DepthFunc {
			set {
				NativeMethods.SELLAVEXDepthStencilDescriptor_DepthFunc_set(swigCPtr, (int)value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				int ret = NativeMethods.SELLAVEXDepthStencilDescriptor_DepthFunc_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return (eSELLAVEXCompareFunc)ret;
			} 
		}

		public sbyte StencilEnable {
			set {
				NativeMethods.SELLAVEXDepthStencilDescriptor_StencilEnable_set(swigCPtr, value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				sbyte ret = NativeMethods.SELLAVEXDepthStencilDescriptor_StencilEnable_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return ret;
			} 
		}

		public byte StencilReadMask {
			set {
				// The byte is passed through with no masking or range check on the managed side.
				NativeMethods.SELLAVEXDepthStencilDescriptor_StencilReadMask_set(swigCPtr, value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				byte ret = NativeMethods.SELLAVEXDepthStencilDescriptor_StencilReadMask_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return ret;
			} 
		}

		public byte StencilWriteMask {
			set {
				NativeMethods.SELLAVEXDepthStencilDescriptor_StencilWriteMask_set(swigCPtr, value);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				byte ret = NativeMethods.SELLAVEXDepthStencilDescriptor_StencilWriteMask_get(swigCPtr);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return ret;
			} 
		}

		public SELLAVEXDepthStencilOpDescriptor FrontFace {
			set {
				// GetHandle turns the wrapper into the handle passed to native code; a null value
				// passes a zero handle.
				NativeMethods.SELLAVEXDepthStencilDescriptor_FrontFace_set(swigCPtr, SELLAVEXDepthStencilOpDescriptor.GetHandle(value));
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				IntPtr cPtr = NativeMethods.SELLAVEXDepthStencilDescriptor_FrontFace_get(swigCPtr);
				// A zero pointer from native code gives null; otherwise every read makes a new
				// wrapper that does not own the memory it points at.
				SELLAVEXDepthStencilOpDescriptor ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilOpDescriptor(cPtr, false);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return ret;
			} 
		}

		public SELLAVEXDepthStencilOpDescriptor BackFace {
			set {
				NativeMethods.SELLAVEXDepthStencilDescriptor_BackFace_set(swigCPtr, SELLAVEXDepthStencilOpDescriptor.GetHandle(value));
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
			} 
			get {
				IntPtr cPtr = NativeMethods.SELLAVEXDepthStencilDescriptor_BackFace_get(swigCPtr);
				// Follows the same pattern as FrontFace: disposing the returned wrapper never
				// deletes the back-face data.
				SELLAVEXDepthStencilOpDescriptor ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilOpDescriptor(cPtr, false);
				if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
				return ret;
			} 
		}

		/// <summary>
		/// True when this wrapper must delete the native object on disposal; Dispose clears it
		/// first.
		/// </summary>
		protected bool swigCMemOwn;
		/// <summary>
		/// HandleRef keeps this wrapper reachable until each native call that receives it returns,
		/// so the finalizer cannot run mid-call.
		/// </summary>
		private HandleRef swigCPtr;
	}
}
