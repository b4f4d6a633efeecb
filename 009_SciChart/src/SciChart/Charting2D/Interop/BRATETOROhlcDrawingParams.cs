/*
 * Holds the settings for one OHLC or candlestick draw in a native object: a count, orientation and
 * shader flags, candle width, up and down pens and brushes, and a vector of paletted colors. Each
 * property reads or writes the native field directly, then throws any exception the native side
 * left pending. An instance made with the public constructor owns its native memory and frees it
 * on Dispose or finalization. A wrapper built from an existing pointer with cMemoryOwn false only
 * drops its handle. Drawing providers take an instance through GetNativeHandle.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

namespace SciChart.Charting2D.Interop {

public class BRATETOROhlcDrawingParams : IDisposable { 
  private HandleRef swigCPtr;
  /// <summary>
  /// This is true while this wrapper must delete the native object. It is cleared on the first
  /// release, so the delete runs at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// The constructor stores the pointer and does not copy the native object. The HandleRef ties the
  /// pointer to this wrapper, so the wrapper stays reachable during each native call made with it.
  /// </summary>
  internal BRATETOROhlcDrawingParams(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null argument gives a zero-pointer handle, so callers can pass no params and the native side
  /// receives a null pointer.
  /// </summary>
  internal static HandleRef GetNativeHandle(BRATETOROhlcDrawingParams obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer runs only when Dispose was never called, because Dispose suppresses
  /// finalization. It releases owned native memory through the same path, with disposing false.
  /// </summary>
  ~BRATETOROhlcDrawingParams() {
    FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock keeps two concurrent Dispose calls from both reaching the delete. Afterwards the
  /// handle is zero, whatever the ownership was.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETOROhlcDrawingParams(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Each accessor makes exactly one native call on this object's pointer, then rethrows any
  /// pending native exception, so a failed read or write surfaces at once.
  /// </summary>
  public int count {
    set {
      NativeBindings.BRATETOROhlcDrawingParams_count_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETOROhlcDrawingParams_count_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool verticalChart {
    set {
      NativeBindings.BRATETOROhlcDrawingParams_verticalChart_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETOROhlcDrawingParams_verticalChart_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool forceShaderMethod {
    set {
      NativeBindings.BRATETOROhlcDrawingParams_forceShaderMethod_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETOROhlcDrawingParams_forceShaderMethod_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public double candleWidth {
    set {
      NativeBindings.BRATETOROhlcDrawingParams_candleWidth_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      double ret = NativeBindings.BRATETOROhlcDrawingParams_candleWidth_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool drawAsOhlc {
    set {
      NativeBindings.BRATETOROhlcDrawingParams_drawAsOhlc_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETOROhlcDrawingParams_drawAsOhlc_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Each read builds a new wrapper with ownership false. Disposing the returned pen therefore
  /// never frees the pen held by these params, and two reads return different wrapper objects over
  /// the same native pen. A zero pointer comes back as null.
  /// </summary>
  public BRATETORPen strokeUpPen {
    set {
      NativeBindings.BRATETOROhlcDrawingParams_strokeUpPen_set(swigCPtr, BRATETORPen.getCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETOROhlcDrawingParams_strokeUpPen_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (cPtr == IntPtr.Zero) ? null : new BRATETORPen(cPtr, false);
    } 
  }

  public BRATETORPen strokeDownPen {
    set {
      NativeBindings.BRATETOROhlcDrawingParams_strokeDownPen_set(swigCPtr, BRATETORPen.getCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETOROhlcDrawingParams_strokeDownPen_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (cPtr == IntPtr.Zero) ? null : new BRATETORPen(cPtr, false);
    } 
  }

  /// <summary>
  /// Brushes follow the same pattern as the pens: each read returns a new non-owning wrapper, or
  /// null for a zero pointer.
  /// </summary>
  public BRATETORBrush fillUpBrush {
    set {
      NativeBindings.BRATETOROhlcDrawingParams_fillUpBrush_set(swigCPtr, BRATETORBrush.getCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETOROhlcDrawingParams_fillUpBrush_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (cPtr == IntPtr.Zero) ? null : new BRATETORBrush(cPtr, false);
    } 
  }

  public BRATETORBrush fillDownBrush {
    set {
      NativeBindings.BRATETOROhlcDrawingParams_fillDownBrush_set(swigCPtr, BRATETORBrush.getCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETOROhlcDrawingParams_fillDownBrush_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (cPtr == IntPtr.Zero) ? null : new BRATETORBrush(cPtr, false);
    } 
  }

  /// <summary>
  /// The returned vector wrapper does not own the native data, so disposing it leaves these params'
  /// colors in place.
  /// </summary>
  public Vectorui m_uaPalettedColors {
    set {
      NativeBindings.BRATETOROhlcDrawingParams_m_uaPalettedColors_set(swigCPtr, Vectorui.getCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETOROhlcDrawingParams_m_uaPalettedColors_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (cPtr == IntPtr.Zero) ? null : new Vectorui(cPtr, false);
    } 
  }

  /// <summary>
  /// Unlike the properties, this method first checks the handle: a zero handle on an owner raises
  /// ObjectDisposedException, and any other zero handle raises NullReferenceException. Both pens
  /// are then passed in a single native call.
  /// </summary>
  public void SetPens(BRATETORPen _strokeUpPen, BRATETORPen _strokeDownPen) {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37726)); throw new global::System.NullReferenceException(); }
    NativeBindings.BRATETOROhlcDrawingParams_SetPens(swigCPtr, BRATETORPen.getCPtr(_strokeUpPen), BRATETORPen.getCPtr(_strokeDownPen));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// This method runs the same handle check as SetPens, then passes both brushes to the native side
  /// in one call.
  /// </summary>
  public void SetBrushes(BRATETORBrush _fillUpBrush, BRATETORBrush _fillDownBrush) {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37723)); throw new global::System.NullReferenceException(); }
    NativeBindings.BRATETOROhlcDrawingParams_SetBrushes(swigCPtr, BRATETORBrush.getCPtr(_fillUpBrush), BRATETORBrush.getCPtr(_fillDownBrush));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// This method passes the vector's native pointer in one call, after the same handle check as
  /// SetPens.
  /// </summary>
  public void SetPalettedColors(Vectorui _uaPalettedColors) {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37700)); throw new global::System.NullReferenceException(); }
    NativeBindings.BRATETOROhlcDrawingParams_SetPalettedColors(swigCPtr, Vectorui.getCPtr(_uaPalettedColors));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// The native constructor's result is wrapped with ownership, so this instance deletes it on
  /// Dispose. If the native constructor recorded an error, it is thrown after the wrapper has been
  /// built.
  /// </summary>
  public BRATETOROhlcDrawingParams() : this(NativeBindings.new_BRATETOROhlcDrawingParams(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }
}
}
