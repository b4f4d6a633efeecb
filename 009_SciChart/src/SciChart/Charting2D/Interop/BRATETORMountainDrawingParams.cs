/*
 * Wraps a native mountain-series drawing parameter block so managed code can read and write its
 * fields. Each property and method forwards to a NativeBindings call with the held native handle,
 * then rethrows any exception the native side left pending. The wrapper either owns its native
 * object, which it deletes on Dispose or finalization, or only views one owned elsewhere; the
 * object-valued getters for pen, brush and palette return non-owning views. A filled instance is
 * handed to the drawing provider's DrawPointsVec.
 */
namespace SciChart.Charting2D.Interop {
using System;
using System.Runtime.InteropServices;

public class BRATETORMountainDrawingParams : IDisposable {
  /// <summary>
  /// Native pointer paired with this wrapper; HandleRef keeps the wrapper reachable for the length
  /// of a native call. It is reset to a zero handle once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. The public constructor sets it; internal
  /// construction takes it from the caller.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORMountainDrawingParams(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass this object to native calls; a null argument becomes a zero handle
  /// instead of a managed exception.
  /// </summary>
  internal static HandleRef GetHandle(BRATETORMountainDrawingParams obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization; it hands this
  /// instance to a debug hook, then releases the native object.
  /// </summary>
  ~BRATETORMountainDrawingParams() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<BRATETORMountainDrawingParams>(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Locked on the instance so overlapping calls are serialized. Ownership is cleared before the
  /// delete and the handle zeroed after, so a second call does nothing; a non-owning wrapper only
  /// forgets its pointer.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORMountainDrawingParams(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Each property passes the handle straight to a native getter or setter, then checks the pending
  /// native exception, so a native error becomes a managed throw once the call returns.
  /// </summary>
  public int count {
    set {
      NativeBindings.BRATETORMountainDrawingParams_count_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETORMountainDrawingParams_count_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool verticalChart {
    set {
      NativeBindings.BRATETORMountainDrawingParams_verticalChart_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORMountainDrawingParams_verticalChart_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool forceShaderMethod {
    set {
      NativeBindings.BRATETORMountainDrawingParams_forceShaderMethod_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORMountainDrawingParams_forceShaderMethod_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool isDigitalLine {
    set {
      NativeBindings.BRATETORMountainDrawingParams_isDigitalLine_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORMountainDrawingParams_isDigitalLine_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool isSmoothColors {
    set {
      NativeBindings.BRATETORMountainDrawingParams_isSmoothColors_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORMountainDrawingParams_isSmoothColors_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public double zeroLineY {
    set {
      NativeBindings.BRATETORMountainDrawingParams_zeroLineY_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      double ret = NativeBindings.BRATETORMountainDrawingParams_zeroLineY_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// The getter wraps the returned pointer with ownership true, so each read yields a new wrapper
  /// that deletes its own native value when disposed.
  /// </summary>
  public SWIGTYPE_p_BRATETORLineGapMode lineGaps {
    set {
      NativeBindings.BRATETORMountainDrawingParams_lineGaps_set(swigCPtr, SWIGTYPE_p_BRATETORLineGapMode.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      SWIGTYPE_p_BRATETORLineGapMode ret = new SWIGTYPE_p_BRATETORLineGapMode(NativeBindings.BRATETORMountainDrawingParams_lineGaps_get(swigCPtr), true);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// A zero native pointer reads back as null. A non-null read is a non-owning view, so disposing
  /// it leaves the pen alive in this block; each read builds a new wrapper, so two reads are never
  /// the same reference.
  /// </summary>
  public BRATETORPen linesPen {
    set {
      NativeBindings.BRATETORMountainDrawingParams_linesPen_set(swigCPtr, BRATETORPen.getCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORMountainDrawingParams_linesPen_get(swigCPtr);
      BRATETORPen ret = (cPtr == IntPtr.Zero) ? null : new BRATETORPen(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Same null and ownership rules as linesPen.
  /// </summary>
  public BRATETORBrush fillBrush {
    set {
      NativeBindings.BRATETORMountainDrawingParams_fillBrush_set(swigCPtr, BRATETORBrush.getCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORMountainDrawingParams_fillBrush_get(swigCPtr);
      BRATETORBrush ret = (cPtr == IntPtr.Zero) ? null : new BRATETORBrush(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Same null and ownership rules as linesPen.
  /// </summary>
  public BRATETORPalette m_pPalette {
    set {
      NativeBindings.BRATETORMountainDrawingParams_m_pPalette_set(swigCPtr, BRATETORPalette.GetHandleRef(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORMountainDrawingParams_m_pPalette_get(swigCPtr);
      BRATETORPalette ret = (cPtr == IntPtr.Zero) ? null : new BRATETORPalette(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Unlike the properties, the Set methods check the handle first: a zero handle throws
  /// ObjectDisposedException while the ownership flag is still set, otherwise
  /// NullReferenceException, which is what a disposed owning wrapper raises because Dispose clears
  /// that flag.
  /// </summary>
  public void SetLinesPen(BRATETORPen _pPen) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(37687));
      throw new System.NullReferenceException();
    }
    NativeBindings.BRATETORMountainDrawingParams_SetLinesPen(swigCPtr, BRATETORPen.getCPtr(_pPen));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Same handle check as SetLinesPen before forwarding the brush.
  /// </summary>
  public void SetFillBrush(BRATETORBrush _pBrush) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(37680));
      throw new System.NullReferenceException();
    }
    NativeBindings.BRATETORMountainDrawingParams_SetFillBrush(swigCPtr, BRATETORBrush.getCPtr(_pBrush));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void SetPalette(BRATETORPalette _pPalette) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(37693));
      throw new System.NullReferenceException();
    }
    NativeBindings.BRATETORMountainDrawingParams_SetPalette(swigCPtr, BRATETORPalette.GetHandleRef(_pPalette));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Allocates a new native object and owns it; the pending-exception check runs after the chained
  /// constructor has stored the handle, so a failed allocation surfaces as the native exception.
  /// </summary>
  public BRATETORMountainDrawingParams() : this(NativeBindings.new_BRATETORMountainDrawingParams(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }
}
}
