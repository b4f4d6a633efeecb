/*
 * Wraps a native render context in a managed class. Each instance holds a handle to a native
 * object and a flag that says whether this wrapper must delete it. Every instance method follows
 * one pattern: reject a cleared handle, pass the handle and the argument pointers to
 * NativeBindings, then rethrow any exception the native call left pending. Objects that native
 * calls return (settings, textures, sprites, the shared instance) are wrapped without ownership.
 * Dispose and the finalizer both go through Dispose(bool), which deletes the native object at most
 * once.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

using SciChart.Core.Helpers;

public partial class BRATETORRenderContext : IDisposable {
  /// <summary>
  /// Using HandleRef keeps this wrapper reachable while a native call that receives it is running,
  /// so the finalizer cannot free the object mid-call. A zero handle marks the wrapper as unusable,
  /// and every instance method checks for it first.
  /// </summary>
  private HandleRef nativeHandle;
  /// <summary>
  /// This is true only when this wrapper is responsible for deleting the native object. The public
  /// constructor sets it; wrappers built from pointers returned by native calls leave it false.
  /// </summary>
  protected bool swigCMemOwn;
  /// <summary>
  /// Wraps an existing native pointer without allocating anything. Pass false for pointers the
  /// native side still owns, so that Dispose only forgets the pointer instead of deleting it.
  /// </summary>
  internal BRATETORRenderContext(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    nativeHandle = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so the native side receives a null pointer rather than
  /// C# throwing on the dereference.
  /// </summary>
  internal static HandleRef GetHandleRef(BRATETORRenderContext obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.nativeHandle;
  }

  /// <summary>
  /// Runs only if Dispose() was never called, because Dispose() suppresses finalization. It passes
  /// false, but Dispose(bool) does the same work either way.
  /// </summary>
  ~BRATETORRenderContext() {
    FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Finalization is suppressed only after the native object has been released, so a throw inside
    // Dispose(true) still leaves the finalizer as a fallback.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock makes the read and clear of the handle and the flag happen together. A second
    // Dispose call finds a zero handle and does nothing, so the native delete cannot run twice.
    lock(this) {
      if (nativeHandle.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete call. As a result, a disposed wrapper fails the
          // method guards with NullReferenceException rather than ObjectDisposedException.
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORRenderContext(nativeHandle);
        }
        // The handle is cleared for non-owning wrappers too, so any later call on this wrapper
        // fails the guard instead of touching memory it never owned.
        nativeHandle = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Creates a new native context from the settings pointer and takes ownership (true). The
  /// pending-exception check runs after the chained constructor has already stored the returned
  /// pointer and flag.
  /// </summary>
  public BRATETORRenderContext(BRATETORSettings2D _settings) : this(NativeBindings.new_BRATETORRenderContext(BRATETORSettings2D.getCPtr(_settings)), true) {
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Returns a new non-owning wrapper on each call. Disposing the result leaves the native settings
  /// in place; they belong to this context.
  /// </summary>
  public BRATETORSettings2D GetSettings() {
    if (nativeHandle.Handle == IntPtr.Zero) {
      // The guard throws ObjectDisposedException only when the handle is zero but the ownership
      // flag is still set. Every other zero-handle case falls through to NullReferenceException.
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40695));
      throw new NullReferenceException();
    }
    // The false flag marks the settings as borrowed, which is why the wrapper's Dispose will not
    // delete them.
    BRATETORSettings2D ret = new BRATETORSettings2D(NativeBindings.BRATETORRenderContext_GetSettings(nativeHandle), false);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Only the native pointer of _settings is passed. This wrapper keeps no managed reference to the
  /// argument.
  /// </summary>
  public void SetSettings(BRATETORSettings2D _settings) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40688));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_SetSettings(nativeHandle, BRATETORSettings2D.getCPtr(_settings));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// This method is static and needs no existing context. A zero pointer from native code becomes
  /// null. A non-null result is non-owning, so disposing it never destroys the shared native
  /// instance; DestroySingleton does that.
  /// </summary>
  public static BRATETORRenderContext GetInstance(BRATETORSettings2D settings) {
    IntPtr cPtr = NativeBindings.BRATETORRenderContext_GetInstance(BRATETORSettings2D.getCPtr(settings));
    // The result is wrapped before the exception check, so a pending native exception takes
    // priority over returning a wrapper.
    BRATETORRenderContext ret = (cPtr == IntPtr.Zero) ? null : new BRATETORRenderContext(cPtr, false);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Releases the shared native instance. Wrappers previously returned by GetInstance are not told
  /// and keep their old pointer, because this call does not clear their handles.
  /// </summary>
  public static void DestroySingleton() {
    NativeBindings.BRATETORRenderContext_DestroySingleton();
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// The effect is passed as an opaque pointer, and this wrapper keeps no reference to the managed
  /// argument.
  /// </summary>
  public void AddSeriesEffect(SWIGTYPE_p_BRATETORSeriesEffect _pSeriesEffect) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40701));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_AddSeriesEffect(nativeHandle, SWIGTYPE_p_BRATETORSeriesEffect.GetCPtr(_pSeriesEffect));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Uses the same pointer-forwarding pattern as AddSeriesEffect. Any lookup or matching of the
  /// effect happens on the native side.
  /// </summary>
  public void RemoveSeriesEffect(SWIGTYPE_p_BRATETORSeriesEffect _pSeriesEffect) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40678));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_RemoveSeriesEffect(nativeHandle, SWIGTYPE_p_BRATETORSeriesEffect.GetCPtr(_pSeriesEffect));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Takes no arguments and forwards only this context's handle.
  /// </summary>
  public void ClearSeriesEffects() {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40675));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_ClearSeriesEffects(nativeHandle);
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Like the other two Vector4 setters, this passes only the vector's native pointer and keeps no
  /// managed state here.
  /// </summary>
  public void SetShaderAnchorParams(SELLAVEXVector4 _vAnchorParams) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40684));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_SetShaderAnchorParams(nativeHandle, SELLAVEXVector4.GetCPtr(_vAnchorParams));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void SetBandSmoothParams(SELLAVEXVector4 _vBandSmoothParams) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40681));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_SetBandSmoothParams(nativeHandle, SELLAVEXVector4.GetCPtr(_vBandSmoothParams));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void SetAxisDirection(SELLAVEXVector4 _vAxisDirection) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40658));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_SetAxisDirection(nativeHandle, SELLAVEXVector4.GetCPtr(_vAxisDirection));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Builds a texture of _uiSizeI by _uiSizeJ from a raw float pointer. No buffer length crosses
  /// the boundary, so native code trusts the sizes. A zero pointer gives null; otherwise the
  /// texture wrapper is non-owning.
  /// </summary>
  public SELLAVEXTexture CreateHeightmapTexture(uint _uiSizeI, uint _uiSizeJ, SWIGTYPE_p_float _pafHeights, SELLAVEXVector4 _vPackedFloatParams) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40671));
      throw new NullReferenceException();
    }
    IntPtr cPtr = NativeBindings.BRATETORRenderContext_CreateHeightmapTexture(nativeHandle, _uiSizeI, _uiSizeJ, SWIGTYPE_p_float.GetHandleRef(_pafHeights), SELLAVEXVector4.GetCPtr(_vPackedFloatParams));
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// The side count is passed straight through; for example, 6 requests a six-sided polygon sprite.
  /// The returned sprite is non-owning and is null when native returns zero.
  /// </summary>
  public BRATETORSprite AquireRegularPolygonSprite(uint _uiSideCount) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40664));
      throw new NullReferenceException();
    }
    IntPtr cPtr = NativeBindings.BRATETORRenderContext_AquireRegularPolygonSprite(nativeHandle, _uiSideCount);
    BRATETORSprite ret = (cPtr == IntPtr.Zero) ? null : new BRATETORSprite(cPtr, false);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Returns the native bool unchanged. Like the create call, it passes a raw height pointer with
  /// no length.
  /// </summary>
  public bool UpdateHeightmapTexture(SELLAVEXTexture _pTexture, SWIGTYPE_p_float _pafHeights, SELLAVEXVector4 _vPackedFloatParams) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40645));
      throw new NullReferenceException();
    }
    bool ret = NativeBindings.BRATETORRenderContext_UpdateHeightmapTexture(nativeHandle, SELLAVEXTexture.getCPtr(_pTexture), SWIGTYPE_p_float.GetHandleRef(_pafHeights), SELLAVEXVector4.GetCPtr(_vPackedFloatParams));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Both the vector of gradient stops and the size are forwarded unchanged. The returned texture
  /// is non-owning and is null on a zero pointer.
  /// </summary>
  public SELLAVEXTexture CreateGradientTexture(uint _uiSize, bool _bVertical, SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t _aGraidentStops) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40654));
      throw new NullReferenceException();
    }
    IntPtr cPtr = NativeBindings.BRATETORRenderContext_CreateGradientTexture(nativeHandle, _uiSize, _bVertical, SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t.GetHandleRef(_aGraidentStops));
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Each Begin* pair of overloads maps to two native entry points. The longer form goes to
  /// __SWIG_0 and the shorter form to __SWIG_1, so the native code decides what omitting the second
  /// argument means.
  /// </summary>
  public void BeginLines(BRATETORPen _pPen, BRATETORTextureBrush _pTextureBrush) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40651));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_BeginLines__SWIG_0(nativeHandle, BRATETORPen.getCPtr(_pPen), BRATETORTextureBrush.getCPtr(_pTextureBrush));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void BeginLines(BRATETORPen _pPen) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40628));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_BeginLines__SWIG_1(nativeHandle, BRATETORPen.getCPtr(_pPen));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void BeginLinesStrip(BRATETORPen _pPen, BRATETORTextureBrush _pTextureBrush) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40625));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_BeginLinesStrip__SWIG_0(nativeHandle, BRATETORPen.getCPtr(_pPen), BRATETORTextureBrush.getCPtr(_pTextureBrush));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void BeginLinesStrip(BRATETORPen _pPen) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40634));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_BeginLinesStrip__SWIG_1(nativeHandle, BRATETORPen.getCPtr(_pPen));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void BeginDigitalLines(BRATETORPen _pPen, BRATETORTextureBrush _pTextureBrush) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40615));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_BeginDigitalLines__SWIG_0(nativeHandle, BRATETORPen.getCPtr(_pPen), BRATETORTextureBrush.getCPtr(_pTextureBrush));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void BeginDigitalLines(BRATETORPen _pPen) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40608));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_BeginDigitalLines__SWIG_1(nativeHandle, BRATETORPen.getCPtr(_pPen));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// The second pen is passed as a separate pointer alongside the main pen. The one-pen overload
  /// below calls a different native entry point instead.
  /// </summary>
  public void BeginNanLines(BRATETORPen _pPen, BRATETORPen _pNanPen) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40621));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_BeginNanLines__SWIG_0(nativeHandle, BRATETORPen.getCPtr(_pPen), BRATETORPen.getCPtr(_pNanPen));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void BeginNanLines(BRATETORPen _pPen) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40598));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_BeginNanLines__SWIG_1(nativeHandle, BRATETORPen.getCPtr(_pPen));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Passes one raw float pointer with no count. The number of floats read is decided entirely by
  /// native code.
  /// </summary>
  public void LineVertex2fv(SWIGTYPE_p_float _pfVertex) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40595));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_LineVertex2fv(nativeHandle, SWIGTYPE_p_float.GetHandleRef(_pfVertex));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// The line type enum is cast to int for the native call. _iStart and _iCount are not checked
  /// against the vector here; for example, start 10 and count 5 are forwarded as-is, whatever the
  /// vector's length.
  /// </summary>
  public void DrawLinesBatch(BRATETORLineType _lineType, VectorCVertex _aVertices, int _iStart, int _iCount, BRATETORPen _pPen, BRATETORPen _pNanPen) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40521));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_DrawLinesBatch__SWIG_0(nativeHandle, (int)_lineType, VectorCVertex.getCPtr(_aVertices), _iStart, _iCount, BRATETORPen.getCPtr(_pPen), BRATETORPen.getCPtr(_pNanPen));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Same as the six-argument overload but without the NaN pen, routed to the __SWIG_1 native entry
  /// point.
  /// </summary>
  public void DrawLinesBatch(BRATETORLineType _lineType, VectorCVertex _aVertices, int _iStart, int _iCount, BRATETORPen _pPen) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(40498));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_DrawLinesBatch__SWIG_1(nativeHandle, (int)_lineType, VectorCVertex.getCPtr(_aVertices), _iStart, _iCount, BRATETORPen.getCPtr(_pPen));
  if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
