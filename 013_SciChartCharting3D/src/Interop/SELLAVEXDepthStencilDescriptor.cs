/*
 * Wraps a native depth-stencil settings object behind a managed object that holds its pointer and
 * forwards every property read and write to a BrateZaEngine3DPINVOKE call. Each accessor makes the
 * native call first and then checks SWIGPendingException, so an error raised on the native side
 * surfaces as a managed exception from that same accessor. No values are cached on the managed
 * side, so each get is a fresh native read. FrontFace and BackFace return
 * SELLAVEXDepthStencilOpDescriptor wrappers built from the pointers the native getters return, and
 * those wrappers are marked as not owned.
 */
namespace SciChart.Charting3D.Interop {
    
    using System;
    using System.Runtime.InteropServices;
    using SciChart.Core.Helpers;
    
    public partial class SELLAVEXDepthStencilDescriptor : IDisposable {
        /// <summary>
        /// Pairs the native pointer with this wrapper. A HandleRef keeps the wrapper from being
        /// collected while a P/Invoke call that takes it is still running, so the finalizer cannot
        /// run in the middle of a native access.
        /// </summary>
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;
        /// <summary>
        /// The public constructor sets this to true. Wrappers built by the FrontFace and BackFace
        /// getters pass false.
        /// </summary>
        protected bool swigCMemOwn;
        
        internal SELLAVEXDepthStencilDescriptor(global::System.IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }
        
        /// <summary>
        /// Maps a null wrapper to a HandleRef holding IntPtr.Zero instead of throwing, so a caller
        /// that passes null sends a zero pointer to the native side rather than failing in managed
        /// code.
        /// </summary>
        internal static global::System.Runtime.InteropServices.HandleRef getCPtr(SELLAVEXDepthStencilDescriptor obj) {
            return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// Reached only if Dispose was not called, because Dispose suppresses finalization. It
        /// calls the debug helper first and then Dispose(false).
        /// </summary>
        ~SELLAVEXDepthStencilDescriptor() {
            FinalizerDebugHelper.DebugFinalizer(this);
            Dispose(false);
        }
        
        public void Dispose() {
            Dispose(true);
            // Suppressing finalization after Dispose(true) stops the finalizer from calling
            // Dispose(false) again later.
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Like SELLAVEXDepthStencilOpDescriptor, this instance owns the native object it creates. If
        /// the pending check throws, the finalizer still runs on the half-built wrapper.
        /// </summary>
        public SELLAVEXDepthStencilDescriptor() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXDepthStencilDescriptor(), true) {
            // The chained constructor has already created the native object and stored its pointer
            // before this check runs.
            if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Crosses as a signed byte with no check, so any value from -128 to 127 reaches the native
        /// field unchanged.
        /// </summary>
        public sbyte DepthEnable {
            set {
                BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilDescriptor_DepthEnable_set(swigCPtr, value);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
            } 
            get {
                // The value is read before the pending check. If an error is pending, the value is
                // discarded and the exception is thrown instead.
                sbyte ret = BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilDescriptor_DepthEnable_get(swigCPtr);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
                return ret;
            } 
        }
        
        /// <summary>
        /// Crosses as int. Reading back casts without checking that the value is a defined
        /// eSELLAVEXDepthWriteMask member.
        /// </summary>
        public eSELLAVEXDepthWriteMask DepthWriteMask {
            set {
                BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilDescriptor_DepthWriteMask_set(swigCPtr, (int)value);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
            } 
            get {
                eSELLAVEXDepthWriteMask ret = (eSELLAVEXDepthWriteMask)BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilDescriptor_DepthWriteMask_get(swigCPtr);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
                return ret;
            } 
        }
        
        /// <summary>
        /// Cast to int on set and back on get with no range check either way, so an undefined value
        /// such as (eSELLAVEXCompareFunc)99 is passed to native as 99 without a managed error.
        /// </summary>
        public eSELLAVEXCompareFunc DepthFunc {
            set {
                BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilDescriptor_DepthFunc_set(swigCPtr, (int)value);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
            } 
            get {
                eSELLAVEXCompareFunc ret = (eSELLAVEXCompareFunc)BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilDescriptor_DepthFunc_get(swigCPtr);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
                return ret;
            } 
        }
        
        public sbyte StencilEnable {
            set {
                BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilDescriptor_StencilEnable_set(swigCPtr, value);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
            } 
            get {
                sbyte ret = BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilDescriptor_StencilEnable_get(swigCPtr);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
                return ret;
            } 
        }
        
        /// <summary>
        /// The full byte range passes through as is. For example, 0xFF is sent as 255 with no
        /// masking on the managed side.
        /// </summary>
        public byte StencilReadMask {
            set {
                BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilDescriptor_StencilReadMask_set(swigCPtr, value);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
            } 
            get {
                byte ret = BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilDescriptor_StencilReadMask_get(swigCPtr);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
                return ret;
            } 
        }
        
        public byte StencilWriteMask {
            set {
                BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilDescriptor_StencilWriteMask_set(swigCPtr, value);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
            } 
            get {
                byte ret = BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilDescriptor_StencilWriteMask_get(swigCPtr);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
                return ret;
            } 
        }
        
        /// <summary>
        /// The setter passes only the op descriptor's handle, or IntPtr.Zero for null via getCPtr.
        /// This object does not keep the managed wrapper it was given.
        /// </summary>
        public SELLAVEXDepthStencilOpDescriptor FrontFace {
            set {
                BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilDescriptor_FrontFace_set(swigCPtr, SELLAVEXDepthStencilOpDescriptor.getCPtr(value));
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
            } 
            get {
                global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilDescriptor_FrontFace_get(swigCPtr);
                // Each read builds a new non-owning wrapper, so two reads give two distinct
                // objects around the same pointer. A zero pointer yields null.
                SELLAVEXDepthStencilOpDescriptor ret = (cPtr == global::System.IntPtr.Zero) ? null : new SELLAVEXDepthStencilOpDescriptor(cPtr, false);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
                return ret;
            } 
        }
        
        public SELLAVEXDepthStencilOpDescriptor BackFace {
            set {
                BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilDescriptor_BackFace_set(swigCPtr, SELLAVEXDepthStencilOpDescriptor.getCPtr(value));
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
            } 
            get {
                global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilDescriptor_BackFace_get(swigCPtr);
                // Behaves like FrontFace: a new non-owning wrapper on each read, or null when the
                // native getter returns a zero pointer.
                SELLAVEXDepthStencilOpDescriptor ret = (cPtr == global::System.IntPtr.Zero) ? null : new SELLAVEXDepthStencilOpDescriptor(cPtr, false);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
                return ret;
            } 
        }
        
    }
    
}
