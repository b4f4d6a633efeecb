/*
 * Wraps a native stencil operation record behind a managed object holding its pointer. Three
 * eSELLAVEXStencilOp properties and one eSELLAVEXCompareFunc property are forwarded to
 * BrateZaEngine3DPINVOKE calls, each followed by a SWIGPendingException check. Instances come from
 * two routes. The public constructor creates a native object and marks it owned, while
 * SELLAVEXDepthStencilDescriptor's FrontFace and BackFace getters wrap existing pointers as not
 * owned. The descriptor's setters read the pointer back through getCPtr.
 */
namespace SciChart.Charting3D.Interop {
    
    using System;
    using System.Runtime.InteropServices;
    using SciChart.Core.Helpers;
    
    public partial class SELLAVEXDepthStencilOpDescriptor : IDisposable {
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;
        /// <summary>
        /// The public constructor sets this to true. Wrappers handed out by the descriptor's
        /// FrontFace and BackFace getters pass false.
        /// </summary>
        protected bool swigCMemOwn;
        
        internal SELLAVEXDepthStencilOpDescriptor(global::System.IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }
        
        /// <summary>
        /// Returns a zero handle for null, and that zero handle is what the descriptor's FrontFace
        /// and BackFace setters forward when given null.
        /// </summary>
        internal static global::System.Runtime.InteropServices.HandleRef getCPtr(SELLAVEXDepthStencilOpDescriptor obj) {
            return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// Reached only if Dispose was not called, because Dispose suppresses finalization. It then
        /// calls Dispose(false).
        /// </summary>
        ~SELLAVEXDepthStencilOpDescriptor() {
            FinalizerDebugHelper.DebugFinalizer(this);
            Dispose(false);
        }
        
        public void Dispose() {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sent as int and cast back on read with no check that the number names a defined
        /// eSELLAVEXStencilOp member. StencilDepthFailOp and StencilPassOp behave the same way.
        /// </summary>
        public eSELLAVEXStencilOp StencilFailOp {
            set {
                BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilOpDescriptor_StencilFailOp_set(swigCPtr, (int)value);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
            } 
            get {
                eSELLAVEXStencilOp ret = (eSELLAVEXStencilOp)BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilOpDescriptor_StencilFailOp_get(swigCPtr);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
                return ret;
            } 
        }
        
        public eSELLAVEXStencilOp StencilDepthFailOp {
            set {
                BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilOpDescriptor_StencilDepthFailOp_set(swigCPtr, (int)value);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
            } 
            get {
                eSELLAVEXStencilOp ret = (eSELLAVEXStencilOp)BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilOpDescriptor_StencilDepthFailOp_get(swigCPtr);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
                return ret;
            } 
        }
        
        public eSELLAVEXStencilOp StencilPassOp {
            set {
                BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilOpDescriptor_StencilPassOp_set(swigCPtr, (int)value);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
            } 
            get {
                eSELLAVEXStencilOp ret = (eSELLAVEXStencilOp)BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilOpDescriptor_StencilPassOp_get(swigCPtr);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
                return ret;
            } 
        }
        
        /// <summary>
        /// Uses eSELLAVEXCompareFunc like DepthFunc on SELLAVEXDepthStencilDescriptor, with the
        /// same unchecked int conversion in both directions.
        /// </summary>
        public eSELLAVEXCompareFunc StencilFunc {
            set {
                BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilOpDescriptor_StencilFunc_set(swigCPtr, (int)value);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
            } 
            get {
                eSELLAVEXCompareFunc ret = (eSELLAVEXCompareFunc)BrateZaEngine3DPINVOKE.SELLAVEXDepthStencilOpDescriptor_StencilFunc_get(swigCPtr);
                if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
                return ret;
            } 
        }

        /// <summary>
        /// Creates a new native object and takes ownership of it, unlike the wrappers that
        /// FrontFace and BackFace return. The pending check runs only after the pointer has been
        /// stored.
        /// </summary>
        public SELLAVEXDepthStencilOpDescriptor() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXDepthStencilOpDescriptor(), true) {
            if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }
        
    }
    
}
