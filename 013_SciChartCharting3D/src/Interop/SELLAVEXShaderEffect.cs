/*
 * Wraps a native shader effect behind a handle: each public constructor calls one native creation
 * entry point in BrateZaEngine3DPINVOKE and then chains to the internal constructor with ownership
 * set to true. Each instance method checks that the handle is non-zero before it forwards to the
 * matching native function. After every native call, the pending-exception flag is checked and any
 * stored exception is rethrown in managed code. Dispose and the finalizer both go through
 * Dispose(bool), and Dispose also suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public partial class SELLAVEXShaderEffect : IDisposable {
  /// <summary>
  /// Pairs the native pointer with this wrapper in a HandleRef, so the wrapper stays reachable
  /// while the pointer is inside a native call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Only used here to pick the exception when the handle is zero: ObjectDisposedException if
  /// owned, NullReferenceException otherwise.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Every public constructor passes true, so wrappers built through them count as owners of the
  /// native object.
  /// </summary>
  internal SELLAVEXShaderEffect(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXShaderEffect obj) {
    // A null wrapper becomes a zero handle, so callers can pass null through to native code
    // without dereferencing it.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXShaderEffect() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    // The finalizer path passes false, unlike the explicit Dispose.
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Once disposed explicitly, the finalizer is skipped, so Dispose(false) does not also run
    // later for this object.
    GC.SuppressFinalize(this);
  }

  public static void SetLazyLoadingEnabled(bool _bEnabled) {
    // Static native call with no instance handle, so there is no zero-handle check before it.
    BrateZaEngine3DPINVOKE.SELLAVEXShaderEffect_SetLazyLoadingEnabled(_bEnabled);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The constructors below drop trailing arguments one at a time, and each calls its own numbered
  /// native overload, from __SWIG_0 with four arguments down to __SWIG_4 with none.
  /// </summary>
  public SELLAVEXShaderEffect(string _pFileName, uint _uiFlags, SWIGTYPE_p_SELLAVEXShaderMacroResolver _pShaderMacroResolver, uint _uiActiveStages) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXShaderEffect__SWIG_0(_pFileName, _uiFlags, SWIGTYPE_p_SELLAVEXShaderMacroResolver.getCPtr(_pShaderMacroResolver), _uiActiveStages), true) {
    // The handle has already been stored by the chained constructor when a pending creation
    // exception is rethrown here.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXShaderEffect(string _pFileName, uint _uiFlags, SWIGTYPE_p_SELLAVEXShaderMacroResolver _pShaderMacroResolver) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXShaderEffect__SWIG_1(_pFileName, _uiFlags, SWIGTYPE_p_SELLAVEXShaderMacroResolver.getCPtr(_pShaderMacroResolver)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXShaderEffect(string _pFileName, uint _uiFlags) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXShaderEffect__SWIG_2(_pFileName, _uiFlags), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXShaderEffect(string _pFileName) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXShaderEffect__SWIG_3(_pFileName), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXShaderEffect() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXShaderEffect__SWIG_4(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Load(string _pFileName, uint _uiFlags, SWIGTYPE_p_SELLAVEXShaderMacroResolver _pShaderMacroResolver, uint _uiActiveStages) {
    // Example: a wrapper built with a zero pointer and cMemoryOwn false throws
    // NullReferenceException here, and an owning one throws ObjectDisposedException.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXShaderEffect_Load(swigCPtr, _pFileName, _uiFlags, SWIGTYPE_p_SELLAVEXShaderMacroResolver.getCPtr(_pShaderMacroResolver), _uiActiveStages);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Activate() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXShaderEffect_Activate(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RefreshConstant(uint _uiTableIndex) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // The table index is passed through unchecked, so any range rule is enforced only on the
    // native side.
    BrateZaEngine3DPINVOKE.SELLAVEXShaderEffect_RefreshConstant(swigCPtr, _uiTableIndex);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
