/*
 * Exposes the fields of a native argument record for column vertex processing as managed
 * properties that read and write native memory directly. The record carries separate default fill
 * and stroke colors, start offset and count values, X and Y coordinate calculators, orientation
 * and zero-point flags, a zero-line position and a column width in single precision, and a shader
 * flag. Each accessor checks the shared native exception state after its call and rethrows what it
 * finds. The parameterless constructor allocates and owns the record, and Dispose or the finalizer
 * releases it once.
 */
namespace SciChart.Charting2D.Interop {
using System;
using System.Runtime.InteropServices;

public class BRATETORXyColumnVertexProcessorArgs : IDisposable {
  /// <summary>
  /// Becomes a zero handle after Dispose, and accessors called after that pass the zero handle to
  /// native code.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set only for records this wrapper allocated. It is cleared before the native free, so the free
  /// cannot run twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORXyColumnVertexProcessorArgs(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(BRATETORXyColumnVertexProcessorArgs obj) {
    // Lets native calls accept a null wrapper as a zero handle instead of failing on member
    // access.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORXyColumnVertexProcessorArgs() {
    // Runs only if Dispose was never called, because Dispose suppresses finalization. The
    // disposing flag is not read, so both paths release the same native memory.
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // A handle that is already zero means the record was released or never set, so nothing is
      // freed again.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.Free_BRATETORXyColumnVertexProcessorArgs(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Colors are stored as raw 32-bit unsigned values and passed through unchanged. No channel order
  /// is interpreted on this side.
  /// </summary>
  public uint m_uiDefaultFillColor {
    set {
      NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_uiDefaultFillColor_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_uiDefaultFillColor_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Kept separate from the fill color, so the two can differ per record; both use the same raw
  /// 32-bit form.
  /// </summary>
  public uint m_uiDefaultStrokeColor {
    set {
      NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_uiDefaultStrokeColor_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_uiDefaultStrokeColor_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Start offset and count are plain signed integers, and nothing here checks them against array
  /// lengths or rejects negatives, so they reach the native side exactly as given.
  /// </summary>
  public int m_iStartOffset {
    set {
      NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_iStartOffset_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_iStartOffset_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iCount {
    set {
      NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_iCount_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_iCount_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public CoordinateCalculator m_pXCalc {
    set {
      // Stores just the calculator's native pointer and keeps no managed reference, so the
      // calculator object must outlive its use through this record. Null stores a zero pointer.
      NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_pXCalc_set(swigCPtr, CoordinateCalculator.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_pXCalc_get(swigCPtr);
      // A fresh non-owning wrapper is built on every read, so disposing it leaves the stored
      // calculator intact. A zero pointer reads as null.
      CoordinateCalculator ret = (cPtr == IntPtr.Zero) ? null : new CoordinateCalculator(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public CoordinateCalculator m_pYCalc {
    set {
      // Same storage rule as m_pXCalc, applied to the Y calculator.
      NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_pYCalc_set(swigCPtr, CoordinateCalculator.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_pYCalc_get(swigCPtr);
      CoordinateCalculator ret = (cPtr == IntPtr.Zero) ? null : new CoordinateCalculator(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bIsVerticalChart {
    set {
      NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_bIsVerticalChart_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_bIsVerticalChart_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// A plain flag passed to native code; this wrapper applies no logic of its own to zero values.
  /// </summary>
  public bool m_bDrawZeroPoints {
    set {
      NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_bDrawZeroPoints_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_bDrawZeroPoints_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Single-precision field, so a double assigned here is narrowed: for example, 0.1 becomes the
  /// nearest float, about 0.100000001.
  /// </summary>
  public float m_fZeroLineY {
    set {
      NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_fZeroLineY_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_fZeroLineY_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Also single precision, so widths computed as doubles are narrowed the same way when stored.
  /// </summary>
  public float m_fColumnWidth {
    set {
      NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_fColumnWidth_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_fColumnWidth_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Stored as a flag only; the choice it controls is made on the native side.
  /// </summary>
  public bool m_bForceShaderMethod {
    set {
      NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_bForceShaderMethod_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORXyColumnVertexProcessorArgs_m_bForceShaderMethod_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native record owned by this wrapper. A failure during native allocation is
  /// raised here from the pending exception state.
  /// </summary>
  public BRATETORXyColumnVertexProcessorArgs() : this(NativeBindings.new_BRATETORXyColumnVertexProcessorArgs(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
