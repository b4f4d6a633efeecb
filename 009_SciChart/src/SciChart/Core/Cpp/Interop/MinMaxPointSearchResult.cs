/*
 * Declares five small wrappers, one per integer element type (uint, short, ushort, byte, sbyte),
 * around a native record holding a Min, a Max, a MinIndex and a MaxIndex. Every property getter
 * and setter goes straight to the native record through the stored pointer. Nothing is cached on
 * the managed side, and each access is one native call followed by a pending-exception check. A
 * record is created with the public constructor, handed by getCPtr to native code as a handle,
 * read or written through the properties, and released by Dispose or the finalizer. The five
 * classes share one layout and lifetime pattern and differ only in the value type of Min and Max.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Core.Cpp.Interop {

/// <summary>
/// uint record: Min and Max span 0 to 4294967295, while the indices stay int.
/// </summary>
class MinMaxPointSearchResultUInt32 : IDisposable {
  /// <summary>
  /// Pointer to the native record; every getter and setter on this instance uses it.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Lets interop code wrap a record it received; with cMemoryOwn false, disposing this wrapper
  /// leaves the record alive for its real owner.
  /// </summary>
  internal MinMaxPointSearchResultUInt32(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null maps to a zero handle, so a missing record reaches native code as a null pointer rather
  /// than failing here.
  /// </summary>
  internal static HandleRef getCPtr(MinMaxPointSearchResultUInt32 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MinMaxPointSearchResultUInt32() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Only a live pointer is released; after the first Dispose the handle is zero and this
      // branch is skipped.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_MinMaxPointSearchResultUInt32(swigCPtr);
        }
        // The pointer is cleared even when the record is not owned, so this wrapper stops
        // referring to memory it never controlled.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Index fields are int in every record type here, independent of the width of Min and Max.
  /// </summary>
  public int MinIndex { set {
      // Writes through to the native record at once; any pending native exception is thrown before
      // the setter returns.
      SciChartCorePINVOKE.MinMaxPointSearchResultUInt32_MinIndex_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      // Read fresh from native memory on each access, so a value stored by native code shows up
      // here without any refresh step.
      int ret = SciChartCorePINVOKE.MinMaxPointSearchResultUInt32_MinIndex_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int MaxIndex { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultUInt32_MaxIndex_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      int ret = SciChartCorePINVOKE.MinMaxPointSearchResultUInt32_MaxIndex_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A value written here is stored in the native record, where native code holding the handle from
  /// getCPtr sees it.
  /// </summary>
  public uint Min { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultUInt32_Min_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      uint ret = SciChartCorePINVOKE.MinMaxPointSearchResultUInt32_Min_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint Max { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultUInt32_Max_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      uint ret = SciChartCorePINVOKE.MinMaxPointSearchResultUInt32_Max_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a native record and takes ownership, so this wrapper's Dispose deletes it.
  /// </summary>
  public MinMaxPointSearchResultUInt32() : this(SciChartCorePINVOKE.new_MinMaxPointSearchResultUInt32(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }
}

/// <summary>
/// short record: Min and Max range from -32768 to 32767.
/// </summary>
class MinMaxPointSearchResultInt16 : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Stores the given address and ownership flag as they are; no native call is made.
  /// </summary>
  internal MinMaxPointSearchResultInt16(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MinMaxPointSearchResultInt16 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer path for wrappers that were never disposed explicitly.
  /// </summary>
  ~MinMaxPointSearchResultInt16() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock serialises concurrent Dispose calls on this instance.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_MinMaxPointSearchResultInt16(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Indices are still int here, so positions beyond 32767 fit even though the values cannot.
  /// </summary>
  public int MinIndex { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultInt16_MinIndex_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      int ret = SciChartCorePINVOKE.MinMaxPointSearchResultInt16_MinIndex_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int MaxIndex { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultInt16_MaxIndex_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      int ret = SciChartCorePINVOKE.MinMaxPointSearchResultInt16_MaxIndex_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Typed as short to match the record; an int value must be narrowed by the caller with a cast
  /// before it can be assigned.
  /// </summary>
  public short Min { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultInt16_Min_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      short ret = SciChartCorePINVOKE.MinMaxPointSearchResultInt16_Min_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public short Max { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultInt16_Max_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      short ret = SciChartCorePINVOKE.MinMaxPointSearchResultInt16_Max_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A pending native exception from allocation is thrown here, so the caller never receives the
  /// wrapper.
  /// </summary>
  public MinMaxPointSearchResultInt16() : this(SciChartCorePINVOKE.new_MinMaxPointSearchResultInt16(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }
}

/// <summary>
/// ushort record: Min and Max range from 0 to 65535.
/// </summary>
class MinMaxPointSearchResultUInt16 : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal MinMaxPointSearchResultUInt16(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// getCPtr is static so it can be called with a null instance.
  /// </summary>
  internal static HandleRef getCPtr(MinMaxPointSearchResultUInt16 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MinMaxPointSearchResultUInt16() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_MinMaxPointSearchResultUInt16(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public int MinIndex { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultUInt16_MinIndex_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      int ret = SciChartCorePINVOKE.MinMaxPointSearchResultUInt16_MinIndex_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int MaxIndex { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultUInt16_MaxIndex_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      int ret = SciChartCorePINVOKE.MinMaxPointSearchResultUInt16_MaxIndex_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Only 0 to 65535 fits: Min = 70000 does not compile without a cast, and an unchecked cast wraps
  /// it to 4464.
  /// </summary>
  public ushort Min { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultUInt16_Min_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      ushort ret = SciChartCorePINVOKE.MinMaxPointSearchResultUInt16_Min_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public ushort Max { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultUInt16_Max_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      // The ushort is copied out of native memory as a value, so later changes to the record do
      // not alter what was returned.
      ushort ret = SciChartCorePINVOKE.MinMaxPointSearchResultUInt16_Max_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public MinMaxPointSearchResultUInt16() : this(SciChartCorePINVOKE.new_MinMaxPointSearchResultUInt16(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }
}

/// <summary>
/// byte record: unsigned 8-bit values, with Min and Max from 0 to 255.
/// </summary>
class MinMaxPointSearchResultByte : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal MinMaxPointSearchResultByte(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MinMaxPointSearchResultByte obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MinMaxPointSearchResultByte() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_MinMaxPointSearchResultByte(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // GC.SuppressFinalize runs whether or not there was anything to release, so the finalizer is
      // skipped after any explicit Dispose.
      GC.SuppressFinalize(this);
    }
  }

  public int MinIndex { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultByte_MinIndex_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      int ret = SciChartCorePINVOKE.MinMaxPointSearchResultByte_MinIndex_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int MaxIndex { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultByte_MaxIndex_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      int ret = SciChartCorePINVOKE.MinMaxPointSearchResultByte_MaxIndex_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Unsigned, so an unchecked cast of the int 256 gives 0 and -1 gives 255.
  /// </summary>
  public byte Min { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultByte_Min_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      byte ret = SciChartCorePINVOKE.MinMaxPointSearchResultByte_Min_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The setter and getter are separate native calls; reading Max right after setting it makes a
  /// second native call rather than returning a managed copy.
  /// </summary>
  public byte Max { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultByte_Max_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      byte ret = SciChartCorePINVOKE.MinMaxPointSearchResultByte_Max_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public MinMaxPointSearchResultByte() : this(SciChartCorePINVOKE.new_MinMaxPointSearchResultByte(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }
}

/// <summary>
/// sbyte record: signed 8-bit values, with Min and Max from -128 to 127, the only 8-bit record here
/// that can hold negatives.
/// </summary>
class MinMaxPointSearchResultSByte : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal MinMaxPointSearchResultSByte(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MinMaxPointSearchResultSByte obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MinMaxPointSearchResultSByte() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_MinMaxPointSearchResultSByte(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public int MinIndex { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultSByte_MinIndex_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      int ret = SciChartCorePINVOKE.MinMaxPointSearchResultSByte_MinIndex_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same int index as the other records, so code that reads indices can treat all five types
  /// alike.
  /// </summary>
  public int MaxIndex { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultSByte_MaxIndex_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      int ret = SciChartCorePINVOKE.MinMaxPointSearchResultSByte_MaxIndex_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Typed sbyte, so an unchecked cast of 200 stores -56.
  /// </summary>
  public sbyte Min { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultSByte_Min_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      sbyte ret = SciChartCorePINVOKE.MinMaxPointSearchResultSByte_Min_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public sbyte Max { set {
      SciChartCorePINVOKE.MinMaxPointSearchResultSByte_Max_set(swigCPtr, value); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    } get {
      sbyte ret = SciChartCorePINVOKE.MinMaxPointSearchResultSByte_Max_get(swigCPtr); if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Creates and owns a native sbyte record; Dispose must run on it, directly or through the
  /// finalizer, to delete that record.
  /// </summary>
  public MinMaxPointSearchResultSByte() : this(SciChartCorePINVOKE.new_MinMaxPointSearchResultSByte(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }
}

}
