/*
 * Wraps three native structures, BRATETORCandleStickInstanceVertex, BRATETORCandleStickVertex and
 * BRATETORColumnQuadVertex, as disposable managed objects whose properties read and write the
 * native fields through NativeBindings calls. Each wrapper holds a HandleRef to native memory and
 * a flag that says whether it owns that memory. The public constructors allocate natively and take
 * ownership, while the internal constructor can wrap a pointer with or without ownership. Every
 * native call is followed by a check of NativeBindings.ExceptionState, so a failure recorded on
 * the native side is rethrown as a managed exception right after that call. Disposal, explicit or
 * by finalizer, deletes the native memory only when owned and then clears the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop
{
    /// <summary>
    /// Three fields are exposed, each a vector-typed struct member, so every getter returns a
    /// wrapper object rather than a plain value.
    /// </summary>
    public class BRATETORCandleStickInstanceVertex : IDisposable  {
        /// <summary>
        /// The HandleRef pairs the native pointer with this wrapper, which keeps the wrapper
        /// reachable for the duration of each native call it is passed to, so the finalizer cannot
        /// free the memory mid-call. Once disposed, the pointer is zero and the wrapper slot is
        /// null.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// True only when this wrapper must delete the native memory; it is cleared before deletion
        /// so no later Dispose call can delete the same memory twice.
        /// </summary>
        protected bool swigCMemOwn;

        /// <summary>
        /// Used by the public constructor with cMemoryOwn true, and by property getters elsewhere
        /// with false, for pointers into memory this wrapper must never free.
        /// </summary>
        internal BRATETORCandleStickInstanceVertex(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// Maps a null wrapper to a zero handle, so callers can pass null straight into a native
        /// call without a separate null check.
        /// </summary>
        internal static HandleRef GetHandle(BRATETORCandleStickInstanceVertex obj) {
            return (obj != null) ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
        }

        /// <summary>
        /// Runs only when Dispose() was never called, because Dispose() suppresses finalization; it
        /// then frees owned native memory on the finalizer thread.
        /// </summary>
        ~BRATETORCandleStickInstanceVertex() {
          SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
          Dispose(false);
        }

        /// <summary>
        /// Safe to call repeatedly: the first call clears the handle, and each later call finds a
        /// zero pointer and does nothing.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The lock serializes an explicit Dispose against the finalizer or another thread, so the
        /// check of the pointer and the delete happen as one step.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            lock(this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        NativeBindings.delete_BRATETORCandleStickInstanceVertex(swigCPtr);
                    }
                    // The handle is cleared even when the memory was not owned, so a disposed
                    // non-owning wrapper also stops pointing at native memory.
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// The setter passes the handle of the given vector to the native setter; the getter wraps
        /// whatever pointer the native getter returns.
        /// </summary>
        public SELLAVEXVector2 m_LerpCoords {
            set {
                NativeBindings.BRATETORCandleStickInstanceVertex_m_LerpCoords_set(swigCPtr, SELLAVEXVector2.getCPtr(value));
                // The exception check comes after the native call returns, because the native side
                // can only record an error, not throw across the boundary.
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
            } 
            get {
                IntPtr cPtr = NativeBindings.BRATETORCandleStickInstanceVertex_m_LerpCoords_get(swigCPtr);
                // The returned wrapper is built without ownership, so disposing or finalizing it
                // never deletes anything; a zero pointer yields null instead of a wrapper around
                // nothing.
                SELLAVEXVector2 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector2(cPtr, false);
                // The wrapper is created before this check, so when an exception is pending it is
                // simply dropped and, owning nothing, frees nothing.
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
                return ret;
            } 
        }

        /// <summary>
        /// Same pattern as m_LerpCoords, but with a four-component vector and its GetCPtr accessor.
        /// </summary>
        public SELLAVEXVector4 m_OHLCCoordsA {
            set {
                NativeBindings.BRATETORCandleStickInstanceVertex_m_OHLCCoordsA_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
            } 
            get {
                IntPtr cPtr = NativeBindings.BRATETORCandleStickInstanceVertex_m_OHLCCoordsA_get(swigCPtr);
                SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
                return ret;
            } 
        }

        public SELLAVEXVector4 m_OHLCCoordsB {
            set {
                NativeBindings.BRATETORCandleStickInstanceVertex_m_OHLCCoordsB_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
            } 
            get {
                IntPtr cPtr = NativeBindings.BRATETORCandleStickInstanceVertex_m_OHLCCoordsB_get(swigCPtr);
                SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
                return ret;
            } 
        }

        public SELLAVEXVector4 m_PrimitiveCoords {
            set {
                NativeBindings.BRATETORCandleStickInstanceVertex_m_PrimitiveCoords_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
            } 
            get {
                IntPtr cPtr = NativeBindings.BRATETORCandleStickInstanceVertex_m_PrimitiveCoords_get(swigCPtr);
                SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
                return ret;
            } 
        }

        /// <summary>
        /// The native allocation runs first and the internal constructor takes ownership; if an
        /// exception is then pending, the constructor throws, yet the object already holds an owned
        /// pointer that its finalizer will delete.
        /// </summary>
        public BRATETORCandleStickInstanceVertex() : this(NativeBindings.new_BRATETORCandleStickInstanceVertex(), true) {
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

    }

    /// <summary>
    /// Mixes scalar fields, passed by value, with vector fields, which are returned as non-owning
    /// wrappers.
    /// </summary>
    public class BRATETORCandleStickVertex : IDisposable  {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal BRATETORCandleStickVertex(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef GetHandle(BRATETORCandleStickVertex obj) {
            return (obj != null) ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
        }

        ~BRATETORCandleStickVertex() {
          SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
          Dispose(false);
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            // Same locked, owner-only delete as the other wrappers; only the native delete
            // function differs.
            lock(this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        NativeBindings.delete_BRATETORCandleStickVertex(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// A float crosses the boundary by value, so the getter returns a copy, and changing it has
        /// no effect on the native field until it is assigned back.
        /// </summary>
        public float m_fPositionX {
            set {
                NativeBindings.BRATETORCandleStickVertex_m_fPositionX_set(swigCPtr, value);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
            } 
            get {
                float ret = NativeBindings.BRATETORCandleStickVertex_m_fPositionX_get(swigCPtr);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
                return ret;
            } 
        }

        /// <summary>
        /// Each read creates a new non-owning wrapper, so two reads give two distinct managed
        /// objects for the same native field pointer.
        /// </summary>
        public SELLAVEXVector4 m_vOHLCValues {
            set {
                NativeBindings.BRATETORCandleStickVertex_m_vOHLCValues_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
            } 
            get {
                IntPtr cPtr = NativeBindings.BRATETORCandleStickVertex_m_vOHLCValues_get(swigCPtr);
                SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
                return ret;
            } 
        }

        /// <summary>
        /// Stored as an unsigned 32-bit integer; its meaning is not interpreted here, and the value
        /// is handed to the native field unchanged.
        /// </summary>
        public uint m_uiFillColor {
            set {
                NativeBindings.BRATETORCandleStickVertex_m_uiFillColor_set(swigCPtr, value);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
            } 
            get {
                uint ret = NativeBindings.BRATETORCandleStickVertex_m_uiFillColor_get(swigCPtr);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
                return ret;
            } 
        }

        /// <summary>
        /// Same by-value pattern as m_uiFillColor, writing a separate native field.
        /// </summary>
        public uint m_uiStrokeColor {
            set {
                NativeBindings.BRATETORCandleStickVertex_m_uiStrokeColor_set(swigCPtr, value);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
            } 
            get {
                uint ret = NativeBindings.BRATETORCandleStickVertex_m_uiStrokeColor_get(swigCPtr);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
                return ret;
            } 
        }

        /// <summary>
        /// Vector fields here follow the same contract as in BRATETORCandleStickInstanceVertex:
        /// non-owning wrappers on read, handle passed on write.
        /// </summary>
        public SELLAVEXVector2 m_LerpCoords {
            set {
                NativeBindings.BRATETORCandleStickVertex_m_LerpCoords_set(swigCPtr, SELLAVEXVector2.getCPtr(value));
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
            } 
            get {
                IntPtr cPtr = NativeBindings.BRATETORCandleStickVertex_m_LerpCoords_get(swigCPtr);
                SELLAVEXVector2 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector2(cPtr, false);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
                return ret;
            } 
        }

        public SELLAVEXVector4 m_OHLCCoordsA {
            set {
                NativeBindings.BRATETORCandleStickVertex_m_OHLCCoordsA_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
            } 
            get {
                IntPtr cPtr = NativeBindings.BRATETORCandleStickVertex_m_OHLCCoordsA_get(swigCPtr);
                SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
                return ret;
            } 
        }

        public SELLAVEXVector4 m_OHLCCoordsB {
            set {
                NativeBindings.BRATETORCandleStickVertex_m_OHLCCoordsB_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
            } 
            get {
                IntPtr cPtr = NativeBindings.BRATETORCandleStickVertex_m_OHLCCoordsB_get(swigCPtr);
                SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
                return ret;
            } 
        }

        public SELLAVEXVector4 m_PrimitiveCoords {
            set {
                NativeBindings.BRATETORCandleStickVertex_m_PrimitiveCoords_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
            } 
            get {
                IntPtr cPtr = NativeBindings.BRATETORCandleStickVertex_m_PrimitiveCoords_get(swigCPtr);
                SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
                return ret;
            } 
        }

        /// <summary>
        /// Allocates a new native struct and owns it, so this wrapper must be disposed, or left to
        /// the finalizer, to release that memory.
        /// </summary>
        public BRATETORCandleStickVertex() : this(NativeBindings.new_BRATETORCandleStickVertex(), true) {
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

    }

    /// <summary>
    /// Exposes two two-component vector fields and one four-component vector field, all read back
    /// as non-owning wrappers.
    /// </summary>
    public class BRATETORColumnQuadVertex : IDisposable  {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        /// <summary>
        /// With cMemoryOwn false the wrapper only views the memory; Dispose then just zeroes its
        /// handle.
        /// </summary>
        internal BRATETORColumnQuadVertex(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef GetHandle(BRATETORColumnQuadVertex obj) {
            return (obj != null) ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
        }

        ~BRATETORColumnQuadVertex() {
          SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
          Dispose(false);
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag does not change the steps taken, so explicit and finalizer-driven
        /// disposal release memory in the same way.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            lock(this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        NativeBindings.delete_BRATETORColumnQuadVertex(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
            }
        }

        public SELLAVEXVector2 m_LerpCoords {
            set {
                NativeBindings.BRATETORColumnQuadVertex_m_LerpCoords_set(swigCPtr, SELLAVEXVector2.getCPtr(value));
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
            } 
            get {
                IntPtr cPtr = NativeBindings.BRATETORColumnQuadVertex_m_LerpCoords_get(swigCPtr);
                SELLAVEXVector2 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector2(cPtr, false);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
                return ret;
            } 
        }

        /// <summary>
        /// Works like m_LerpCoords: the setter sends the vector's handle, and the getter returns
        /// null for a zero native pointer.
        /// </summary>
        public SELLAVEXVector2 m_HeightCoords {
            set {
                NativeBindings.BRATETORColumnQuadVertex_m_HeightCoords_set(swigCPtr, SELLAVEXVector2.getCPtr(value));
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
            } 
            get {
                IntPtr cPtr = NativeBindings.BRATETORColumnQuadVertex_m_HeightCoords_get(swigCPtr);
                SELLAVEXVector2 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector2(cPtr, false);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
                return ret;
            } 
        }

        /// <summary>
        /// The only four-component field on this type, using SELLAVEXVector4.GetCPtr on write.
        /// </summary>
        public SELLAVEXVector4 m_PrimitiveCoords {
            set {
                NativeBindings.BRATETORColumnQuadVertex_m_PrimitiveCoords_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
            } 
            get {
                IntPtr cPtr = NativeBindings.BRATETORColumnQuadVertex_m_PrimitiveCoords_get(swigCPtr);
                SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
                if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
                return ret;
            } 
        }

        /// <summary>
        /// Like the other public constructors, it throws after allocation if the native side
        /// recorded an error, leaving cleanup of the owned pointer to the finalizer.
        /// </summary>
        public BRATETORColumnQuadVertex() : this(NativeBindings.new_BRATETORColumnQuadVertex(), true) {
            if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        }

    }

}
