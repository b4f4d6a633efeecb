/*
 * Wraps a native record with eight fields: a string, an enum and six integers. Each property reads
 * or writes the native field directly through NativeBindings, so the values live in native memory
 * and nothing is cached on the managed side. Errors raised by a native accessor are recorded in
 * ExceptionState and rethrown once the call returns. The public constructor allocates and owns a
 * record, while the internal one can wrap a record owned elsewhere; disposal deletes only an owned
 * record.
 */
namespace SciChart.Charting2D.Interop {
    using System;
    

public class SELLAVEXShaderResource : IDisposable {
  /// <summary>
  /// Paired with this wrapper so the wrapper stays reachable for the duration of each native call.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// A wrapper built with cMemoryOwn false never deletes cPtr, so its owner must keep the record
  /// alive for every use of this wrapper.
  /// </summary>
  internal SELLAVEXShaderResource(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps null to a zero pointer so callers can pass an absent resource.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(SELLAVEXShaderResource obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXShaderResource() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    // Reached only when Dispose was never called, because Dispose suppresses finalization.
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The public Dispose and the finalizer both end here, and the lock with the zero-handle test
    // limits deletion to one time.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_SELLAVEXShaderResource(swigCPtr);
        }
        // Zeroed for borrowed records too, so this wrapper stops referring to the record.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  public string m_acName {
    set {
      // The managed string is handed to NativeBindings, and how it is stored is decided on the
      // native side.
      NativeBindings.SELLAVEXShaderResource_m_acName_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      string ret = NativeBindings.SELLAVEXShaderResource_m_acName_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public eSELLAVEXShaderConstantType m_Type {
    set {
      // Stored as int; the getter casts back without checking that the value names an enum member.
      NativeBindings.SELLAVEXShaderResource_m_Type_set(swigCPtr, (int)value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXShaderResource_m_Type_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (eSELLAVEXShaderConstantType)ret;
    } 
  }

  public uint m_uiSizeInBytes {
    set {
      NativeBindings.SELLAVEXShaderResource_m_uiSizeInBytes_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.SELLAVEXShaderResource_m_uiSizeInBytes_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiOffset {
    set {
      NativeBindings.SELLAVEXShaderResource_m_uiOffset_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.SELLAVEXShaderResource_m_uiOffset_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiStageUsageFlags {
    set {
      NativeBindings.SELLAVEXShaderResource_m_uiStageUsageFlags_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.SELLAVEXShaderResource_m_uiStageUsageFlags_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// The slot, register space and parent index fields are signed, unlike the size, offset and flag
  /// fields, so negative values pass through unchanged.
  /// </summary>
  public int m_iBindSlot {
    set {
      NativeBindings.SELLAVEXShaderResource_m_iBindSlot_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXShaderResource_m_iBindSlot_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iRegisterSpace {
    set {
      NativeBindings.SELLAVEXShaderResource_m_iRegisterSpace_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXShaderResource_m_iRegisterSpace_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iParentIndex {
    set {
      NativeBindings.SELLAVEXShaderResource_m_iParentIndex_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXShaderResource_m_iParentIndex_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Creates an owned native record; if native construction reports an error, the exception is
  /// thrown after the handle is stored.
  /// </summary>
  public SELLAVEXShaderResource() : this(NativeBindings.new_SELLAVEXShaderResource(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}
}
