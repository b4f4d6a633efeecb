using System;
using System.Runtime.InteropServices;

/// <summary>
/// Managed wrapper over a native coordinate scale, the base an affine or transform calculator maps from.
/// </summary>
public class NativeCoordinateScale : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal NativeCoordinateScale(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandleRef(NativeCoordinateScale obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~NativeCoordinateScale() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Frees the native object once, and only when this wrapper owns it.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChart.Charting2D.Interop.NativeMethods.delete_NativeCoordinateScale(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }
}
