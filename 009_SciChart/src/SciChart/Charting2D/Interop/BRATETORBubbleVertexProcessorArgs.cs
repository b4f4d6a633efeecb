/*
 * Exposes the fields of a native argument record for bubble vertex processing as managed
 * properties, where each get or set goes straight to native memory rather than to a managed copy.
 * Its fields parallel most parameters of BRATETORBubbleVertexProcessor.ProcessBubbleVertex, but
 * m_dZMultiplier has no counterpart there. Every accessor checks the shared native exception state
 * after its call and rethrows any error the native side recorded. The parameterless constructor
 * allocates and owns the record, and Dispose or the finalizer frees it once.
 */
namespace SciChart.Charting2D.Interop {
using System;
using System.Runtime.InteropServices;

public class BRATETORBubbleVertexProcessorArgs : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper allocated the native record and must free it. Wrappers built
  /// around a borrowed pointer leave it false.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORBubbleVertexProcessorArgs(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(BRATETORBubbleVertexProcessorArgs obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORBubbleVertexProcessorArgs() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    // The disposing flag is never read, so the finalizer path frees exactly what Dispose would.
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Only an owning wrapper frees the record. A non-owning one just drops its handle and
        // leaves the native memory to its owner.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.Free_BRATETORBubbleVertexProcessorArgs(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Every property follows the same pattern: call the native accessor with the handle, then throw
  /// any pending native exception before returning, so a failed read never yields a value.
  /// </summary>
  public uint m_uiColorDefault {
    set {
      NativeBindings.BRATETORBubbleVertexProcessorArgs_m_uiColorDefault_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.BRATETORBubbleVertexProcessorArgs_m_uiColorDefault_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bVerticalChart {
    set {
      NativeBindings.BRATETORBubbleVertexProcessorArgs_m_bVerticalChart_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORBubbleVertexProcessorArgs_m_bVerticalChart_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iStartOffset {
    set {
      NativeBindings.BRATETORBubbleVertexProcessorArgs_m_iStartOffset_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETORBubbleVertexProcessorArgs_m_iStartOffset_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iNum {
    set {
      NativeBindings.BRATETORBubbleVertexProcessorArgs_m_iNum_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETORBubbleVertexProcessorArgs_m_iNum_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public CoordinateCalculator m_pXCalc {
    set {
      // Only the calculator's native pointer is stored, and this object keeps no reference to the
      // managed wrapper. The caller must therefore keep that calculator alive while the record
      // uses it. Passing null stores a zero pointer.
      NativeBindings.BRATETORBubbleVertexProcessorArgs_m_pXCalc_set(swigCPtr, CoordinateCalculator.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORBubbleVertexProcessorArgs_m_pXCalc_get(swigCPtr);
      // Each read builds a fresh non-owning wrapper around the stored pointer, so two reads give
      // different objects and disposing one does not free the calculator. A zero pointer reads as
      // null.
      CoordinateCalculator ret = (cPtr == IntPtr.Zero) ? null : new CoordinateCalculator(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public CoordinateCalculator m_pYCalc {
    set {
      // Same storage rule as m_pXCalc: only the native pointer is kept, and reads return new
      // non-owning wrappers, or null for a zero pointer.
      NativeBindings.BRATETORBubbleVertexProcessorArgs_m_pYCalc_set(swigCPtr, CoordinateCalculator.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORBubbleVertexProcessorArgs_m_pYCalc_get(swigCPtr);
      CoordinateCalculator ret = (cPtr == IntPtr.Zero) ? null : new CoordinateCalculator(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bForceShaderMethod {
    set {
      NativeBindings.BRATETORBubbleVertexProcessorArgs_m_bForceShaderMethod_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORBubbleVertexProcessorArgs_m_bForceShaderMethod_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Double precision, so the value crosses to native code without narrowing, unlike the float
  /// fields of the column arguments.
  /// </summary>
  public double m_dZMultiplier {
    set {
      NativeBindings.BRATETORBubbleVertexProcessorArgs_m_dZMultiplier_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      double ret = NativeBindings.BRATETORBubbleVertexProcessorArgs_m_dZMultiplier_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native record owned by this wrapper. An error during native allocation
  /// surfaces here as the pending exception.
  /// </summary>
  public BRATETORBubbleVertexProcessorArgs() : this(NativeBindings.new_BRATETORBubbleVertexProcessorArgs(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
