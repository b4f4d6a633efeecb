/*
 * Wraps a native shader effect. The constructors and Load pass a file name, flags, an optional
 * macro resolver and an active stage mask to native code, and Activate and RefreshConstant act on
 * the wrapped effect. A static switch takes no handle at all. The instance methods check the
 * handle before each call and rethrow errors recorded in ExceptionState afterwards. Ownership and
 * release follow the same Dispose and finalizer pattern as the other wrappers here.
 */
namespace SciChart.Charting2D.Interop {
    using System;
    

public class SELLAVEXShaderEffect : IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native effect or only forgets the pointer.
  /// </summary>
  internal SELLAVEXShaderEffect(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null becomes a zero pointer rather than an exception.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(SELLAVEXShaderEffect obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXShaderEffect() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Locked so that disposal deletes an owned effect at most once; later calls find a zero handle
    // and return.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before deletion, so disposal never deletes twice even if the native delete
          // throws.
          swigCMemOwn = false;
          NativeBindings.delete_SELLAVEXShaderEffect(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Static and handle-free, so the setting is not tied to any instance; the native error check
  /// still applies.
  /// </summary>
  public static void SetLazyLoadingEnabled(bool _bEnabled) {
    NativeBindings.SELLAVEXShaderEffect_SetLazyLoadingEnabled(_bEnabled);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// The five constructors drop trailing arguments one at a time, and each calls its own native
  /// entry point, so omitted values are left to the native side.
  /// </summary>
  public SELLAVEXShaderEffect(string _pFileName, uint _uiFlags, SWIGTYPE_p_SELLAVEXShaderMacroResolver _pShaderMacroResolver, uint _uiActiveStages) : this(NativeBindings.new_SELLAVEXShaderEffect__SWIG_0(_pFileName, _uiFlags, SWIGTYPE_p_SELLAVEXShaderMacroResolver.GetCPtr(_pShaderMacroResolver), _uiActiveStages), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SELLAVEXShaderEffect(string _pFileName, uint _uiFlags, SWIGTYPE_p_SELLAVEXShaderMacroResolver _pShaderMacroResolver) : this(NativeBindings.new_SELLAVEXShaderEffect__SWIG_1(_pFileName, _uiFlags, SWIGTYPE_p_SELLAVEXShaderMacroResolver.GetCPtr(_pShaderMacroResolver)), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SELLAVEXShaderEffect(string _pFileName, uint _uiFlags) : this(NativeBindings.new_SELLAVEXShaderEffect__SWIG_2(_pFileName, _uiFlags), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SELLAVEXShaderEffect(string _pFileName) : this(NativeBindings.new_SELLAVEXShaderEffect__SWIG_3(_pFileName), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SELLAVEXShaderEffect() : this(NativeBindings.new_SELLAVEXShaderEffect__SWIG_4(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void Load(string _pFileName, uint _uiFlags, SWIGTYPE_p_SELLAVEXShaderMacroResolver _pShaderMacroResolver, uint _uiActiveStages) {
    // Dispose clears the ownership flag before zeroing the handle. A disposed wrapper therefore
    // reaches the second branch and throws NullReferenceException, and the first branch is taken
    // only when a zero pointer was wrapped as owned.
    if (swigCPtr.Handle == global::System.IntPtr.Zero && swigCMemOwn) {
      throw new global::System.ObjectDisposedException("SELLAVEXShaderEffect");
    } else if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      throw new global::System.NullReferenceException();
    }
    // The resolver is passed through its own wrapper's GetCPtr, so native code receives a pointer
    // rather than the managed object.
    NativeBindings.SELLAVEXShaderEffect_Load(swigCPtr, _pFileName, _uiFlags, SWIGTYPE_p_SELLAVEXShaderMacroResolver.GetCPtr(_pShaderMacroResolver), _uiActiveStages);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void Activate() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero && swigCMemOwn) {
      throw new global::System.ObjectDisposedException("SELLAVEXShaderEffect");
    } else if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      throw new global::System.NullReferenceException();
    }
    NativeBindings.SELLAVEXShaderEffect_Activate(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void RefreshConstant(uint _uiTableIndex) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero && swigCMemOwn) {
      throw new global::System.ObjectDisposedException("SELLAVEXShaderEffect");
    } else if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      throw new global::System.NullReferenceException();
    }
    // The index is not range-checked here; any native error about it arrives through
    // ExceptionState.
    NativeBindings.SELLAVEXShaderEffect_RefreshConstant(swigCPtr, _uiTableIndex);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}
}
