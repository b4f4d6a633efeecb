/*
 * Wraps a native render context in managed calls. Each method and property forwards through
 * NativeBindings using nativeHandle, then rethrows any exception the native side recorded in
 * NativeBindings.ExceptionState. The methods first test the handle for zero, so a context without
 * a native object fails in managed code and never passes a zero pointer on. The vertex declaration
 * properties carry raw pointers both ways: setters hand over the native pointer of the given
 * wrapper, and getters build a fresh non-owning wrapper, or null for a zero pointer. Frame,
 * viewport, blend and line settings act on the same native object as these slots.
 */
namespace SciChart.Charting2D.Interop {
using System;

public partial class BRATETORRenderContext : IDisposable {

  /// <summary>
  /// The matrix is passed as the handle returned by SELLAVEXMatrix4.GetHandle, not as managed
  /// fields.
  /// </summary>
  public void SetTexCoordTransform(SELLAVEXMatrix4 _texCoordTransform) {
    // A zero handle means there is no native object. swigCMemOwn splits this into two cases: an
    // owning wrapper is treated as disposed and throws ObjectDisposedException, while a non-owning
    // one throws NullReferenceException.
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      // The number picks the message text from ResourceStrings. Every method in this class uses a
      // different key, so changing one key alters only that method's message.
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37126));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_SetTexCoordTransform(nativeHandle, SELLAVEXMatrix4.GetHandle(_texCoordTransform));
    // Checking straight after the native call ties any error recorded during the call to this
    // call, and rethrows it as a managed exception.
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// The four ints go to native code unchecked. SetViewport(0, 0, 800, 600) sends exactly 0, 0,
  /// 800, 600, and a zero or negative width or height is not rejected here.
  /// </summary>
  public void SetViewport(int _iX, int _iY, int _iWidth, int _iHeight) {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37123));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_SetViewport(nativeHandle, _iX, _iY, _iWidth, _iHeight);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Begin and end are separate native calls, and this wrapper keeps no flag between them. Nothing
  /// here prevents OnFrameEnd without a prior OnFrameBegin, or two begins in a row.
  /// </summary>
  public void OnFrameBegin() {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37132));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_OnFrameBegin(nativeHandle);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Any native error raised by this call surfaces through the pending-exception check below, not
  /// on the next frame call.
  /// </summary>
  public void OnFrameEnd() {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37129));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_OnFrameEnd(nativeHandle);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Width is read from the native context on every call. No managed copy is cached, so the result
  /// always reflects the current native value.
  /// </summary>
  public float GetWidth() {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37106));
      throw new NullReferenceException();
    }
    float ret = NativeBindings.BRATETORRenderContext_GetWidth(nativeHandle);
    // The result stays in ret until the pending-exception check passes, so a failed native call
    // throws and does not return the width.
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Works like GetWidth: a float read from native code on every call, with no managed caching.
  /// </summary>
  public float GetHeight() {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37119));
      throw new NullReferenceException();
    }
    float ret = NativeBindings.BRATETORRenderContext_GetHeight(nativeHandle);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// The enum travels as its underlying int; a member numbered 2 reaches native code as 2. No range
  /// check happens here, so an int cast to eBRATETORBlendMode outside the declared members is
  /// forwarded unchanged.
  /// </summary>
  public void SetBlendMode(eBRATETORBlendMode _blendMode) {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37112));
      throw new NullReferenceException();
    }
    // The int cast fixes the wire format. Reordering or renumbering eBRATETORBlendMode changes which
    // mode the native side applies.
    NativeBindings.BRATETORRenderContext_SetBlendMode(nativeHandle, (int)_blendMode);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// The bool is forwarded directly and no managed copy is kept. GethardwareLinesEnabled reads the
  /// flag back from the native side.
  /// </summary>
  public void SetHardwareLinesEnabled(bool _bHardwareLinesEnabled) {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37093));
      throw new NullReferenceException();
    }
    NativeBindings.BRATETORRenderContext_SetHardwareLinesEnabled(nativeHandle, _bHardwareLinesEnabled);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public bool GethardwareLinesEnabled() {
    if (nativeHandle.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37102));
      throw new NullReferenceException();
    }
    // Every call asks the native context, so the result is whatever native code currently holds,
    // not the last value passed to SetHardwareLinesEnabled on this side.
    bool ret = NativeBindings.BRATETORRenderContext_GethardwareLinesEnabled(nativeHandle);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Each declaration slot is a pointer field on the native context, exposed as a property with its
  /// own _set and _get bindings. The managed side only carries the pointer and cannot inspect the
  /// declaration through this type.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pLinesQuadDeclaration {
    set {
      // Storing replaces the pointer in the slot. This managed code does not release the
      // previously held declaration.
      NativeBindings.BRATETORRenderContext_m_pLinesQuadDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      global::System.IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pLinesQuadDeclaration_get(nativeHandle);
      // The wrapper is built with ownership false, so disposing or finalizing it does not free the
      // declaration the context still points at. A zero pointer yields null. Each read builds a
      // new wrapper, so two reads of one slot are not reference-equal.
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      // The check runs after wrapping. If a native error is pending, the newly built wrapper is
      // dropped and the exception is thrown instead.
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Lines compound slot. In managed code it is set and read independently of the lines quad slot
  /// above.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pLinesCompoundDeclaration {
    set {
      NativeBindings.BRATETORRenderContext_m_pLinesCompoundDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      global::System.IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pLinesCompoundDeclaration_get(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// The managed code allows one wrapper to be assigned to this slot and another slot; both native
  /// slots then hold the same pointer.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pLinesVertexDeclaration {
    set {
      NativeBindings.BRATETORRenderContext_m_pLinesVertexDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      global::System.IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pLinesVertexDeclaration_get(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Gradient lines slot. The returned wrapper gets only cPtr, not this context, so it holds no
  /// reference that keeps the context alive.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pGradientLinesVertexDeclaration {
    set {
      NativeBindings.BRATETORRenderContext_m_pGradientLinesVertexDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      global::System.IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pGradientLinesVertexDeclaration_get(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Sprite quad slot. A read before any assignment returns whatever pointer the native context
  /// holds for it, or null if that pointer is zero.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pSpriteQuadDeclaration {
    set {
      NativeBindings.BRATETORRenderContext_m_pSpriteQuadDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      global::System.IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pSpriteQuadDeclaration_get(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Compound rects slot. Assigning null passes GetCPtr(null) to native code; this property adds no
  /// null handling of its own.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pCompoundRectsDeclaration {
    set {
      NativeBindings.BRATETORRenderContext_m_pCompoundRectsDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      global::System.IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pCompoundRectsDeclaration_get(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Compound ellipses slot. Reading back a value gives a new wrapper over the same pointer, not
  /// the object that was assigned.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pCompoundEllipsesDeclaration {
    set {
      NativeBindings.BRATETORRenderContext_m_pCompoundEllipsesDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      global::System.IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pCompoundEllipsesDeclaration_get(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Fixed sprite slot, which has its own bindings. It is separate from the fixed sprite quad and
  /// compound slots that follow, despite the shared name prefix.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pFixedSpriteDeclaration {
    set {
      NativeBindings.BRATETORRenderContext_m_pFixedSpriteDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      global::System.IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pFixedSpriteDeclaration_get(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Fixed sprite quad slot. A native error from an assignment to this slot is thrown by the
  /// assignment itself.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pFixedSpriteQuadDeclaration {
    set {
      NativeBindings.BRATETORRenderContext_m_pFixedSpriteQuadDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      global::System.IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pFixedSpriteQuadDeclaration_get(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Fixed sprite compound slot. Getter results never own the pointer, so callers can let them go
  /// without affecting the slot.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pFixedSpriteCompoundDeclaration {
    set {
      NativeBindings.BRATETORRenderContext_m_pFixedSpriteCompoundDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      global::System.IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pFixedSpriteCompoundDeclaration_get(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Band quad slot. The getter returns null rather than throwing when the native pointer is zero,
  /// so callers must test for null before use.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pBandQuadDeclaration {
    set {
      NativeBindings.BRATETORRenderContext_m_pBandQuadDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      global::System.IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pBandQuadDeclaration_get(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Band compound slot, read and written through its own binding pair like the band quad slot.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pBandCompoundDeclaration {
    set {
      NativeBindings.BRATETORRenderContext_m_pBandCompoundDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      global::System.IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pBandCompoundDeclaration_get(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Candlestick quad slot. The setter and getter both check for a pending native error before
  /// returning.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pCandleStickQuadDeclaration {
    set {
      NativeBindings.BRATETORRenderContext_m_pCandleStickQuadDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      global::System.IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pCandleStickQuadDeclaration_get(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Candlestick slot. It is distinct from the candlestick quad slot above, and each slot has its
  /// own native _set and _get bindings.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pCandleStickDeclaration {
    set {
      NativeBindings.BRATETORRenderContext_m_pCandleStickDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      global::System.IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pCandleStickDeclaration_get(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Column quad slot. Every getter call makes a native call and allocates a wrapper.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pColumnQuadDeclaration {
    set {
      NativeBindings.BRATETORRenderContext_m_pColumnQuadDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      global::System.IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pColumnQuadDeclaration_get(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Column instance slot, the last declaration slot in this class. It follows the same pointer-in,
  /// non-owning-wrapper-out pattern as the other slots.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pColumnInstanceDeclaration {
    set {
      NativeBindings.BRATETORRenderContext_m_pColumnInstanceDeclaration_set(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      global::System.IntPtr cPtr = NativeBindings.BRATETORRenderContext_m_pColumnInstanceDeclaration_get(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }
}

}
