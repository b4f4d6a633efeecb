/*
 * Wraps a native sprite that derives from the texture brush. The internal constructor hands an
 * upcast pointer to the base chain and keeps the sprite's own pointer for sprite-only calls such
 * as GetUVRect. Disposal releases the sprite layer first and then the base layers, all inside one
 * lock. Public constructors either take an existing texture or pass a raw texture data array to
 * CreateNativeSprite.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {
    
    
    public partial class BRATETORSprite : BRATETORTextureBrush {
        /// <summary>
        /// Pointer at the sprite's own type; the base classes hold the upcast pointer, which may
        /// have a different address.
        /// </summary>
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;
        
        internal BRATETORSprite(global::System.IntPtr cPtr, bool cMemoryOwn) : base(NativeMethods.BRATETORSpriteDirector_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        internal static global::System.Runtime.InteropServices.HandleRef GetHandle(BRATETORSprite obj) {
            if (obj != null) {
                return obj.swigCPtr;
            } else {
                return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
            }
        }

        /// <summary>
        /// Deletes through the sprite-level pointer when owned, clearing the ownership flag first,
        /// then calls base.Dispose while still holding the lock so the base layers release their
        /// handles too.
        /// </summary>
        protected override void Dispose(bool disposing) {
            lock(this) {
                if (swigCPtr.Handle != global::System.IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        NativeMethods.delete_BRATETORSprite(swigCPtr);
                    }
                    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds the sprite from an existing texture and a UV rectangle, both passed as native
        /// handles.
        /// </summary>
        public BRATETORSprite(SELLAVEXTexture _pTexture, SELLAVEXVector4 _uvRect) : this(NativeMethods.new_BRATETORSprite(SELLAVEXTexture.getCPtr(_pTexture), SELLAVEXVector4.GetCPtr(_uvRect)), true) {
            if (NativeMethods.SWIGPendingException.Pending) {
                throw NativeMethods.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// The native object comes from CreateNativeSprite, and the wrapper takes ownership of
        /// whatever pointer it returns; the next overload omits the texture format.
        /// </summary>
        public BRATETORSprite(uint[] _puiTextureData, uint _uiWidth, uint _uiHeight, SELLAVEXVector4 _uvRect, eSELLAVEXTextureFormat _format) : this(CreateNativeSprite(_puiTextureData, _uiWidth, _uiHeight, _uvRect, _format), true) {
            if (NativeMethods.SWIGPendingException.Pending) {
                throw NativeMethods.SWIGPendingException.Retrieve();
            }
        }

        public BRATETORSprite(uint[] _puiTextureData, uint _uiWidth, uint _uiHeight, SELLAVEXVector4 _uvRect) : this(CreateNativeSprite(_puiTextureData, _uiWidth, _uiHeight, _uvRect), true) {
            if (NativeMethods.SWIGPendingException.Pending) {
                throw NativeMethods.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Throws before the native call if the handle is zero. The result is always a non-null
        /// wrapper that does not own the returned vector.
        /// </summary>
        public SELLAVEXVector4 GetUVRect() {
            if (swigCPtr.Handle == global::System.IntPtr.Zero)
              if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40734));
              else throw new global::System.NullReferenceException();
            SELLAVEXVector4 ret = new SELLAVEXVector4(NativeMethods.BRATETORSprite_GetUVRect(swigCPtr), false);
            if (NativeMethods.SWIGPendingException.Pending) {
                throw NativeMethods.SWIGPendingException.Retrieve();
            }
            return ret;
        }

    }

}
