/*
 * Wraps a native vertex-data record that holds three unsigned counters and a raw data pointer.
 * Each property reads or writes the native field directly through the handle, so nothing is cached
 * in managed code and a change made on the native side shows on the next read. The public
 * constructor allocates an owned record, while the internal constructor wraps an existing one with
 * the ownership chosen by the caller. Dispose deletes the record only when owned and then zeroes
 * the handle so that repeated calls do nothing.
 */
namespace SciChart.Charting2D.Interop
{

using System;
using System.Runtime.InteropServices;

public class BRATETORMappedVertexData : IDisposable {
  protected bool swigCMemOwn;
  private HandleRef swigCPtr;

  internal BRATETORMappedVertexData(global::System.IntPtr cPtr, bool cMemoryOwn)
  {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(BRATETORMappedVertexData obj)
  {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORMappedVertexData() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<BRATETORMappedVertexData>(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_BRATETORMappedVertexData(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The setter and getter each check the pending-exception slot after the native access, and the
  /// getter reads its value first so an exception wins over returning it.
  /// </summary>
  public uint m_uiSizeInByte {
    set {
      NativeMethods.BRATETORMappedVertexData_m_uiSizeInByte_set(swigCPtr, value);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeMethods.BRATETORMappedVertexData_m_uiSizeInByte_get(swigCPtr);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiVertexCount {
    set {
      NativeMethods.BRATETORMappedVertexData_m_uiVertexCount_set(swigCPtr, value);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeMethods.BRATETORMappedVertexData_m_uiVertexCount_get(swigCPtr);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiBeginRepeats {
    set {
      NativeMethods.BRATETORMappedVertexData_m_uiBeginRepeats_set(swigCPtr, value);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeMethods.BRATETORMappedVertexData_m_uiBeginRepeats_get(swigCPtr);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Stores the address as given; Dispose deletes only the record, and nothing in this class frees
  /// the memory _pData points to.
  /// </summary>
  public void SetPointer(IntPtr _pData) {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40775));
    else if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeMethods.BRATETORMappedVertexData_SetPointer(swigCPtr, _pData);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public IntPtr GetPointer() {
    // Returns whatever address the native record currently holds.
    IntPtr ret = NativeMethods.BRATETORMappedVertexData_GetPointer(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Creates a native record that this wrapper owns and deletes on Dispose.
  /// </summary>
  public BRATETORMappedVertexData() : this(NativeMethods.new_BRATETORMappedVertexData(), true) {
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

}

}
