/*
 * Wraps a native interop object and exposes static entry points that start and stop a native 3D
 * engine, create and bind render targets, bracket a scene, wait for the GPU and report device
 * loss. Each call forwards to BrateZaEngine3DPINVOKE. If the native call left an exception
 * pending, it is retrieved and thrown right after the call returns, so native errors surface as
 * managed exceptions. Render targets come back as TSRWPFTarget wrappers that own their native
 * object.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public partial class SCRTWPFInterop : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SCRTWPFInterop(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef ties the native pointer to this wrapper, which keeps the wrapper reachable while a
    // P/Invoke call that receives it is running.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SCRTWPFInterop obj) {
    // A null wrapper maps to a zero pointer, so native code receives null instead of a managed
    // exception being thrown here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SCRTWPFInterop() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<SCRTWPFInterop>(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // SuppressFinalize stops the finalizer from running Dispose(false) a second time after an
    // explicit Dispose.
    GC.SuppressFinalize(this);
  }

  public static TSRWPFTarget CreateRenderTarget(int _iWidth, int _iHeight) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SCRTWPFInterop_CreateRenderTarget(_iWidth, _iHeight);
    // A zero pointer becomes null. Any other pointer gets a wrapper that owns the native target
    // (true), so disposing that wrapper releases the native object.
    TSRWPFTarget ret = (cPtr == IntPtr.Zero) ? null : new TSRWPFTarget(cPtr, true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static void BindTarget(TSRWPFTarget _pTarget) {
    // A null target is passed to native code as a zero pointer through getCPtr.
    BrateZaEngine3DPINVOKE.SCRTWPFInterop_BindTarget(TSRWPFTarget.getCPtr(_pTarget));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static bool TwisterInitEngine(uint _uPreferableDeviceId, uint multiSampleAntiAliasing, bool _bUseDirectX9) {
    bool ret = BrateZaEngine3DPINVOKE.SCRTWPFInterop_TwisterInitEngine(_uPreferableDeviceId, multiSampleAntiAliasing, _bUseDirectX9);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static void TwisterEngineShutdown() {
    BrateZaEngine3DPINVOKE.SCRTWPFInterop_TwisterEngineShutdown();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void BeginScene() {
    BrateZaEngine3DPINVOKE.SCRTWPFInterop_BeginScene();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void EndScene() {
    BrateZaEngine3DPINVOKE.SCRTWPFInterop_EndScene();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void StallUntilGPUIsIdle() {
    BrateZaEngine3DPINVOKE.SCRTWPFInterop_StallUntilGPUIsIdle();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static bool IsDeviceLost() {
    bool ret = BrateZaEngine3DPINVOKE.SCRTWPFInterop_IsDeviceLost();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The parameterless constructor allocates a new native object, and this wrapper owns it.
  /// </summary>
  public SCRTWPFInterop() : this(BrateZaEngine3DPINVOKE.new_SCRTWPFInterop(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
