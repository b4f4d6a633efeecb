/*
 * Wraps a native buffer descriptor record behind a handle so managed code can allocate it, read
 * and write its six fields, and release it. Each accessor forwards to a native getter or setter,
 * then rethrows any error the native side left in ExceptionState. Dispose, or else the finalizer,
 * deletes an owned record once and zeroes the handle.
 */
namespace SciChart.Charting2D.Interop {
    using System;
    

public class SELLAVEXBufferDescriptor : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper from being collected while a native call that received the handle
  /// is still running.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native record; Dispose clears it.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// With cMemoryOwn false the wrapper only borrows cPtr: Dispose zeroes the handle but deletes
  /// nothing.
  /// </summary>
  internal SELLAVEXBufferDescriptor(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero pointer instead of throwing.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(SELLAVEXBufferDescriptor obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXBufferDescriptor() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock and the zero-handle check make repeated or concurrent disposal delete the record at
    // most once.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete, so a later call will not delete again even if the delete
          // throws.
          swigCMemOwn = false;
          NativeBindings.delete_SELLAVEXBufferDescriptor(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  public uint m_uiSizeInBytes {
    set {
      NativeBindings.SELLAVEXBufferDescriptor_m_uiSizeInBytes_set(swigCPtr, value);
      // Native errors are held in ExceptionState during the call and are thrown here once it
      // returns.
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      // The value is read first, so a native failure discards it and throws instead.
      uint ret = NativeBindings.SELLAVEXBufferDescriptor_m_uiSizeInBytes_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public SELLAVEXBufferUsage m_Usage {
    set {
      // The enum crosses as its int value, and the getter's cast does not check that the int names
      // a member.
      NativeBindings.SELLAVEXBufferDescriptor_m_Usage_set(swigCPtr, (int)value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXBufferDescriptor_m_Usage_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (SELLAVEXBufferUsage)ret;
    } 
  }

  public uint m_uiBindFlags {
    set {
      NativeBindings.SELLAVEXBufferDescriptor_m_uiBindFlags_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.SELLAVEXBufferDescriptor_m_uiBindFlags_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiCPUAccessFlags {
    set {
      NativeBindings.SELLAVEXBufferDescriptor_m_uiCPUAccessFlags_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.SELLAVEXBufferDescriptor_m_uiCPUAccessFlags_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiMiscFlags {
    set {
      NativeBindings.SELLAVEXBufferDescriptor_m_uiMiscFlags_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.SELLAVEXBufferDescriptor_m_uiMiscFlags_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiStructureByteStride {
    set {
      NativeBindings.SELLAVEXBufferDescriptor_m_uiStructureByteStride_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.SELLAVEXBufferDescriptor_m_uiStructureByteStride_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native record and owns it; a native error is thrown only after the handle is
  /// stored.
  /// </summary>
  public SELLAVEXBufferDescriptor() : this(NativeBindings.new_SELLAVEXBufferDescriptor(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}
}
