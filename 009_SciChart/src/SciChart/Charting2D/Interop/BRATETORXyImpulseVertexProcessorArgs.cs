/*
 * Wraps a second native argument structure with the same scheme: a HandleRef plus an ownership
 * flag, forwarding accessors that rethrow pending native exceptions, and a release on Dispose or
 * finalization that happens at most once. The public constructor allocates and owns a native
 * instance, and the pointer properties return non-owning CoordinateCalculator wrappers.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORXyImpulseVertexProcessorArgs : IDisposable {
  /// <summary>
  /// Native address kept in a HandleRef so this object stays reachable during native calls; it is
  /// replaced by a zero handle on release.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag. Only an owning wrapper deletes the native instance, and the flag is cleared
  /// first so the delete happens once.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORXyImpulseVertexProcessorArgs(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetNativeHandle(BRATETORXyImpulseVertexProcessorArgs obj) {
    // Null maps to a zero handle rather than throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Reached only when Dispose was not called; it logs through the debug helper, then releases.
  /// </summary>
  ~BRATETORXyImpulseVertexProcessorArgs() {
   SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
   Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock and the zero-handle check together make repeated or concurrent Dispose calls
    // release at most once; a non-owning wrapper only drops its handle.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORXyImpulseVertexProcessorArgs(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public uint m_uiColorDefault {
    set {
      NativeBindings.BRATETORXyImpulseVertexProcessorArgs_m_uiColorDefault_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.BRATETORXyImpulseVertexProcessorArgs_m_uiColorDefault_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iStartOffset {
    set {
      NativeBindings.BRATETORXyImpulseVertexProcessorArgs_m_iStartOffset_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETORXyImpulseVertexProcessorArgs_m_iStartOffset_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// A double, unlike the float fields of the color args. It is read and written straight through
  /// to native memory, then checked for a pending native exception like every accessor here.
  /// </summary>
  public double m_dZeroLineY {
    set {
      NativeBindings.BRATETORXyImpulseVertexProcessorArgs_m_dZeroLineY_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      double ret = NativeBindings.BRATETORXyImpulseVertexProcessorArgs_m_dZeroLineY_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iNum {
    set {
      NativeBindings.BRATETORXyImpulseVertexProcessorArgs_m_iNum_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETORXyImpulseVertexProcessorArgs_m_iNum_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public CoordinateCalculator m_pXCalc {
    set {
      // Only the native pointer is stored. This wrapper holds no managed reference to the
      // calculator, so keeping it alive is up to the caller.
      NativeBindings.BRATETORXyImpulseVertexProcessorArgs_m_pXCalc_set(swigCPtr, CoordinateCalculator.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORXyImpulseVertexProcessorArgs_m_pXCalc_get(swigCPtr);
      // A new non-owning wrapper per read, or null for a zero pointer; disposing it never frees
      // the calculator.
      CoordinateCalculator ret = (cPtr == IntPtr.Zero) ? null : new CoordinateCalculator(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Same storage and lifetime rules as m_pXCalc.
  /// </summary>
  public CoordinateCalculator m_pYCalc {
    set {
      NativeBindings.BRATETORXyImpulseVertexProcessorArgs_m_pYCalc_set(swigCPtr, CoordinateCalculator.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORXyImpulseVertexProcessorArgs_m_pYCalc_get(swigCPtr);
      CoordinateCalculator ret = (cPtr == IntPtr.Zero) ? null : new CoordinateCalculator(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bVerticalChart {
    set {
      NativeBindings.BRATETORXyImpulseVertexProcessorArgs_m_bVerticalChart_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORXyImpulseVertexProcessorArgs_m_bVerticalChart_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bForceShaderMethod {
    set {
      NativeBindings.BRATETORXyImpulseVertexProcessorArgs_m_bForceShaderMethod_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORXyImpulseVertexProcessorArgs_m_bForceShaderMethod_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates and owns a native instance, then throws any exception the allocation left pending.
  /// </summary>
  public BRATETORXyImpulseVertexProcessorArgs() : this(NativeBindings.new_BRATETORXyImpulseVertexProcessorArgs(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
