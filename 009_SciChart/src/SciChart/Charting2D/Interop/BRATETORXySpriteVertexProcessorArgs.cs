/*
 * Wraps a native argument block for the uniform sprite vertex routine and exposes each native
 * field as a property that reads or writes it through a native getter or setter. A caller creates
 * the block with the public constructor, fills in the color, orientation, offset, count, the two
 * calculators and the shader flag, then passes the block by handle to
 * ProcessAsUniformXyColorVertex. Every property access checks for a native failure and rethrows
 * it. The block owns its native memory and frees it on Dispose or finalization, but the
 * calculators it returns are non-owning views.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

public class BRATETORXySpriteVertexProcessorArgs : global::System.IDisposable {
  /// <summary>
  /// Pointer to the native argument block; it is reset to zero after release so further Dispose
  /// calls do nothing.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set by the public constructor; deletion happens only while this is true, and it is cleared
  /// first.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORXySpriteVertexProcessorArgs(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetNativeHandle(BRATETORXySpriteVertexProcessorArgs obj) {
    // A null object gives a zero handle, which the native routine receives as a null argument
    // pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORXySpriteVertexProcessorArgs() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Shared by explicit disposal and the finalizer; the lock stops both of them from deleting the
    // same native block.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
		  if (swigCMemOwn) {
			swigCMemOwn = false;
        NativeMethods.delete_BRATETORXySpriteVertexProcessorArgs(swigCPtr);
			
		  }
        swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		
      }
    }
  }

  /// <summary>
  /// Each value is stored in the native block, not in this object: a setter writes through at once
  /// and a getter reads the current native value.
  /// </summary>
  public uint m_uiColorDefault { 
    set {
      NativeMethods.BRATETORXySpriteVertexProcessorArgs_m_uiColorDefault_set(swigCPtr, value);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeMethods.BRATETORXySpriteVertexProcessorArgs_m_uiColorDefault_get(swigCPtr);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bVerticalChart { 
    set {
      NativeMethods.BRATETORXySpriteVertexProcessorArgs_m_bVerticalChart_set(swigCPtr, value);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeMethods.BRATETORXySpriteVertexProcessorArgs_m_bVerticalChart_get(swigCPtr);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iStartOffset { 
    set {
      NativeMethods.BRATETORXySpriteVertexProcessorArgs_m_iStartOffset_set(swigCPtr, value);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeMethods.BRATETORXySpriteVertexProcessorArgs_m_iStartOffset_get(swigCPtr);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iNum { 
    set {
      NativeMethods.BRATETORXySpriteVertexProcessorArgs_m_iNum_set(swigCPtr, value);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeMethods.BRATETORXySpriteVertexProcessorArgs_m_iNum_get(swigCPtr);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public CoordinateCalculator m_pXCalc { 
    set {
      // Only the calculator's native pointer is stored in the block, not the managed wrapper.
      NativeMethods.BRATETORXySpriteVertexProcessorArgs_m_pXCalc_set(swigCPtr, CoordinateCalculator.GetCPtr(value));
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeMethods.BRATETORXySpriteVertexProcessorArgs_m_pXCalc_get(swigCPtr);
      global::System.IntPtr tempPtr = cPtr;
      // A zero pointer yields null; otherwise every read builds a new non-owning wrapper, so
      // disposing it leaves the native calculator alive and it is never the same reference that
      // was set.
      CoordinateCalculator ret = (tempPtr == IntPtr.Zero) ? null : new CoordinateCalculator(tempPtr, false);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public CoordinateCalculator m_pYCalc { 
    set {
      NativeMethods.BRATETORXySpriteVertexProcessorArgs_m_pYCalc_set(swigCPtr, CoordinateCalculator.GetCPtr(value));
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeMethods.BRATETORXySpriteVertexProcessorArgs_m_pYCalc_get(swigCPtr);
      global::System.IntPtr tempPtr = cPtr;
      // Same as the X calculator: either a fresh non-owning wrapper or null.
      CoordinateCalculator ret = (tempPtr == IntPtr.Zero) ? null : new CoordinateCalculator(tempPtr, false);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bForceShaderMethod { 
    set {
      NativeMethods.BRATETORXySpriteVertexProcessorArgs_m_bForceShaderMethod_set(swigCPtr, value);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeMethods.BRATETORXySpriteVertexProcessorArgs_m_bForceShaderMethod_get(swigCPtr);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native block and takes ownership of it; a native failure during allocation is
  /// rethrown here.
  /// </summary>
  public BRATETORXySpriteVertexProcessorArgs() : this(NativeMethods.new_BRATETORXySpriteVertexProcessorArgs(), true) {
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

}

}
