/*
 * Wraps a native texture binding record with four signed integer fields and one unsigned flag
 * field, each read and written straight through NativeBindings. Every accessor rethrows any error
 * the native call left in ExceptionState. Ownership follows the cMemoryOwn flag given at
 * construction, and Dispose or the finalizer deletes an owned record once and then zeroes the
 * handle.
 */
namespace SciChart.Charting2D.Interop {
    using System;
    

public class SELLAVEXTextureBinding : IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// Decides whether disposal deletes the native record; Dispose turns it off before deleting.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wrapping with cMemoryOwn false leaves deletion to whoever owns cPtr.
  /// </summary>
  internal SELLAVEXTextureBinding(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero pointer for null so a missing binding can be passed to native code.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(SELLAVEXTextureBinding obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXTextureBinding() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    // The finalizer path calls Dispose(false), which does the same release work as Dispose(true).
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Locking on the instance serializes disposal, and the zero-handle test makes every call after
    // the first do nothing.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_SELLAVEXTextureBinding(swigCPtr);
        }
        // The handle is zeroed whether or not the record was owned, so borrowed wrappers also drop
        // the pointer.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  public int m_iTableIndex {
    set {
      // No range check happens here; a native error from the setter is rethrown on the next line.
      NativeBindings.SELLAVEXTextureBinding_m_iTableIndex_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXTextureBinding_m_iTableIndex_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iBindSlot {
    set {
      NativeBindings.SELLAVEXTextureBinding_m_iBindSlot_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXTextureBinding_m_iBindSlot_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iRegisterSpace {
    set {
      NativeBindings.SELLAVEXTextureBinding_m_iRegisterSpace_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXTextureBinding_m_iRegisterSpace_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Like the other int fields, negative values pass to and from native code unchanged.
  /// </summary>
  public int m_iSamplerBindIndex {
    set {
      NativeBindings.SELLAVEXTextureBinding_m_iSamplerBindIndex_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXTextureBinding_m_iSamplerBindIndex_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiShaderUsageFlags {
    set {
      NativeBindings.SELLAVEXTextureBinding_m_uiShaderUsageFlags_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.SELLAVEXTextureBinding_m_uiShaderUsageFlags_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates and owns a new native record; a native allocation error is thrown after the handle
  /// is stored.
  /// </summary>
  public SELLAVEXTextureBinding() : this(NativeBindings.new_SELLAVEXTextureBinding(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}
}
