/*
 * Wraps a native band-strip vertex so managed code can read and write its fields. Each instance
 * holds a handle to native memory and a flag saying whether it must delete that memory. Every
 * property and the public constructor call into NativeBindings and then check a shared
 * pending-exception state, so an error recorded on the native side is thrown as a managed
 * exception right after the call. Dispose or the finalizer releases the native object at most
 * once, and only when this wrapper owns it.
 */
namespace SciChart.Charting2D.Interop {
  /// <summary>
  /// A 3D Band strip vertex with position, colorIndices and colorIndicesOffset
  /// </summary>
  using System;
using System.Runtime.InteropServices;

  public class BRATETORBandStripVertex : IDisposable {
    /// <summary>
    /// HandleRef keeps this wrapper reachable for the length of each native call, so the finalizer
    /// cannot free the memory while a call is still using it.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// Cleared before the native delete, so a second Dispose, or the finalizer after it, cannot
    /// delete the same object twice.
    /// </summary>
    protected bool swigCMemOwn;

    /// <summary>
    /// Wraps an existing native pointer. Pass false when another object owns the memory, so
    /// disposing this wrapper leaves that memory alone.
    /// </summary>
    internal BRATETORBandStripVertex(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// A null wrapper maps to a zero handle, so native code receives a null pointer instead of
    /// managed code throwing.
    /// </summary>
    internal static HandleRef GetHandleRef(BRATETORBandStripVertex obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Reached only when Dispose was never called. The disposing flag is not read in Dispose(bool),
    /// so native memory is freed the same way on both paths.
    /// </summary>
    ~BRATETORBandStripVertex() {
      SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      // After an explicit Dispose the finalizer would find a zero handle and do nothing, so
      // suppressing it just saves that work.
      System.GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
      // The lock serializes an explicit Dispose with any other Dispose call on the same instance.
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if(swigCMemOwn) {
            swigCMemOwn = false;
            NativeBindings.delete_BRATETORBandStripVertex(swigCPtr);
          }
          // The handle is zeroed even when the memory is not owned, so any later property access
          // passes a zero handle to native code.
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
      }
    }

    public SWIGTYPE_p_SELLAVEXVector3 m_Position {
      set {
        // The native setter receives the value's pointer. Any error it records is thrown on the
        // next line, after the write was attempted.
        NativeBindings.BRATETORBandStripVertex_m_Position_set(swigCPtr, SWIGTYPE_p_SELLAVEXVector3.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        // The returned pointer is wrapped with true as the second argument, unlike the Vector4
        // getters below, which pass false.
        SWIGTYPE_p_SELLAVEXVector3 ret = new SWIGTYPE_p_SELLAVEXVector3(NativeBindings.BRATETORBandStripVertex_m_Position_get(swigCPtr), true);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();return ret;
      }
    }

    public SELLAVEXVector4 m_ColorIndicesOffset {
      set {
        NativeBindings.BRATETORBandStripVertex_m_ColorIndicesOffset_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORBandStripVertex_m_ColorIndicesOffset_get(swigCPtr);
        // A zero pointer yields null rather than a wrapper around address zero. Otherwise the
        // wrapper is built with false, so disposing it does not free memory owned by this vertex.
        SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();return ret;
      }
    }

    public SWIGTYPE_p_SELLAVEXVector3 m_PositionA {
      set {
        NativeBindings.BRATETORBandStripVertex_m_PositionA_set(swigCPtr, SWIGTYPE_p_SELLAVEXVector3.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        SWIGTYPE_p_SELLAVEXVector3 ret = new SWIGTYPE_p_SELLAVEXVector3(NativeBindings.BRATETORBandStripVertex_m_PositionA_get(swigCPtr), true);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();return ret;
      }
    }

    public SELLAVEXVector4 m_ColorIndicesOffsetA {
      set {
        NativeBindings.BRATETORBandStripVertex_m_ColorIndicesOffsetA_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORBandStripVertex_m_ColorIndicesOffsetA_get(swigCPtr);
        SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();return ret;
      }
    }

    public SWIGTYPE_p_SELLAVEXVector3 m_PositionB {
      set {
        NativeBindings.BRATETORBandStripVertex_m_PositionB_set(swigCPtr, SWIGTYPE_p_SELLAVEXVector3.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        SWIGTYPE_p_SELLAVEXVector3 ret = new SWIGTYPE_p_SELLAVEXVector3(NativeBindings.BRATETORBandStripVertex_m_PositionB_get(swigCPtr), true);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();return ret;
      }
    }

    public SELLAVEXVector4 m_ColorIndicesOffsetB {
      set {
        NativeBindings.BRATETORBandStripVertex_m_ColorIndicesOffsetB_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORBandStripVertex_m_ColorIndicesOffsetB_get(swigCPtr);
        SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();return ret;
      }
    }

    public SELLAVEXVector4 m_LerpCoords {
      set {
        NativeBindings.BRATETORBandStripVertex_m_LerpCoords_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORBandStripVertex_m_LerpCoords_get(swigCPtr);
        SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();return ret;
      }
    }

    public SELLAVEXVector4 m_PrimitiveCoords {
      set {
        NativeBindings.BRATETORBandStripVertex_m_PrimitiveCoords_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        IntPtr cPtr = NativeBindings.BRATETORBandStripVertex_m_PrimitiveCoords_get(swigCPtr);
        SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();return ret;
      }
    }

    /// <summary>
    /// Allocates a new native vertex and takes ownership of it. If allocation recorded an
    /// exception, it is thrown after the wrapper exists, and the finalizer later cleans up whatever
    /// handle was stored.
    /// </summary>
    public BRATETORBandStripVertex() : this(NativeBindings.new_BRATETORBandStripVertex(), true) {
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    }

  }
}
