/*
 * Holds one native argument block for the band and area vertex calls. The public constructor
 * creates the native instance and this wrapper owns it. Each property reads or writes one field of
 * that block. The band processor's static methods pass the block to native code through GetCPtr.
 * After every native call, the wrapper checks NativeBindings.ExceptionState and rethrows any
 * exception the native side left pending. Dispose frees the block once, and the finalizer takes
 * the same path if Dispose was never called.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORBandVertexProcessorArgs : IDisposable {
  /// <summary>
  /// Native address wrapped with this object as its owner. A HandleRef keeps the wrapper from being
  /// collected while a platform-invoke call that receives it is still running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must free the native block. It is false for wrappers built around a
  /// pointer that some other object owns.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORBandVertexProcessorArgs(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so the native side receives a null pointer instead of
  /// the managed call failing.
  /// </summary>
  internal static HandleRef GetCPtr(BRATETORBandVertexProcessorArgs obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer passes false, but Dispose(bool) does the same work either way, so the native
  /// block is still freed if no one called Dispose.
  /// </summary>
  ~BRATETORBandVertexProcessorArgs() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  /// <summary>
  /// SuppressFinalize runs after the native block is freed, so the finalizer does not attempt a
  /// second release.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Ownership is cleared before the delete call, and the handle is zeroed after it. A
        // repeated Dispose, or a finalizer racing an explicit Dispose under the lock, therefore
        // finds a zero handle and does nothing.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORBandVertexProcessorArgs(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Every property has the same shape: one native get or set call, then a pending-exception check
  /// that throws on the managed side before any value is returned.
  /// </summary>
  public int m_iNum {
    set {
      NativeBindings.BRATETORBandVertexProcessorArgs_m_iNum_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETORBandVertexProcessorArgs_m_iNum_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bVerticalChart {
    set {
      NativeBindings.BRATETORBandVertexProcessorArgs_m_bVerticalChart_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORBandVertexProcessorArgs_m_bVerticalChart_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Only the native pointer is stored in the block, so the CoordinateCalculator passed in must
  /// stay alive and undisposed for as long as the block uses it.
  /// </summary>
  public CoordinateCalculator m_pXCalc {
    set {
      NativeBindings.BRATETORBandVertexProcessorArgs_m_pXCalc_set(swigCPtr, CoordinateCalculator.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORBandVertexProcessorArgs_m_pXCalc_get(swigCPtr);
      // A zero pointer reads back as null. Otherwise a new wrapper is built with ownership false,
      // so disposing that wrapper never frees the calculator the block still points to. Two reads
      // give two distinct wrapper objects for the same native calculator.
      CoordinateCalculator ret = (cPtr == IntPtr.Zero) ? null : new CoordinateCalculator(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public CoordinateCalculator m_pYCalc {
    set {
      NativeBindings.BRATETORBandVertexProcessorArgs_m_pYCalc_set(swigCPtr, CoordinateCalculator.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORBandVertexProcessorArgs_m_pYCalc_get(swigCPtr);
      CoordinateCalculator ret = (cPtr == IntPtr.Zero) ? null : new CoordinateCalculator(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bForceShaderMethod {
    set {
      NativeBindings.BRATETORBandVertexProcessorArgs_m_bForceShaderMethod_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORBandVertexProcessorArgs_m_bForceShaderMethod_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bForceBoundaryValuesClamp {
    set {
      NativeBindings.BRATETORBandVertexProcessorArgs_m_bForceBoundaryValuesClamp_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORBandVertexProcessorArgs_m_bForceBoundaryValuesClamp_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bCalculateOffsetsXY {
    set {
      NativeBindings.BRATETORBandVertexProcessorArgs_m_bCalculateOffsetsXY_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORBandVertexProcessorArgs_m_bCalculateOffsetsXY_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bCalculateOffsetsXY1 {
    set {
      NativeBindings.BRATETORBandVertexProcessorArgs_m_bCalculateOffsetsXY1_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORBandVertexProcessorArgs_m_bCalculateOffsetsXY1_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bIsDigital {
    set {
      NativeBindings.BRATETORBandVertexProcessorArgs_m_bIsDigital_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORBandVertexProcessorArgs_m_bIsDigital_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates the native block and takes ownership of it. If native construction left an exception
  /// pending, it is thrown here, and the wrapper is then only reclaimed by its finalizer.
  /// </summary>
  public BRATETORBandVertexProcessorArgs() : this(NativeBindings.new_BRATETORBandVertexProcessorArgs(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
