/*
 * Exposes a native point-drawing settings object as managed properties and setter methods. Each
 * getter, setter and method calls NativeBindings with the stored handle, then rethrows any
 * exception pending in ExceptionState. The native object is deleted only when this wrapper owns
 * it, either through Dispose or, failing that, through the finalizer. Texture and color-pointer
 * getters return non-owning wrappers, so disposing them never frees the native data.
 */
namespace SciChart.Charting2D.Interop {
using System;
using System.Runtime.InteropServices;

public class BRATETORPointDrawingParams : IDisposable {
  /// <summary>
  /// The native pointer, set to zero once released; the methods below check for zero before calling
  /// native code.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether releasing this wrapper deletes the native object; it is cleared before the
  /// delete so the deletion happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing pointer; cMemoryOwn false leaves deletion to whoever created the native
  /// object.
  /// </summary>
  internal BRATETORPointDrawingParams(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null argument gives a zero handle, which is what native calls receive for an absent settings
  /// object.
  /// </summary>
  internal static HandleRef GetHandle(BRATETORPointDrawingParams obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Reached only if Dispose was never called, because Dispose suppresses finalization; it notifies
  /// the debug helper before releasing.
  /// </summary>
  ~BRATETORPointDrawingParams() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<BRATETORPointDrawingParams>(this);
    Dispose(false);
  }

  /// <summary>
  /// Suppressing finalization after releasing stops the finalizer from running Dispose a second
  /// time.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock serializes concurrent releases; the body does the same work whether disposing is true
  /// or false.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORPointDrawingParams(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Unlike the methods below, these property accessors pass swigCPtr without checking it for zero
  /// first; every property in this class follows that pattern.
  /// </summary>
  public int count {
    set {
      NativeBindings.BRATETORPointDrawingParams_count_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETORPointDrawingParams_count_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool verticalChart {
    set {
      NativeBindings.BRATETORPointDrawingParams_verticalChart_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORPointDrawingParams_verticalChart_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool forceShaderMethod {
    set {
      NativeBindings.BRATETORPointDrawingParams_forceShaderMethod_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORPointDrawingParams_forceShaderMethod_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Stored and returned as a native double; the value goes straight through with no managed-side
  /// checks.
  /// </summary>
  public double zMultiplier {
    set {
      NativeBindings.BRATETORPointDrawingParams_zMultiplier_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      double ret = NativeBindings.BRATETORPointDrawingParams_zMultiplier_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// The getter turns a zero pointer into null and otherwise wraps it with ownership false, so the
  /// returned object does not delete the texture.
  /// </summary>
  public SELLAVEXTexture m_pSpriteTexture {
    set {
      NativeBindings.BRATETORPointDrawingParams_m_pSpriteTexture_set(swigCPtr, SELLAVEXTexture.getCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORPointDrawingParams_m_pSpriteTexture_get(swigCPtr);
      SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Same pointer handling as m_pSpriteTexture: zero becomes null, and a non-zero pointer gets a
  /// non-owning wrapper.
  /// </summary>
  public SELLAVEXTexture m_pStrokeMask {
    set {
      NativeBindings.BRATETORPointDrawingParams_m_pStrokeMask_set(swigCPtr, SELLAVEXTexture.getCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORPointDrawingParams_m_pStrokeMask_get(swigCPtr);
      SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Exposes the raw native color pointer; the getter's wrapper does not own it, and its length is
  /// not known here.
  /// </summary>
  public SWIGTYPE_p_unsigned_int m_uaPalettedColors {
    set {
      NativeBindings.BRATETORPointDrawingParams_m_uaPalettedColors_set(swigCPtr, SWIGTYPE_p_unsigned_int.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORPointDrawingParams_m_uaPalettedColors_get(swigCPtr);
      SWIGTYPE_p_unsigned_int ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_int(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Unlike the property setter, this checks the handle first: a zero handle still marked as owned
  /// raises ObjectDisposedException, and any other zero handle raises NullReferenceException.
  /// </summary>
  public void SetSpriteTexture(SELLAVEXTexture _pTexture) {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37637));
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeBindings.BRATETORPointDrawingParams_SetSpriteTexture(swigCPtr, SELLAVEXTexture.getCPtr(_pTexture));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void SetStrokeMask(SELLAVEXTexture _pTexture) {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37646));
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeBindings.BRATETORPointDrawingParams_SetStrokeMask(swigCPtr, SELLAVEXTexture.getCPtr(_pTexture));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Takes a managed Vectorui rather than the raw pointer the m_uaPalettedColors property uses;
  /// what the native side does with it is decided in native code.
  /// </summary>
  public void SetPalettedColors(Vectorui _uaPalettedColors) {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37643));
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeBindings.BRATETORPointDrawingParams_SetPalettedColors(swigCPtr, Vectorui.getCPtr(_uaPalettedColors));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Runs the native reset after the same zero-handle checks as the setter methods.
  /// </summary>
  public void Reset() {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(37620));
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeBindings.BRATETORPointDrawingParams_Reset(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// The object created here is owned (true), so Dispose or the finalizer deletes it.
  /// </summary>
  public BRATETORPointDrawingParams() : this(NativeBindings.new_BRATETORPointDrawingParams(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
