/*
 * Wraps a native texture brush that sits between the sprite and the generic brush in the class
 * chain. Like the sprite, it passes an upcast pointer to its base and keeps its own pointer for
 * texture-specific calls. Its Dispose deletes its own layer before chaining to base.Dispose under
 * the same lock. Constructors accept either an existing texture with optional mapping mode and
 * opacity, or raw texture data that CreateNativeBrush turns into a native pointer. Enum arguments
 * cross the boundary as int values and are cast back on return.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {
    
    
    public partial class BRATETORTextureBrush : BRATETORBrush {
        /// <summary>
        /// Pointer at the texture-brush type, used for the calls in this class; GetHandle returns
        /// it and maps a null wrapper to a zero pointer.
        /// </summary>
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;
        
        /// <summary>
        /// The base constructor runs first with the upcast pointer, so the base chain is set up
        /// with the same ownership as this layer.
        /// </summary>
        internal BRATETORTextureBrush(global::System.IntPtr cPtr, bool cMemoryOwn) : base(NativeMethods.BRATETORTextureBrushDirector_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        internal static global::System.Runtime.InteropServices.HandleRef GetHandle(BRATETORTextureBrush obj) {
            if (obj != null) {
                return obj.swigCPtr;
            } else {
                return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
            }
        }

        /// <summary>
        /// Same order as the other wrappers: delete this layer when owned, zero the handle, then
        /// let base.Dispose release the rest while the lock is still held.
        /// </summary>
        protected override void Dispose(bool disposing) {
            lock(this) {
                if (swigCPtr.Handle != global::System.IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        NativeMethods.delete_BRATETORTextureBrush(swigCPtr);
                    }
                    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The mapping mode enum is passed as its int value. The next two overloads drop opacity
        /// and then the mapping mode, and each calls a separate native constructor.
        /// </summary>
        public BRATETORTextureBrush(SELLAVEXTexture _pTexture, eBRATETORBrushMappingMode _mappingMode, float _fOpacity) : this(NativeMethods.new_BRATETORTextureBrush__SWIG_0(SELLAVEXTexture.getCPtr(_pTexture), (int)_mappingMode, _fOpacity), true) {
            if (NativeMethods.SWIGPendingException.Pending) {
                throw NativeMethods.SWIGPendingException.Retrieve();
            }
        }

        public BRATETORTextureBrush(SELLAVEXTexture _pTexture, eBRATETORBrushMappingMode _mappingMode) : this(NativeMethods.new_BRATETORTextureBrush__SWIG_1(SELLAVEXTexture.getCPtr(_pTexture), (int)_mappingMode), true) {
            if (NativeMethods.SWIGPendingException.Pending) {
                throw NativeMethods.SWIGPendingException.Retrieve();
            }
        }

        public BRATETORTextureBrush(SELLAVEXTexture _pTexture) : this(NativeMethods.new_BRATETORTextureBrush__SWIG_2(SELLAVEXTexture.getCPtr(_pTexture)), true) {
            if (NativeMethods.SWIGPendingException.Pending) {
                throw NativeMethods.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Raw-data overloads: CreateNativeBrush produces the pointer and this wrapper owns it; the
        /// second overload omits the texture format.
        /// </summary>
        public BRATETORTextureBrush(uint[] _puiTextureData, uint _uiWidth, uint _uiHeight, eBRATETORBrushMappingMode _mappingMode, float _fOpacity, eSELLAVEXTextureFormat _format) : this(CreateNativeBrush(_puiTextureData, _uiWidth, _uiHeight, _mappingMode, _fOpacity, _format), true) {
            if (NativeMethods.SWIGPendingException.Pending) {
                throw NativeMethods.SWIGPendingException.Retrieve();
            }
        }

        public BRATETORTextureBrush(uint[] _puiTextureData, uint _uiWidth, uint _uiHeight, eBRATETORBrushMappingMode _mappingMode, float _fOpacity) : this(CreateNativeBrush(_puiTextureData, _uiWidth, _uiHeight, _mappingMode, _fOpacity), true) {
            if (NativeMethods.SWIGPendingException.Pending) {
                throw NativeMethods.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// After the zero-handle check, returns a non-owning texture wrapper, or null when the
        /// brush holds no texture pointer.
        /// </summary>
        public SELLAVEXTexture GetTexture() {
            if (swigCPtr.Handle == global::System.IntPtr.Zero)
              if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40751));
              else throw new global::System.NullReferenceException();
            global::System.IntPtr cPtr = NativeMethods.BRATETORTextureBrush_GetTexture(swigCPtr);
            SELLAVEXTexture ret = (cPtr == global::System.IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
            if (NativeMethods.SWIGPendingException.Pending) {
                throw NativeMethods.SWIGPendingException.Retrieve();
            }
            return ret;
        }

        /// <summary>
        /// Converts the native int back with a plain cast, so an int with no matching member still
        /// comes back as an enum value.
        /// </summary>
        public eBRATETORBrushMappingMode GetMappingMode() {
            int ret = NativeMethods.BRATETORTextureBrush_GetMappingMode(swigCPtr);
            if (NativeMethods.SWIGPendingException.Pending) {
                throw NativeMethods.SWIGPendingException.Retrieve();
            }
            return (eBRATETORBrushMappingMode)ret;
        }

        /// <summary>
        /// Checks the handle, then passes the sampler mode to the native setter as its int value.
        /// </summary>
        public void SetSamplerMode(BRATETORTextureBrushSamplerMode _samplerMode) {
            if (swigCPtr.Handle == global::System.IntPtr.Zero)
              if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40725));
              else throw new global::System.NullReferenceException();
            NativeMethods.BRATETORTextureBrush_SetSamplerMode(swigCPtr, (int)_samplerMode);
            if (NativeMethods.SWIGPendingException.Pending) {
                throw NativeMethods.SWIGPendingException.Retrieve();
            }
        }

    }

}
