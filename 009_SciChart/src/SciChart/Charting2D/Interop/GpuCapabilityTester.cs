/*
 * Wraps one native GPU capability tester behind a HandleRef and forwards each call to the matching
 * NativeMethods entry point. Every member first checks that the handle is non-zero, then calls
 * native code, then rethrows any exception the native side recorded in
 * NativeMethods.ExceptionState. The swigCMemOwn flag decides whether Dispose deletes the native
 * object or only forgets the pointer. Callers typically set the output flags, call
 * FindOptimalAdapter and then dispose the tester.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

public class GpuCapabilityTester : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable while a native call that uses the pointer is in
  /// progress, so the finalizer cannot run partway through that call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper is responsible for deleting the native object; Dispose clears it
  /// before deleting, so the delete runs at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing pointer; with cMemoryOwn false, Dispose only zeroes the handle and leaves
  /// the native object alone.
  /// </summary>
  internal GpuCapabilityTester(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetNativeHandle(GpuCapabilityTester obj) {
    // A null wrapper becomes a zero handle, so native code receives a null pointer instead of the
    // managed side throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GpuCapabilityTester() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    // Passes false so that only the native release runs; an owned native object is still deleted
    // if Dispose was never called.
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Locking on the instance stops two Dispose calls from both seeing a non-zero handle and
    // deleting twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_GpuCapabilityTester(swigCPtr);
        }
        // The handle is zeroed even when not owned, so every later call fails the zero check
        // below.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public bool GetOutputToDebug() {
    // Because Dispose clears swigCMemOwn, a disposed wrapper takes the NullReferenceException
    // path; ObjectDisposedException needs a zero handle with ownership still set.
    if(swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39980));
      throw new global::System.NullReferenceException();
    }
    bool ret = NativeMethods.GpuCapabilityTester_GetOutputToDebug(swigCPtr);
    // Native failures are stored rather than thrown across the boundary, so each call must check
    // and rethrow them straight away.
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return ret;
  }

  public void SetOutputToDebug(bool _bValue) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39977));
      throw new global::System.NullReferenceException();
    }
    NativeMethods.GpuCapabilityTester_SetOutputToDebug(swigCPtr, _bValue);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public bool GetOutputToConsole() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39954));
      throw new global::System.NullReferenceException();
    }
    bool ret = NativeMethods.GpuCapabilityTester_GetOutputToConsole(swigCPtr);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return ret;
  }

  public void SetOutputToConsole(bool _bValue) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39967));
      throw new global::System.NullReferenceException();
    }
    NativeMethods.GpuCapabilityTester_SetOutputToConsole(swigCPtr, _bValue);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public bool GetOutputToFile() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39960));
      throw new global::System.NullReferenceException();
    }
    bool ret = NativeMethods.GpuCapabilityTester_GetOutputToFile(swigCPtr);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return ret;
  }

  public void SetOutputToFile(bool _bValue) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39941));
      throw new global::System.NullReferenceException();
    }
    NativeMethods.GpuCapabilityTester_SetOutputToFile(swigCPtr, _bValue);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public bool GetOutputToString() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39950));
      throw new global::System.NullReferenceException();
    }
    bool ret = NativeMethods.GpuCapabilityTester_GetOutputToString(swigCPtr);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return ret;
  }

  public void SetOutputToString(bool _bValue) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(39947));
      throw new global::System.NullReferenceException();
    }
    NativeMethods.GpuCapabilityTester_SetOutputToString(swigCPtr, _bValue);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public GpuCapabilities FindOptimalAdapter(GpuRequirements _Reqs) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40948));
      throw new global::System.NullReferenceException();
    }
    // The requirements are passed by handle, so a null _Reqs reaches native code as a null
    // pointer; the result is wrapped with true as the second argument.
    GpuCapabilities ret = new GpuCapabilities(NativeMethods.GpuCapabilityTester_FindOptimalAdapter(swigCPtr, GpuRequirements.GetHandle(_Reqs)), true);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Creates a new native object and owns it; a native construction error is rethrown from this
  /// constructor after the wrapper has already taken the pointer.
  /// </summary>
  public GpuCapabilityTester() : this(NativeMethods.new_GpuCapabilityTester(), true) {
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

}

}
