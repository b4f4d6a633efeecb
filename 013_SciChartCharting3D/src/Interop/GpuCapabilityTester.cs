/*
 * Wraps a native tester object. Four get/set pairs toggle native flags named debug, console, file
 * and string, and FindOptimalAdapter passes a GpuRequirements record to the native side and
 * returns the result as a new owning GpuCapabilities wrapper. Every method follows the same three
 * steps: it refuses a zero handle, calls into BrateZaEngine3DPINVOKE, and then rethrows any
 * exception left pending by the native side. The flags and the search live entirely in native
 * state shared through swigCPtr.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public partial class GpuCapabilityTester : IDisposable {
  /// <summary>
  /// Every method here checks this handle before calling into native code, so no native call is
  /// made with a zero pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides which exception a zero handle raises in the method guards below.
  /// </summary>
  protected bool swigCMemOwn;

  internal GpuCapabilityTester(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(GpuCapabilityTester obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was never called; it reports the object to the debug helper before
  /// calling Dispose(false).
  /// </summary>
  ~GpuCapabilityTester() {
SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);    Dispose(false);
  }

  /// <summary>
  /// Suppressing finalization after Dispose(true) keeps the finalizer from repeating the release.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  public bool GetOutputToDebug() {
    // A zero handle on an owning wrapper is reported as ObjectDisposedException; on a non-owning
    // wrapper it is reported as NullReferenceException. For example, a tester built by the public
    // constructor, with ownership true, whose handle is zero throws ObjectDisposedException.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    // The flag is read from the native object on each call; nothing is cached in the wrapper.
    bool ret = BrateZaEngine3DPINVOKE.GpuCapabilityTester_GetOutputToDebug(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetOutputToDebug(bool _bValue) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    // The new value goes straight to the native object; the pending-exception check that follows
    // reports any native failure to the caller.
    BrateZaEngine3DPINVOKE.GpuCapabilityTester_SetOutputToDebug(swigCPtr, _bValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool GetOutputToConsole() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    bool ret = BrateZaEngine3DPINVOKE.GpuCapabilityTester_GetOutputToConsole(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetOutputToConsole(bool _bValue) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.GpuCapabilityTester_SetOutputToConsole(swigCPtr, _bValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool GetOutputToFile() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    bool ret = BrateZaEngine3DPINVOKE.GpuCapabilityTester_GetOutputToFile(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetOutputToFile(bool _bValue) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.GpuCapabilityTester_SetOutputToFile(swigCPtr, _bValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool GetOutputToString() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    bool ret = BrateZaEngine3DPINVOKE.GpuCapabilityTester_GetOutputToString(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetOutputToString(bool _bValue) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.GpuCapabilityTester_SetOutputToString(swigCPtr, _bValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public GpuCapabilities FindOptimalAdapter(GpuRequirements _Reqs) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    // A null _Reqs is sent as a zero pointer through getCPtr. The returned pointer is wrapped with
    // ownership true, so the caller owns the new GpuCapabilities and should dispose it. If a
    // native exception is pending, that wrapper has already been built and is left to its
    // finalizer.
    GpuCapabilities ret = new GpuCapabilities(BrateZaEngine3DPINVOKE.GpuCapabilityTester_FindOptimalAdapter(swigCPtr, GpuRequirements.getCPtr(_Reqs)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Allocates a new native tester and takes ownership of it; a pending native exception is thrown
  /// only after the wrapper fields are set.
  /// </summary>
  public GpuCapabilityTester() : this(BrateZaEngine3DPINVOKE.new_GpuCapabilityTester(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
