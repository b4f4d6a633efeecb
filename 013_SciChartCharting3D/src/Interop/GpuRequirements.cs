/*
 * Holds adapter requirements in a native record, which GpuCapabilityTester.FindOptimalAdapter
 * receives by pointer through getCPtr. Each property reads or writes one native field through
 * BrateZaEngine3DPINVOKE and then rethrows any exception left pending by the native side. No value
 * is stored on the managed side, so the search sees whatever the native fields hold when the
 * pointer is passed.
 */
namespace SciChart.Charting3D.Interop {

using global::System;
using global::System.Runtime.InteropServices;

public partial class GpuRequirements : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True for instances built by the public constructor, which allocate their own native record.
  /// </summary>
  protected bool swigCMemOwn;

  internal GpuRequirements(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero pointer for null, which is what FindOptimalAdapter sends to native code when it
  /// is given no requirements.
  /// </summary>
  internal static HandleRef getCPtr(GpuRequirements obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was never called, reporting to the debug helper before calling
  /// Dispose(false).
  /// </summary>
  ~GpuRequirements() {
SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);    Dispose(false);
  }

  /// <summary>
  /// Dispose(true) runs before finalization is suppressed, so the finalizer cannot later call
  /// Dispose(false) on this object.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Every get and set is a separate native call; reading back after a write returns whatever the
  /// native field now holds.
  /// </summary>
  public uint m_D3d11MinFeatureLevel {
    set {
      BrateZaEngine3DPINVOKE.GpuRequirements_m_D3d11MinFeatureLevel_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.GpuRequirements_m_D3d11MinFeatureLevel_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uLowVRamThreshold {
    set {
      BrateZaEngine3DPINVOKE.GpuRequirements_m_uLowVRamThreshold_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.GpuRequirements_m_uLowVRamThreshold_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool m_bSupportBgra {
    set {
      BrateZaEngine3DPINVOKE.GpuRequirements_m_bSupportBgra_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.GpuRequirements_m_bSupportBgra_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The string is marshalled to and from the native field on every access rather than kept in the
  /// wrapper.
  /// </summary>
  public string m_srtBlacklist {
    set {
      BrateZaEngine3DPINVOKE.GpuRequirements_m_srtBlacklist_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = BrateZaEngine3DPINVOKE.GpuRequirements_m_srtBlacklist_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public char m_cBlDelimiter {
    set {
      BrateZaEngine3DPINVOKE.GpuRequirements_m_cBlDelimiter_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      char ret = BrateZaEngine3DPINVOKE.GpuRequirements_m_cBlDelimiter_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native record and takes ownership of it; any pending native exception is
  /// thrown after the wrapper fields are set.
  /// </summary>
  public GpuRequirements() : this(BrateZaEngine3DPINVOKE.new_GpuRequirements(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
