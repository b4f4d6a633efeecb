/*
 * Wraps a native font object so managed code can build fonts, draw single-line, extended and
 * multi-line text, measure text bounds and get textures through the BrateZaEngine3DPINVOKE entry
 * points. Each instance holds one native pointer and a flag saying whether it owns that memory.
 * Every native call is followed by a check for a pending native exception, which is rethrown as a
 * managed exception. Most members first test the pointer for zero, so using a disposed or empty
 * wrapper fails in managed code before any native call. Drawing calls go through the same pointer,
 * so this object is shared state for every call made on it.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

namespace SciChart.Charting3D.Interop {

public partial class SELLAVEXFont : IDisposable {
  /// <summary>
  /// Tying the native pointer to this object with a HandleRef keeps the wrapper from being
  /// collected while a native call that uses the pointer is still running. The member guards test
  /// this handle against zero.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper owns the native font. The guards use it to pick ObjectDisposedException
  /// (owning) or NullReferenceException (not owning) when the handle is zero.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Sets the ownership flag first and then wraps the raw pointer. Every public constructor below
  /// passes true, so a font built from managed code owns its native object.
  /// </summary>
  internal SELLAVEXFont(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Turns a null wrapper into a zero handle, so native entry points receive a null pointer and no
  /// managed NullReferenceException is thrown here.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXFont obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose() was never called, because Dispose() suppresses finalization. It
  /// passes false so Dispose(bool) can tell it was reached from the finalizer.
  /// </summary>
  ~SELLAVEXFont() {
     FinalizerDebugHelper.DebugFinalizer<SELLAVEXFont>(this);
    Dispose(false);
  }

  /// <summary>
  /// Calls Dispose(true) before SuppressFinalize, so the finalizer does not run a second time for
  /// an object that is already disposed.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The five constructors each call their own native constructor, and the four by face name drop
  /// trailing arguments from the end: shaping, then atlas flags, then style. The enums are cast to
  /// int for marshalling. The native pointer is wrapped by the internal constructor before the
  /// pending-exception check runs, so a native failure still throws here after the wrapper has
  /// taken ownership.
  /// </summary>
  public SELLAVEXFont(string _pcFaceName, uint _uiSize, eSELLAVEXFontStyle _eStyle, eSELLAVEXFontAtlasFlags _eAtlasFlags, bool _bShaped) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXFont__SWIG_0(_pcFaceName, _uiSize, (int)_eStyle, (int)_eAtlasFlags, _bShaped), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXFont(string _pcFaceName, uint _uiSize, eSELLAVEXFontStyle _eStyle, eSELLAVEXFontAtlasFlags _eAtlasFlags) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXFont__SWIG_1(_pcFaceName, _uiSize, (int)_eStyle, (int)_eAtlasFlags), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXFont(string _pcFaceName, uint _uiSize, eSELLAVEXFontStyle _eStyle) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXFont__SWIG_2(_pcFaceName, _uiSize, (int)_eStyle), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXFont(string _pcFaceName, uint _uiSize) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXFont__SWIG_3(_pcFaceName, _uiSize), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null descriptor becomes a zero pointer through getCPtr, so the native constructor gets null
  /// rather than a managed exception being thrown.
  /// </summary>
  public SELLAVEXFont(SWIGTYPE_p_SELLAVEXFontDescriptor _fontDescriptor) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXFont__SWIG_4(SWIGTYPE_p_SELLAVEXFontDescriptor.getCPtr(_fontDescriptor)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RenderText(uint _uiColor, float _fX, float _fY, string _pcText) {
    // This guard appears in the members that follow. With a zero handle, an owning wrapper reports
    // ObjectDisposedException and a non-owning one reports NullReferenceException, and no native
    // call is made.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_RenderText__SWIG_0(swigCPtr, _uiColor, _fX, _fY, _pcText);
    // Native errors are recorded and not thrown across the boundary, so this check after the call
    // is what turns them into a managed exception.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Here the text comes before the colour, unlike the first overload. The rotation/depth vector is
  /// passed as a pointer, and a null vector reaches native code as zero.
  /// </summary>
  public void RenderText(string _pText, uint _uiColor, float _fX, float _fY, SELLAVEXVector4 _vRotationDepth) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_RenderText__SWIG_1(swigCPtr, _pText, _uiColor, _fX, _fY, SELLAVEXVector4.getCPtr(_vRotationDepth));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The same argument order as the overload above without the vector. It calls its own native
  /// entry point, so any default for the missing vector is chosen natively.
  /// </summary>
  public void RenderText(string _pText, uint _uiColor, float _fX, float _fY) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_RenderText__SWIG_2(swigCPtr, _pText, _uiColor, _fX, _fY);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes both strings through unchanged along with colour, position and the rotation/depth
  /// vector by pointer.
  /// </summary>
  public void RenderTextEx(string _pText, string _pExpText, uint _uiColor, float _fX, float _fY, SELLAVEXVector4 _vRotationDepth) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_RenderTextEx__SWIG_0(swigCPtr, _pText, _pExpText, _uiColor, _fX, _fY, SELLAVEXVector4.getCPtr(_vRotationDepth));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The two-string form without the vector, sent to a separate native entry point.
  /// </summary>
  public void RenderTextEx(string _pText, string _pExpText, uint _uiColor, float _fX, float _fY) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_RenderTextEx__SWIG_1(swigCPtr, _pText, _pExpText, _uiColor, _fX, _fY);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The four RenderMultiLineText overloads drop arguments from the end: line spacing, then
  /// alignment mode, then the rotation/depth vector. The alignment mode is passed as a pointer
  /// wrapper, not a value.
  /// </summary>
  public void RenderMultiLineText(string _pText, uint _uiColor, float _fX, float _fY, SELLAVEXVector4 _vRotationDepth, SWIGTYPE_p_eSELLAVEXTextAlignMode _textAlignMode, float _fLineSpacing) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_RenderMultiLineText__SWIG_0(swigCPtr, _pText, _uiColor, _fX, _fY, SELLAVEXVector4.getCPtr(_vRotationDepth), SWIGTYPE_p_eSELLAVEXTextAlignMode.getCPtr(_textAlignMode), _fLineSpacing);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The same as above without line spacing, sent to its own native entry point.
  /// </summary>
  public void RenderMultiLineText(string _pText, uint _uiColor, float _fX, float _fY, SELLAVEXVector4 _vRotationDepth, SWIGTYPE_p_eSELLAVEXTextAlignMode _textAlignMode) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_RenderMultiLineText__SWIG_1(swigCPtr, _pText, _uiColor, _fX, _fY, SELLAVEXVector4.getCPtr(_vRotationDepth), SWIGTYPE_p_eSELLAVEXTextAlignMode.getCPtr(_textAlignMode));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Alignment mode and line spacing are both left out here.
  /// </summary>
  public void RenderMultiLineText(string _pText, uint _uiColor, float _fX, float _fY, SELLAVEXVector4 _vRotationDepth) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_RenderMultiLineText__SWIG_2(swigCPtr, _pText, _uiColor, _fX, _fY, SELLAVEXVector4.getCPtr(_vRotationDepth));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only text, colour and position are passed.
  /// </summary>
  public void RenderMultiLineText(string _pText, uint _uiColor, float _fX, float _fY) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_RenderMultiLineText__SWIG_3(swigCPtr, _pText, _uiColor, _fX, _fY);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwards straight to native code. This wrapper does not check that Begin and End are paired.
  /// </summary>
  public void Begin() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_Begin(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Both direction vectors go by pointer, and a null vector becomes zero through getCPtr.
  /// </summary>
  public void BeginBillboard(SELLAVEXVector3 _vSideDirection, SELLAVEXVector3 _vUpDirection) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_BeginBillboard(swigCPtr, SELLAVEXVector3.getCPtr(_vSideDirection), SELLAVEXVector3.getCPtr(_vUpDirection));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns nothing. The bounds object is passed by pointer, so any measurement comes back through
  /// that object, and a null one becomes a zero pointer.
  /// </summary>
  public void CalculateTextBounds(string _pcText, SWIGTYPE_p_SELLAVEXTextBounds _textBounds, float _fLineSpacing) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_CalculateTextBounds__SWIG_0(swigCPtr, _pcText, SWIGTYPE_p_SELLAVEXTextBounds.getCPtr(_textBounds), _fLineSpacing);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The bounds overload without line spacing.
  /// </summary>
  public void CalculateTextBounds(string _pcText, SWIGTYPE_p_SELLAVEXTextBounds _textBounds) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_CalculateTextBounds__SWIG_1(swigCPtr, _pcText, SWIGTYPE_p_SELLAVEXTextBounds.getCPtr(_textBounds));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwards to native code with no managed state change.
  /// </summary>
  public void End() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_End(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Enter and exit are separate native calls, and this wrapper keeps no record of which mode is
  /// active.
  /// </summary>
  public void EnterScreenSpaceMode() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_EnterScreenSpaceMode(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void ExitScreenSpaceMode() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_ExitScreenSpaceMode(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A zero native result gives null. Any other result is wrapped with cMemoryOwn false, so the
  /// returned texture wrapper does not own the native texture. The pending-exception check runs
  /// after wrapping, so on a native error the wrapper is dropped and the exception is thrown.
  /// </summary>
  public SELLAVEXTexture GetTexture(uint _id) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXFont_GetTexture(swigCPtr, _id);
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes the scale value to native code as given, with no range check here.
  /// </summary>
  public void SetScale(float _fScale) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXFont_SetScale(swigCPtr, _fScale);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The face name is marshalled back from native code as a managed string.
  /// </summary>
  public string GetFaceName() {
    string ret = BrateZaEngine3DPINVOKE.SELLAVEXFont_GetFaceName(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public float GetScale() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    float ret = BrateZaEngine3DPINVOKE.SELLAVEXFont_GetScale(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native size value without conversion.
  /// </summary>
  public uint GetSize() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    uint ret = BrateZaEngine3DPINVOKE.SELLAVEXFont_GetSize(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Reads and writes a native member through separate get and set entry points, so each access is
  /// a native call and nothing is cached.
  /// </summary>
  public bool m_isDrawing {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXFont_m_isDrawing_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.SELLAVEXFont_m_isDrawing_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Returns the glyph size reported by native code.
  /// </summary>
  public uint GetGlyphSize() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    uint ret = BrateZaEngine3DPINVOKE.SELLAVEXFont_GetGlyphSize(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both colours go by pointer. As in GetTexture, a zero result gives null and any other result is
  /// wrapped as non-owning.
  /// </summary>
  public SELLAVEXTexture CreateTexture(string _pcText, SELLAVEXColor4 _vForeColor, SELLAVEXColor4 _vBackgroundColor) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXFont_CreateTexture__SWIG_0(swigCPtr, _pcText, SELLAVEXColor4.getCPtr(_vForeColor), SELLAVEXColor4.getCPtr(_vBackgroundColor));
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native flag as a managed bool.
  /// </summary>
  public bool IsAdvanced() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    bool ret = BrateZaEngine3DPINVOKE.SELLAVEXFont_IsAdvanced(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
