/*
 * Holds a native set of GPU requirements exposed as read-write properties: a uint feature level
 * and threshold, a BGRA flag, a string and a char. It uses the same handle lifecycle as
 * GpuCapabilities. The public constructor creates and owns a native instance, while the internal
 * one adopts a pointer. Dispose or the finalizer deletes only owned objects and zeroes the handle.
 * Each property access is a direct NativeBindings call followed by a check that rethrows any
 * pending native exception.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

namespace SciChart.Charting2D.Interop {

public class GpuRequirements : IDisposable {
  /// <summary>
  /// The HandleRef ties the native pointer to this wrapper, so the wrapper is not collected while
  /// the pointer is in a native call.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GpuRequirements(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null maps to a zero handle, letting callers pass an absent requirements object to native code.
  /// </summary>
  internal static HandleRef GetHandle(GpuRequirements obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GpuRequirements() {
    FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// After the first call the handle is zero, so later calls skip the body entirely.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Non-owned pointers are never deleted here; the wrapper only drops its reference to them.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.DeleteGpuRequirements(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Values go straight to the native field with no range check on the managed side.
  /// </summary>
  public uint m_D3d11MinFeatureLevel {
    set {
      NativeBindings.GpuRequirementsSetD3d11MinFeatureLevel(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.GpuRequirementsGetD3d11MinFeatureLevel(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uLowVRamThreshold {
    set {
      NativeBindings.GpuRequirementsSetLowVRamThreshold(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.GpuRequirementsGetLowVRamThreshold(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bSupportBgra {
    set {
      NativeBindings.GpuRequirementsSetSupportBgra(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.GpuRequirementsGetSupportBgra(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// This string and m_cBlDelimiter are stored as separate native fields, and nothing in this class
  /// combines them.
  /// </summary>
  public string m_srtBlacklist {
    set {
      NativeBindings.GpuRequirementsSetBlacklist(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      string ret = NativeBindings.GpuRequirementsGetBlacklist(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// The NativeBindings accessor marshals the char, and the getter returns whatever the native
  /// field holds.
  /// </summary>
  public char m_cBlDelimiter {
    set {
      NativeBindings.GpuRequirementsSetBlDelimiter(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      char ret = NativeBindings.GpuRequirementsGetBlDelimiter(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// If NewGpuRequirements leaves a pending exception, it is thrown after the owning wrapper is
  /// built, so the caller never receives the instance.
  /// </summary>
  public GpuRequirements() : this(NativeBindings.NewGpuRequirements(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
