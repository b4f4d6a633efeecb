/*
 * Wraps a native column-drawing parameter block behind a managed handle. Every property reads or
 * writes one native field through NativeBindings, then rethrows any exception the native side left
 * pending. The Set* methods pass pen, brush and colour-vector handles to native setters. The
 * public constructor allocates an owned native object. Dispose, or the finalizer as a fallback,
 * releases it once.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A caller fills one instance and passes it to BRATETORColumnSeriesDrawingProvider.DrawPointsVec,
/// which reads it by handle. Dispose it when done, or the native object lives until the finalizer
/// runs.
/// </summary>
public class BRATETORColumnDrawingParams : IDisposable {
  /// <summary>
  /// This is the native pointer. It becomes IntPtr.Zero after disposal, and every member passes it
  /// straight to native code.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// This is true when this wrapper must delete the native object. Wrappers made by the property
  /// getters set it to false, so disposing them never frees memory they only borrow.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// This constructor only wraps an existing pointer. cMemoryOwn decides whether Dispose later
  /// deletes it.
  /// </summary>
  internal BRATETORColumnDrawingParams(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer rather than a
  /// managed NullReferenceException.
  /// </summary>
  internal static HandleRef GetHandleRef(BRATETORColumnDrawingParams obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer runs only if Dispose() was never called. It passes false, but Dispose(bool)
  /// ignores that flag and frees the owned native object anyway.
  /// </summary>
  ~BRATETORColumnDrawingParams() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Dispose has already freed the native object, so finalization is suppressed and the finalizer
    // never runs Dispose a second time.
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock and the zero-handle check make repeated or concurrent disposal a no-op after the
  /// first call. An object that does not own its pointer is only detached, never deleted.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the native delete. If delete throws, a later Dispose still
          // skips the delete and does not free the memory twice.
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORColumnDrawingParams(swigCPtr);
        }
        // Resetting to a zero handle marks the wrapper as disposed for the zero checks in the Set*
        // methods.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Each accessor makes one native call and then checks NativeBindings.ExceptionState. An error
  /// raised natively surfaces here as a managed exception, after the call has already run.
  /// </summary>
  public int count {
    set {
      NativeBindings.BRATETORColumnDrawingParams_count_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETORColumnDrawingParams_count_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool verticalChart {
    set {
      NativeBindings.BRATETORColumnDrawingParams_verticalChart_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORColumnDrawingParams_verticalChart_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool forceShaderMethod {
    set {
      NativeBindings.BRATETORColumnDrawingParams_forceShaderMethod_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORColumnDrawingParams_forceShaderMethod_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public double zeroLineY {
    set {
      NativeBindings.BRATETORColumnDrawingParams_zeroLineY_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      double ret = NativeBindings.BRATETORColumnDrawingParams_zeroLineY_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public float columnWidth {
    set {
      NativeBindings.BRATETORColumnDrawingParams_columnWidth_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeBindings.BRATETORColumnDrawingParams_columnWidth_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public double viewportWidth {
    set {
      NativeBindings.BRATETORColumnDrawingParams_viewportWidth_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      double ret = NativeBindings.BRATETORColumnDrawingParams_viewportWidth_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public double viewportHeight {
    set {
      NativeBindings.BRATETORColumnDrawingParams_viewportHeight_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      double ret = NativeBindings.BRATETORColumnDrawingParams_viewportHeight_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public float topRadius {
    set {
      NativeBindings.BRATETORColumnDrawingParams_topRadius_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeBindings.BRATETORColumnDrawingParams_topRadius_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public float bottomRadius {
    set {
      NativeBindings.BRATETORColumnDrawingParams_bottomRadius_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeBindings.BRATETORColumnDrawingParams_bottomRadius_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// The setter passes only the pen's native pointer. The native side keeps no reference to the
  /// managed wrapper.
  /// </summary>
  public BRATETORPen linesPen {
    set {
      NativeBindings.BRATETORColumnDrawingParams_linesPen_set(swigCPtr, BRATETORPen.getCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORColumnDrawingParams_linesPen_get(swigCPtr);
      // Each get builds a fresh non-owning wrapper around the same native pen. Two reads return
      // different objects, and disposing either one leaves the pen alive. A zero pointer yields
      // null.
      BRATETORPen ret = (cPtr == IntPtr.Zero) ? null : new BRATETORPen(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public BRATETORBrush fillBrush {
    set {
      NativeBindings.BRATETORColumnDrawingParams_fillBrush_set(swigCPtr, BRATETORBrush.getCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORColumnDrawingParams_fillBrush_get(swigCPtr);
      BRATETORBrush ret = (cPtr == IntPtr.Zero) ? null : new BRATETORBrush(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Like linesPen and fillBrush, this exposes the native colour vector through a non-owning
  /// Vectorui wrapper created on every read.
  /// </summary>
  public Vectorui m_uaPalettedColors {
    set {
      NativeBindings.BRATETORColumnDrawingParams_m_uaPalettedColors_set(swigCPtr, Vectorui.getCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORColumnDrawingParams_m_uaPalettedColors_get(swigCPtr);
      Vectorui ret = (cPtr == IntPtr.Zero) ? null : new Vectorui(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public void SetLinesPen(BRATETORPen _pPen) {
    // Unlike the property accessors, these methods check for a zero handle before calling native
    // code. They throw ObjectDisposedException when the ownership flag is still set, and
    // NullReferenceException otherwise.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37676));
      throw new global::System.NullReferenceException();
    }
    NativeBindings.BRATETORColumnDrawingParams_SetLinesPen(swigCPtr, BRATETORPen.getCPtr(_pPen));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void SetFillBrush(BRATETORBrush _pBrush) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37673));
      throw new global::System.NullReferenceException();
    }
    NativeBindings.BRATETORColumnDrawingParams_SetFillBrush(swigCPtr, BRATETORBrush.getCPtr(_pBrush));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void SetPalettedColors(Vectorui _uaPalettedColors) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37650));
      throw new global::System.NullReferenceException();
    }
    NativeBindings.BRATETORColumnDrawingParams_SetPalettedColors(swigCPtr, Vectorui.getCPtr(_uaPalettedColors));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Allocates a new native object and takes ownership with true. A pending native error is
  /// rethrown after the wrapper exists, so a failed construction still leaves a wrapper the
  /// finalizer will process.
  /// </summary>
  public BRATETORColumnDrawingParams() : this(NativeBindings.new_BRATETORColumnDrawingParams(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
