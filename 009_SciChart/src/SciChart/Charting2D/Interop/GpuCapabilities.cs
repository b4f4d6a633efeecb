/*
 * Exposes a native record of GPU capability flags, an adapter device id and log text as read-write
 * properties. Each getter and setter calls its own NativeBindings accessor on the held handle,
 * then rethrows any exception the native side left pending. No value is cached in managed memory.
 * Instances either create and own a fresh native object through the public constructor or wrap an
 * existing pointer internally. Dispose and the finalizer delete the object only when it is owned,
 * then clear the handle.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

namespace SciChart.Charting2D.Interop {

public class GpuCapabilities : IDisposable {
  /// <summary>
  /// Native pointer paired with this wrapper. It becomes a zero handle once the wrapper is
  /// disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object. It is cleared before the deletion,
  /// so the deletion happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal GpuCapabilities(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Static, so a null wrapper reaches native code as a zero pointer instead of throwing.
  /// </summary>
  internal static HandleRef GetHandle(GpuCapabilities obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization. It then takes
  /// the same release path with disposing false.
  /// </summary>
  ~GpuCapabilities() {
    FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock and the zero-handle check mean that every Dispose call after the first finds a zero
  /// handle and skips the body.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.DeleteGpuCapabilities(swigCPtr);
        }
        // The handle is cleared for non-owned pointers too, so the wrapper stops referring to
        // native memory it did not delete.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The setter writes straight into the native object. The pending-exception check after the call
  /// turns a failure recorded on the native side into a managed exception.
  /// </summary>
  public bool m_bD3d9Support {
    set {
      NativeBindings.GpuCapabilitiesSetD3d9Support(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      // Reads the native field on every access. A pending exception is thrown instead of returning
      // ret.
      bool ret = NativeBindings.GpuCapabilitiesGetD3d9Support(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bD3d11Support {
    set {
      NativeBindings.GpuCapabilitiesSetD3d11Support(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.GpuCapabilitiesGetD3d11Support(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uAdapterDeviceId {
    set {
      NativeBindings.GpuCapabilitiesSetAdapterDeviceId(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.GpuCapabilitiesGetAdapterDeviceId(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bLowVRam {
    set {
      NativeBindings.GpuCapabilitiesSetLowVRam(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.GpuCapabilitiesGetLowVRam(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bBlacklisted {
    set {
      NativeBindings.GpuCapabilitiesSetBlacklisted(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.GpuCapabilitiesGetBlacklisted(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bIsSoftware {
    set {
      NativeBindings.GpuCapabilitiesSetIsSoftware(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.GpuCapabilitiesGetIsSoftware(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// The NativeBindings accessors convert the string between managed and native form. The getter
  /// returns whatever that accessor yields, with no caching.
  /// </summary>
  public string m_srtLogMessages {
    set {
      NativeBindings.GpuCapabilitiesSetLogMessages(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      string ret = NativeBindings.GpuCapabilitiesGetLogMessages(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Creates and owns a new native instance. The constructor chain runs first, so a pending
  /// exception from NewGpuCapabilities is thrown after the wrapper already holds the returned
  /// pointer.
  /// </summary>
  public GpuCapabilities() : this(NativeBindings.NewGpuCapabilities(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
