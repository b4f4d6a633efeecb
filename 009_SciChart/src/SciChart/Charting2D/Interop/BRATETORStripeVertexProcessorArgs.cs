/*
 * Wraps a native argument block for the stripe processor. Each property reads or writes one native
 * field through the handle, then throws any exception the native side left pending. Disposal
 * follows the processor wrapper: only an owning wrapper deletes the native object, and at most
 * once. An instance is filled in and then passed by handle to ProcessStripeVertex.
 */
namespace SciChart.Charting2D.Interop {

using global::System;
using global::System.Runtime.InteropServices;

public class BRATETORStripeVertexProcessorArgs : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Owning instances come from the public constructor. A false flag makes this wrapper a view that
  /// never deletes the native object.
  /// </summary>
  internal BRATETORStripeVertexProcessorArgs(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// ProcessStripeVertex uses this, so a null args reaches native code as a zero handle.
  /// </summary>
  internal static HandleRef GetNativeHandle(BRATETORStripeVertexProcessorArgs obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORStripeVertexProcessorArgs() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {    
    // Locking on the instance serializes an explicit Dispose against other Dispose calls. After
    // the handle is zeroed, later calls do nothing.
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.DeleteArgs(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Each getter returns its value only after the pending-exception check passes, so a native error
  /// surfaces on this property access.
  /// </summary>
  public uint m_uiDefaultFillColor { 
    get {
      uint ret = NativeBindings.m_uiDefaultFillColor_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.m_uiDefaultFillColor_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  public uint m_uiDefaultStrokeColor { 
    get {
      uint ret = NativeBindings.m_uiDefaultStrokeColor_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.m_uiDefaultStrokeColor_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// Offset and count are passed through unchanged; this side checks neither against the array
  /// lengths.
  /// </summary>
  public int m_iStartOffset { 
    get {
      int ret = NativeBindings.m_iStartOffset_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.m_iStartOffset_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  public int m_iCount { 
    get {
      int ret = NativeBindings.m_iCount_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.m_iCount_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// A zero pointer reads as null. Otherwise each get builds a new non-owning wrapper, so disposing
  /// it never deletes the calculator, and two reads are not the same object.
  /// </summary>
  public CoordinateCalculator m_pXCalc { 
    get {
      IntPtr cPtr = NativeBindings.m_pXCalc_get(swigCPtr);
      CoordinateCalculator ret = (cPtr == IntPtr.Zero) ? null : new CoordinateCalculator(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      // Only what GetCPtr returns is handed to the native setter. This wrapper keeps no reference
      // to the managed calculator, so the caller has to keep that object alive while these args
      // are in use.
      NativeBindings.m_pXCalc_set(swigCPtr, CoordinateCalculator.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// Reads and writes follow the X calculator: a non-owning wrapper on get, and only the pointer on
  /// set.
  /// </summary>
  public CoordinateCalculator m_pYCalc { 
    get {
      IntPtr cPtr = NativeBindings.m_pYCalc_get(swigCPtr);
      CoordinateCalculator ret = (cPtr == IntPtr.Zero) ? null : new CoordinateCalculator(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.m_pYCalc_set(swigCPtr, CoordinateCalculator.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// Stored as float, so a double assigned by a caller is narrowed before it reaches the native
  /// field.
  /// </summary>
  public float m_fYLine { 
    get {
      float ret = NativeBindings.m_fYLine_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.m_fYLine_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  public float m_fY1Line { 
    get {
      float ret = NativeBindings.m_fY1Line_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.m_fY1Line_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// Booleans go to native code through the default bool marshalling of these bindings.
  /// </summary>
  public bool m_bIsVerticalChart { 
    get {
      bool ret = NativeBindings.m_bIsVerticalChart_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.m_bIsVerticalChart_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  public bool m_bForceShaderMethod { 
    get {
      bool ret = NativeBindings.m_bForceShaderMethod_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.m_bForceShaderMethod_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// Creates the native argument block and takes ownership of it. A native failure during creation
  /// is thrown here instead of leaving a half-built wrapper in use.
  /// </summary>
  public BRATETORStripeVertexProcessorArgs() : this(NativeBindings.new_BRATETORStripeVertexProcessorArgs(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
