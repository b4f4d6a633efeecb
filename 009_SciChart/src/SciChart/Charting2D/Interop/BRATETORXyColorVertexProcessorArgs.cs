/*
 * Exposes a native argument structure to managed code. The object holds a raw pointer in a
 * HandleRef plus an ownership flag. Every property get or set forwards to a matching
 * NativeBindings accessor, then rethrows any exception the native layer left pending. The public
 * constructor allocates a native instance and owns it, while the internal constructor wraps an
 * existing pointer with ownership chosen by the caller. Dispose or the finalizer frees the native
 * memory once, and only when owned, then zeroes the handle; pointer-valued properties hand out
 * non-owning wrappers that never free what they point to.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORXyColorVertexProcessorArgs : IDisposable {
  /// <summary>
  /// Native address of the structure. The HandleRef names this object as its wrapper, so the
  /// managed object can't be collected while a native call that received the handle is still
  /// running. It is replaced by a zero handle once released.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native instance; it is cleared before the delete,
  /// so the delete happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer without allocating. Pass cMemoryOwn true only when this
  /// object should free that memory; otherwise the native memory outlives the wrapper.
  /// </summary>
  internal BRATETORXyColorVertexProcessorArgs(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other interop code pass an instance to native calls; a null argument becomes a zero
  /// handle, so native code receives a null pointer instead of a NullReferenceException being
  /// thrown here.
  /// </summary>
  internal static HandleRef GetNativeHandle(BRATETORXyColorVertexProcessorArgs obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, since Dispose suppresses finalization; it reports
  /// through the debug helper, then takes the same release path.
  /// </summary>
  ~BRATETORXyColorVertexProcessorArgs() {
   SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
   Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Skips the finalizer, whose release would do nothing anyway because the handle is already
    // zero.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock serializes Dispose calls, so two threads can't both see a non-zero handle and
    // delete twice; a later call finds the zero handle and returns without work.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Non-owning wrappers, such as those the pointer getters return, skip the delete but still
        // drop their handle.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORXyColorVertexProcessorArgs(swigCPtr);
        }
        // From here on the object refers to no native memory, and its properties pass this zero
        // handle to the native accessors.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Every accessor follows one pattern: call the native getter or setter, then check
  /// NativeBindings.ExceptionState and throw the pending exception, so a native failure surfaces at
  /// the managed call site. Nothing is cached; every read goes to native memory.
  /// </summary>
  public uint m_uiColorDefault {
    set {
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_uiColorDefault_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_uiColorDefault_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iStartOffset {
    set {
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_iStartOffset_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_iStartOffset_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iBeginRepeats {
    set {
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_iBeginRepeats_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_iBeginRepeats_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iNum {
    set {
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_iNum_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_iNum_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iNumToDigitize {
    set {
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_iNumToDigitize_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_iNumToDigitize_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// The setter stores only the native pointer taken from the wrapper. This object keeps no
  /// reference to the managed CoordinateCalculator, so the caller must keep it alive as long as the
  /// native structure uses it.
  /// </summary>
  public CoordinateCalculator m_pXCalc {
    set {
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_pXCalc_set(swigCPtr, CoordinateCalculator.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_pXCalc_get(swigCPtr);
      // Each read builds a fresh non-owning wrapper, so two reads give distinct objects for the
      // same native calculator, and disposing one never frees the calculator. A zero pointer comes
      // back as null.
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
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_pYCalc_set(swigCPtr, CoordinateCalculator.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_pYCalc_get(swigCPtr);
      CoordinateCalculator ret = (cPtr == IntPtr.Zero) ? null : new CoordinateCalculator(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bForceShaderMethod {
    set {
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_bForceShaderMethod_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_bForceShaderMethod_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bForceViewportClamp {
    set {
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_bForceViewportClamp_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_bForceViewportClamp_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bForceBoundaryValuesClamp {
    set {
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_bForceBoundaryValuesClamp_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_bForceBoundaryValuesClamp_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bVerticalChart {
    set {
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_bVerticalChart_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_bVerticalChart_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bCalculateOffsets {
    set {
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_bCalculateOffsets_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_bCalculateOffsets_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bCloseNaNGaps {
    set {
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_bCloseNaNGaps_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_bCloseNaNGaps_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public float m_fLastNormalXValue {
    set {
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_fLastNormalXValue_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_fLastNormalXValue_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public float m_fLastNormalYValue {
    set {
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_fLastNormalYValue_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_fLastNormalYValue_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bDigitize {
    set {
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_bDigitize_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_bDigitize_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern as the calculator pointers: the setter passes the raw pointer from the wrapper,
  /// and the getter returns a new non-owning wrapper, or null for a zero pointer.
  /// </summary>
  public SWIGTYPE_p_unsigned_int m_puiPalettetedColors {
    set {
      NativeBindings.BRATETORXyColorVertexProcessorArgs_m_puiPalettetedColors_set(swigCPtr, SWIGTYPE_p_unsigned_int.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORXyColorVertexProcessorArgs_m_puiPalettetedColors_get(swigCPtr);
      SWIGTYPE_p_unsigned_int ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_int(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a fresh native instance and takes ownership, so Dispose or the finalizer frees it;
  /// the check then surfaces any exception the native allocation left pending.
  /// </summary>
  public BRATETORXyColorVertexProcessorArgs() : this(NativeBindings.new_BRATETORXyColorVertexProcessorArgs(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
