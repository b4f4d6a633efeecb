/*
 * Wraps a native licensing-result object that holds a boolean return value and an output string,
 * read and written through native binding calls. The public constructor creates the native object
 * and owns it. Dispose or the finalizer deletes it only when owned, then zeroes the handle.
 * GetNativeHandle hands the pointer to native calls. After each native call the binding's
 * exception dispatcher is consulted.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

namespace SciChart.Core.Cpp.Interop {

public class LicensingMethodResultOutStringRetBool : IDisposable {

  /// <summary>
  /// Native pointer, wrapped so this object stays reachable while a call uses it; it becomes zero
  /// after disposal.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object itself.
  /// </summary>
  protected bool swigCMemOwn;

  internal LicensingMethodResultOutStringRetBool(IntPtr cPtr, bool cMemoryOwn) {
    this.swigCMemOwn = cMemoryOwn;
    this.swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetNativeHandle(LicensingMethodResultOutStringRetBool obj) {
    // A null wrapper maps to a zero handle rather than throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~LicensingMethodResultOutStringRetBool() {
    FinalizerDebugHelper.DebugFinalizer<LicensingMethodResultOutStringRetBool>(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock stops Dispose and the finalizer from deleting the same native object twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // Ownership is cleared before the delete, so a repeat call skips it.
          swigCMemOwn = false;
          SciChartNativeBindings.delete_LicensingMethodResultOutStringRetBool(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public bool ReturnValue {
    set {
      SciChartNativeBindings.LicensingMethodResultOutStringRetBool_ReturnValue_set(swigCPtr, value);
      if (SciChartNativeBindings.ExceptionDispatcher.HasNoPendingException)
        { throw SciChartNativeBindings.ExceptionDispatcher.TakePendingException(); }
    } 
    get {
      bool ret = SciChartNativeBindings.LicensingMethodResultOutStringRetBool_ReturnValue_get(swigCPtr);
      if (SciChartNativeBindings.ExceptionDispatcher.HasNoPendingException)
        { throw SciChartNativeBindings.ExceptionDispatcher.TakePendingException(); }
      return ret;
    } 
  }

  public string OutString {
    set {
      SciChartNativeBindings.LicensingMethodResultOutStringRetBool_OutString_set(swigCPtr, value);
      if (SciChartNativeBindings.ExceptionDispatcher.HasNoPendingException)
        { throw SciChartNativeBindings.ExceptionDispatcher.TakePendingException(); }
    } 
    get {
      string ret = SciChartNativeBindings.LicensingMethodResultOutStringRetBool_OutString_get(swigCPtr);
      if (SciChartNativeBindings.ExceptionDispatcher.HasNoPendingException)
        { throw SciChartNativeBindings.ExceptionDispatcher.TakePendingException(); }
      return ret;
    } 
  }

  /// <summary>
  /// The native object is created first and passed in with ownership set to true.
  /// </summary>
  public LicensingMethodResultOutStringRetBool() : this(SciChartNativeBindings.new_LicensingMethodResultOutStringRetBool(), true) {
    if (SciChartNativeBindings.ExceptionDispatcher.HasNoPendingException)
      { throw SciChartNativeBindings.ExceptionDispatcher.TakePendingException(); }
  }

}

}
