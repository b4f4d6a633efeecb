namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Managed wrapper over a native vector of ints, which the native resamplers fill with the
/// indices of the points they keep.
/// </summary>
public class IntVector : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IntVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IntVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IntVector() {
    Dispose();
  }

  /// <summary>
  /// Frees the native vector once, when this wrapper owns it.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_IntVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public IntVector() : this(SciChartCorePINVOKE.new_IntVector(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public int Count {
    get {
      int ret = (int)SciChartCorePINVOKE.IntVector_size(swigCPtr);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public void Clear() {
    SciChartCorePINVOKE.IntVector_Clear(swigCPtr);
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  static IntVector() {
    CoreDllLoader.TryLoadCoreLibrary();
  }
}

}
