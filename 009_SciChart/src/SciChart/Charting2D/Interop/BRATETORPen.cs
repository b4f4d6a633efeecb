/*
 * Wraps a native pen object behind a handle: the constructors create it through NativeMethods, and
 * every property getter and setter forwards to a native accessor on the stored handle. After each
 * native call the code checks NativeMethods.SWIGPendingException and rethrows any error the native
 * side recorded, so a failure surfaces as a managed exception right after the call that caused it.
 * The wrapper deletes the native object in Dispose or the finalizer only when it was created with
 * ownership. The wrappers it hands out for the dash pattern, rasterizer state and texture members
 * are built without ownership.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {
    
    
    /// <summary>
    /// Holds one native pen pointer plus an ownership flag; every public member works through that
    /// pointer.
    /// </summary>
    public class BRATETORPen : IDisposable {
        /// <summary>
        /// Native pointer paired with this wrapper; HandleRef keeps the wrapper reachable while a
        /// native call that uses it is in progress. Only the constructor sets it, and Dispose
        /// replaces it with a zero handle.
        /// </summary>
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;
        /// <summary>
        /// True when this wrapper must delete the native object. The public constructors pass true;
        /// wrappers over pointers taken from elsewhere pass false. Dispose clears it before
        /// deleting, so the delete runs at most once.
        /// </summary>
        protected bool swigCMemOwn;
        
        /// <summary>
        /// Adopts an existing native pointer; cMemoryOwn decides whether Dispose will later delete
        /// it.
        /// </summary>
        internal BRATETORPen(global::System.IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        /// <summary>
        /// Returns the handle to pass to native calls; a null wrapper maps to a zero pointer
        /// instead of throwing, so a null pen can be passed through to native code.
        /// </summary>
        internal static global::System.Runtime.InteropServices.HandleRef getCPtr(BRATETORPen obj) {
            if (obj != null) {
                return obj.swigCPtr;
            } else {
                return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
            }
        }
        
        /// <summary>
        /// Runs the same cleanup as Dispose, so an owned native pen is still released when the
        /// caller never disposes the wrapper.
        /// </summary>
        ~BRATETORPen() {
            global::SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
            Dispose(false);
        }

        /// <summary>
        /// Releases the native object now and suppresses the finalizer, since there is nothing left
        /// for it to free.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Locks so that a user Dispose and the finalizer cannot both see a non-zero handle and
        /// delete twice. The disposing flag does not change the path: both callers delete an owned
        /// pointer and zero the handle. A repeated call does nothing because the handle is already
        /// zero.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            lock(this) {
                if (swigCPtr.Handle != global::System.IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        NativeMethods.delete_BRATETORPen(swigCPtr);
                    }
                    // Zeroed for non-owned pointers too, so later accessor checks see the wrapper
                    // as released.
                    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Creates and owns a new native pen. If the native constructor recorded an error, it is
        /// thrown here, after the wrapper has already taken the returned pointer.
        /// </summary>
        public BRATETORPen(uint _uiColor, float _fThickness, bool _bAntiAliased) : this(NativeMethods.new_BRATETORPen__SWIG_0(_uiColor, _fThickness, _bAntiAliased), true) {
            if (NativeMethods.SWIGPendingException.Pending) {
                throw NativeMethods.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Dash-pattern overload: the pattern vector goes across as its native handle, and the line
        /// cap as a raw int.
        /// </summary>
        public BRATETORPen(uint _uiColor, float _fThickness, bool _bAntiAliased, bool _bTransparent, Vectorf _aDashPattern, int _iLineCap) : this(NativeMethods.new_BRATETORPen__SWIG_1(_uiColor, _fThickness, _bAntiAliased, _bTransparent, Vectorf.getCPtr(_aDashPattern), _iLineCap), true) {
            if (NativeMethods.SWIGPendingException.Pending) {
                throw NativeMethods.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Gradient overload: takes the gradient stop vector in place of a dash pattern; the other
        /// arguments are passed as in the dash-pattern overload.
        /// </summary>
        public BRATETORPen(uint _uiColor, float _fThickness, bool _bAntiAliased, bool _bTransparent, SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t _aGraidentStops, int _iLineCap) : this(NativeMethods.new_BRATETORPen__SWIG_2(_uiColor, _fThickness, _bAntiAliased, _bTransparent, SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t.GetHandleRef(_aGraidentStops), _iLineCap), true) {
            if (NativeMethods.SWIGPendingException.Pending) {
                throw NativeMethods.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Re-initializes the existing native pen with new settings instead of creating another
        /// one. A zero handle throws before any native call: ObjectDisposedException while the
        /// ownership flag is still set, NullReferenceException otherwise.
        /// </summary>
        public void Initialize(uint _uiColor, float _fThickness, bool _bAntiAliased, bool _bTransparent, Vectorf _aDashPattern, int _iLineCap) {
            if (swigCPtr.Handle == global::System.IntPtr.Zero)
              if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40738));
              else throw new global::System.NullReferenceException();
            NativeMethods.BRATETORPen_Initialize(swigCPtr, _uiColor, _fThickness, _bAntiAliased, _bTransparent, Vectorf.getCPtr(_aDashPattern), _iLineCap);
            if (NativeMethods.SWIGPendingException.Pending) {
                throw NativeMethods.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Each property follows the same pattern: call the native getter or setter on swigCPtr,
        /// then rethrow any pending native error before returning. The color is read and written as
        /// an unsigned integer, with no conversion on the managed side.
        /// </summary>
        public uint m_uiColor {
            get {
                uint ret = NativeMethods.BRATETORPen_m_uiColor_get(swigCPtr);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
                return ret;
            }
            set {
                NativeMethods.BRATETORPen_m_uiColor_set(swigCPtr, value);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
            }
        }

        public float m_fThickness {
            get {
                float ret = NativeMethods.BRATETORPen_m_fThickness_get(swigCPtr);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
                return ret;
            }
            set {
                NativeMethods.BRATETORPen_m_fThickness_set(swigCPtr, value);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
            }
        }

        public float m_fDashTextureLength {
            get {
                float ret = NativeMethods.BRATETORPen_m_fDashTextureLength_get(swigCPtr);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
                return ret;
            }
            set {
                NativeMethods.BRATETORPen_m_fDashTextureLength_set(swigCPtr, value);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
            }
        }

        public bool m_bAntiAliased {
            get {
                bool ret = NativeMethods.BRATETORPen_m_bAntiAliased_get(swigCPtr);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
                return ret;
            }
            set {
                NativeMethods.BRATETORPen_m_bAntiAliased_set(swigCPtr, value);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
            }
        }

        public bool m_bTransparent {
            get {
                bool ret = NativeMethods.BRATETORPen_m_bTransparent_get(swigCPtr);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
                return ret;
            }
            set {
                NativeMethods.BRATETORPen_m_bTransparent_set(swigCPtr, value);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
            }
        }

        public int m_iLineCap {
            get {
                int ret = NativeMethods.BRATETORPen_m_iLineCap_get(swigCPtr);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
                return ret;
            }
            set {
                NativeMethods.BRATETORPen_m_iLineCap_set(swigCPtr, value);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
            }
        }

        /// <summary>
        /// Exposed as a plain flag; the managed side does not tie it to which constructor overload
        /// was used.
        /// </summary>
        public bool m_bGradient {
            get {
                bool ret = NativeMethods.BRATETORPen_m_bGradient_get(swigCPtr);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
                return ret;
            }
            set {
                NativeMethods.BRATETORPen_m_bGradient_set(swigCPtr, value);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
            }
        }

        /// <summary>
        /// Wraps the native dash vector without ownership and returns null when the native pointer
        /// is zero. Disposing the returned Vectorf does not free the vector, so its lifetime stays
        /// with the native side.
        /// </summary>
        public Vectorf m_afDashPattern {
            get {
                global::System.IntPtr cPtr = NativeMethods.BRATETORPen_m_afDashPattern_get(swigCPtr);
                Vectorf ret = (cPtr == global::System.IntPtr.Zero) ? null : new Vectorf(cPtr, false);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
                return ret;
            }
            set {
                NativeMethods.BRATETORPen_m_afDashPattern_set(swigCPtr, Vectorf.getCPtr(value));
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
            }
        }

        /// <summary>
        /// Rasterizer state pointer, wrapped without ownership and returned as null when zero; the
        /// setter passes the given wrapper's pointer straight through.
        /// </summary>
        public SWIGTYPE_p_SELLAVEXRasterizerState m_pRasterizerState {
            get {
                global::System.IntPtr cPtr = NativeMethods.BRATETORPen_m_pRasterizerState_get(swigCPtr);
                SWIGTYPE_p_SELLAVEXRasterizerState ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXRasterizerState(cPtr, false);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
                return ret;
            }
            set {
                NativeMethods.BRATETORPen_m_pRasterizerState_set(swigCPtr, SWIGTYPE_p_SELLAVEXRasterizerState.GetCPtr(value));
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
            }
        }

        /// <summary>
        /// Texture wrapper created without ownership, so reading this property never makes the
        /// caller responsible for freeing the texture.
        /// </summary>
        public SELLAVEXTexture m_pTexture {
            get {
                global::System.IntPtr cPtr = NativeMethods.BRATETORPen_m_pTexture_get(swigCPtr);
                SELLAVEXTexture ret = (cPtr == global::System.IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
                return ret;
            }
            set {
                NativeMethods.BRATETORPen_m_pTexture_set(swigCPtr, SELLAVEXTexture.getCPtr(value));
                if (NativeMethods.SWIGPendingException.Pending) {
                    throw NativeMethods.SWIGPendingException.Retrieve();
                }
            }
        }

    }

}
