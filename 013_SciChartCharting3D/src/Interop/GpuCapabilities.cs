/*
 * Wraps a native GPU capabilities record in a managed IDisposable object. Each property reads or
 * writes one field of that record through a BrateZaEngine3DPINVOKE call on swigCPtr, then rethrows
 * any exception left pending by the native side. The public constructor allocates a new record,
 * while the internal constructor adopts a pointer supplied by other code, and swigCMemOwn records
 * which case applies. Release goes through Dispose, or through the finalizer if Dispose is never
 * called.
 */
namespace SciChart.Charting3D.Interop {

using global::System;
using global::System.Runtime.InteropServices;

public partial class GpuCapabilities : IDisposable {
  /// <summary>
  /// HandleRef pairs the native pointer with this wrapper, so the wrapper stays reachable for the
  /// length of each native call and cannot be finalized during it.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts the pointer as given, without copying the native record; cMemoryOwn says whether this
  /// wrapper takes responsibility for it.
  /// </summary>
  internal GpuCapabilities(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero pointer rather than throwing, so null can be passed straight
  /// into native calls.
  /// </summary>
  internal static HandleRef getCPtr(GpuCapabilities obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GpuCapabilities() {
SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);    Dispose(false);
  }

  /// <summary>
  /// Calls Dispose(true) first, then takes the object off the finalization queue so the finalizer
  /// cannot run Dispose(false) afterwards.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// No property keeps a managed copy: every get and set is a fresh native call, so a read always
  /// reflects the native record at that moment.
  /// </summary>
  public bool m_bD3d9Support {
    set {
      BrateZaEngine3DPINVOKE.GpuCapabilities_m_bD3d9Support_set(swigCPtr, value);
      // An error recorded by the native setter is rethrown here, so the caller sees it as a
      // managed exception straight after the write.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.GpuCapabilities_m_bD3d9Support_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool m_bD3d11Support {
    set {
      BrateZaEngine3DPINVOKE.GpuCapabilities_m_bD3d11Support_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.GpuCapabilities_m_bD3d11Support_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uAdapterDeviceId {
    set {
      BrateZaEngine3DPINVOKE.GpuCapabilities_m_uAdapterDeviceId_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.GpuCapabilities_m_uAdapterDeviceId_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool m_bLowVRam {
    set {
      BrateZaEngine3DPINVOKE.GpuCapabilities_m_bLowVRam_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.GpuCapabilities_m_bLowVRam_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool m_bBlacklisted {
    set {
      BrateZaEngine3DPINVOKE.GpuCapabilities_m_bBlacklisted_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.GpuCapabilities_m_bBlacklisted_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool m_bIsSoftware {
    set {
      BrateZaEngine3DPINVOKE.GpuCapabilities_m_bIsSoftware_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.GpuCapabilities_m_bIsSoftware_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The string is marshalled across the interop boundary on each get and set, so repeated reads
  /// repeat that conversion.
  /// </summary>
  public string m_srtLogMessages {
    set {
      BrateZaEngine3DPINVOKE.GpuCapabilities_m_srtLogMessages_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = BrateZaEngine3DPINVOKE.GpuCapabilities_m_srtLogMessages_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The this(...) call runs first, so the wrapper already holds the new owning pointer when any
  /// pending native exception is thrown here.
  /// </summary>
  public GpuCapabilities() : this(BrateZaEngine3DPINVOKE.new_GpuCapabilities(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
