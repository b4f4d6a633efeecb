/*
 * Exposes a native immediate-mode 2D drawing interface to managed code: every static method
 * forwards its arguments unchanged to a NativeMethods entry point, then checks
 * NativeMethods.ExceptionState and rethrows any pending error as a managed exception. The instance
 * side only manages the lifetime of one native object through a HandleRef and an ownership flag,
 * deleting it on Dispose or finalization when owned. No call order between the Begin, vertex,
 * color and End methods is checked on the managed side; each call goes straight to native code.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORImmediateDraw2D : IDisposable {
  /// <summary>
  /// Native pointer wrapped in a HandleRef so this wrapper stays reachable for the length of a
  /// native call that receives it; a zero handle marks the object as disposed or never created.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object; it is cleared before deletion so
  /// the delete runs at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Pass cMemoryOwn false for pointers owned elsewhere, so disposing this wrapper leaves the
  /// native object alive.
  /// </summary>
  internal BRATETORImmediateDraw2D(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandleRef(BRATETORImmediateDraw2D obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer instead of
    // managed code throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer path passes false; only the native object is released here, as managed fields
  /// may already be finalized.
  /// </summary>
  ~BRATETORImmediateDraw2D() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // After an explicit Dispose the native side is already released, so the finalizer is skipped.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Locking serializes concurrent Dispose calls so two threads cannot both see a live owned
    // pointer and delete it twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_BRATETORImmediateDraw2D(swigCPtr);
        }
        // The handle is reset even when the object was not owned, so later uses of GetHandleRef
        // pass a zero pointer rather than a stale one.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public static void Init() {
    NativeMethods.BRATETORImmediateDraw2D_Init();
    // Native errors are recorded in ExceptionState rather than thrown across the native boundary;
    // this check turns them into a managed exception right after the call. Every method below
    // repeats it.
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void Shutdown() {
    NativeMethods.BRATETORImmediateDraw2D_Shutdown();
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void Clear() {
    NativeMethods.BRATETORImmediateDraw2D_Clear();
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void Begin(eSELLAVEXRenderMode renderMode) {
    // The enum crosses to native code as its underlying int. Renumbering eSELLAVEXRenderMode changes
    // what native code receives.
    NativeMethods.BRATETORImmediateDraw2D_Begin((int)renderMode);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void End(SELLAVEXShaderEffect _pEffect) {
    // Overload that hands a shader effect's pointer to native code; the parameterless End below
    // calls a separate native entry point.
    NativeMethods.BRATETORImmediateDraw2D_End__SWIG_0(SELLAVEXShaderEffect.GetCPtr(_pEffect));
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void End() {
    NativeMethods.BRATETORImmediateDraw2D_End__SWIG_1();
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void Vertex2f(float _fX, float _fY) {
    NativeMethods.BRATETORImmediateDraw2D_Vertex2f(_fX, _fY);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void Vertex2fv(SWIGTYPE_p_float _pafData) {
    // Only the pointer crosses over; no length is passed or checked here, so the buffer must hold
    // as many floats as native code reads.
    NativeMethods.BRATETORImmediateDraw2D_Vertex2fv(SWIGTYPE_p_float.GetHandleRef(_pafData));
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void TexCoord2f(float _fU, float _fV) {
    NativeMethods.BRATETORImmediateDraw2D_TexCoord2f(_fU, _fV);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void TexCoord2fv(SWIGTYPE_p_float _pafData) {
    NativeMethods.BRATETORImmediateDraw2D_TexCoord2fv(SWIGTYPE_p_float.GetHandleRef(_pafData));
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void ColorARGB(uint _uiColor) {
    NativeMethods.BRATETORImmediateDraw2D_ColorARGB(_uiColor);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static SWIGTYPE_p_SELLAVEXMesh CreateMesh() {
    IntPtr cPtr = NativeMethods.BRATETORImmediateDraw2D_CreateMesh();
    // A zero pointer becomes null. A non-null result is wrapped with ownership false, so disposing
    // the returned wrapper never deletes the native mesh.
    SWIGTYPE_p_SELLAVEXMesh ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXMesh(cPtr, false);
    // The check comes after wrapping; if native code flagged an error, the wrapper built above is
    // dropped and the exception is thrown instead.
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return ret;
  }

  public static void BeginLines(float _fThickness, float _fTextureLength) {
    NativeMethods.BRATETORImmediateDraw2D_BeginLines(_fThickness, _fTextureLength);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void BeginLineStrips(float _fThickness, float _fTextureLength) {
    NativeMethods.BRATETORImmediateDraw2D_BeginLineStrips(_fThickness, _fTextureLength);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void BeginDigitalLines(float _fThickness, float _fTextureLength) {
    NativeMethods.BRATETORImmediateDraw2D_BeginDigitalLines(_fThickness, _fTextureLength);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void BeginNanLineStrips(float _fThickness, float _fTextureLength, float _fNanPenThickness, float _fNanTextureLength) {
    // Forwards four separate floats: the first pair and the Nan-prefixed pair are passed as
    // distinct arguments.
    NativeMethods.BRATETORImmediateDraw2D_BeginNanLineStrips(_fThickness, _fTextureLength, _fNanPenThickness, _fNanTextureLength);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void EndLines(SELLAVEXShaderEffect _pShaderEffect, SWIGTYPE_p_SELLAVEXVertexDeclaration _pVertexDeclaration) {
    // Both objects are passed as raw pointers taken through their own GetCPtr helpers.
    NativeMethods.BRATETORImmediateDraw2D_EndLines(SELLAVEXShaderEffect.GetCPtr(_pShaderEffect), SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(_pVertexDeclaration));
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void LineVertex2f(float _fX, float _fY) {
    NativeMethods.BRATETORImmediateDraw2D_LineVertex2f(_fX, _fY);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void LineVertex2fv(SWIGTYPE_p_float _pData) {
    NativeMethods.BRATETORImmediateDraw2D_LineVertex2fv(SWIGTYPE_p_float.GetHandleRef(_pData));
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void LineVertex3fv(SWIGTYPE_p_float _pData) {
    // Same pointer-only passing as LineVertex2fv; the number of floats read is fixed on the native
    // side.
    NativeMethods.BRATETORImmediateDraw2D_LineVertex3fv(SWIGTYPE_p_float.GetHandleRef(_pData));
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void LineColor3f(float _fR, float _fG, float _fB) {
    NativeMethods.BRATETORImmediateDraw2D_LineColor3f(_fR, _fG, _fB);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void LineColor3fv(SWIGTYPE_p_float _pfColor) {
    NativeMethods.BRATETORImmediateDraw2D_LineColor3fv(SWIGTYPE_p_float.GetHandleRef(_pfColor));
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void LineColor4fv(SWIGTYPE_p_float _pfColor) {
    // Like LineColor3fv, but a different native entry point receives the pointer.
    NativeMethods.BRATETORImmediateDraw2D_LineColor4fv(SWIGTYPE_p_float.GetHandleRef(_pfColor));
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void LineColor4f(float r, float g, float b, float a) {
    NativeMethods.BRATETORImmediateDraw2D_LineColor4f(r, g, b, a);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static void LineColorARGB(uint _uiColor) {
    NativeMethods.BRATETORImmediateDraw2D_LineColorARGB(_uiColor);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Creates a new native object and takes ownership of it, so Dispose or the finalizer will delete
  /// it.
  /// </summary>
  public BRATETORImmediateDraw2D() : this(NativeMethods.new_BRATETORImmediateDraw2D(), true) {
    // The base constructor has already stored the pointer; if native creation flagged an error, it
    // is thrown here after the wrapper exists.
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

}

}
