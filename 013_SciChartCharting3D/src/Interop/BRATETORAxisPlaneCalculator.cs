/*
 * Wraps a native axis-plane calculator object that the managed code reaches through the
 * BrateZaEngine3DPINVOKE entry points. All members share one native pointer held in swigCPtr. Each
 * method first checks that the pointer is non-zero, then forwards its arguments, then rethrows any
 * exception the native call left pending. SetSize sends three extents, the nine getters return a
 * width, height or depth for the XY, ZY or XZ plane, and six methods hand a SELLAVEXMatrix4 to the
 * native side. Dispose and the finalizer both route into Dispose(bool).
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {
public partial class BRATETORAxisPlaneCalculator : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable for the length of each native call, so the finalizer
  /// cannot run while the pointer is in use. A zero handle is how the guards recognise an unusable
  /// wrapper.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper owns the native object, which the public constructor always sets. The
  /// guards also read it to choose between ObjectDisposedException and NullReferenceException.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer. Passing cMemoryOwn as false marks the native object as owned
  /// elsewhere.
  /// </summary>
  internal BRATETORAxisPlaneCalculator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so callers that pass a null calculator send a null
  /// pointer instead of failing with a managed NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORAxisPlaneCalculator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization. It reports
  /// through FinalizerDebugHelper before calling Dispose(false).
  /// </summary>
  ~BRATETORAxisPlaneCalculator() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  /// <summary>
  /// Calls GC.SuppressFinalize after Dispose(true), so the finalizer will not run Dispose a second
  /// time.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Creates a new native object and marks it as owned. Native errors are queued rather than thrown
  /// across the boundary, so the pending check right after construction turns them into managed
  /// exceptions.
  /// </summary>
  public BRATETORAxisPlaneCalculator() : this(BrateZaEngine3DPINVOKE.new_BRATETORAxisPlaneCalculator(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwards the three extents unchanged. Nothing here rejects zero, negative or NaN sizes.
  /// </summary>
  public void SetSize(float _fSizeX, float _fSizeY, float _fSizeZ) {
    // With a zero handle, an owned wrapper reports ObjectDisposedException. A non-owned one, such
    // as a wrapper built from IntPtr.Zero with cMemoryOwn false, reports NullReferenceException
    // instead.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_SetSize(swigCPtr, _fSizeX, _fSizeY, _fSizeZ);
    // Without this check, a native failure would go unnoticed and be thrown only by whichever
    // later call happened to check for it.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The nine Get methods are plain reads that return the native float unchanged, with the same
  /// guard and pending-exception check as SetSize.
  /// </summary>
  public float GetWidthXY() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    // The result is held in a local so the pending exception is checked before anything is
    // returned. A failed call therefore throws instead of returning a meaningless value.
    float retVal = BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetWidthXY(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public float GetWidthZY() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    float retVal = BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetWidthZY(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public float GetWidthXZ() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    float retVal = BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetWidthXZ(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public float GetHeightXY() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    float retVal = BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetHeightXY(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public float GetHeightZY() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    float retVal = BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetHeightZY(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public float GetHeightXZ() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    float retVal = BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetHeightXZ(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public float GetDepthXY() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    float retVal = BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetDepthXY(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public float GetDepthZY() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    float retVal = BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetDepthZY(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public float GetDepthXZ() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    float retVal = BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetDepthXZ(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  /// <summary>
  /// The matrix is passed by native pointer, so the native side works on the caller's SELLAVEXMatrix4
  /// rather than on a copy made here. The Positive and Negative variants differ only in which
  /// native entry point they call.
  /// </summary>
  public void ApplyTransformPositiveXY(SELLAVEXMatrix4 _mTransform) {
    // Same zero-handle guard as the getters. It runs before the matrix is touched, so a disposed
    // calculator throws even when the matrix is valid.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    // getCPtr turns a null matrix into IntPtr.Zero instead of throwing on the managed side.
    BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_ApplyTransformPositiveXY(swigCPtr, SELLAVEXMatrix4.getCPtr(_mTransform));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The negative counterpart for the XY plane, with the same guard and matrix passing.
  /// </summary>
  public void ApplyTransformNegativeXY(SELLAVEXMatrix4 _mTransform) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_ApplyTransformNegativeXY(swigCPtr, SELLAVEXMatrix4.getCPtr(_mTransform));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Calls the same pattern for the ZY plane.
  /// </summary>
  public void ApplyTransformPositiveZY(SELLAVEXMatrix4 _mTransform) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_ApplyTransformPositiveZY(swigCPtr, SELLAVEXMatrix4.getCPtr(_mTransform));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The negative counterpart for the ZY plane.
  /// </summary>
  public void ApplyTransformNegativeZY(SELLAVEXMatrix4 _mTransform) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_ApplyTransformNegativeZY(swigCPtr, SELLAVEXMatrix4.getCPtr(_mTransform));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Calls the same pattern for the XZ plane.
  /// </summary>
  public void ApplyTransformPositiveXZ(SELLAVEXMatrix4 _mTransform) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_ApplyTransformPositiveXZ(swigCPtr, SELLAVEXMatrix4.getCPtr(_mTransform));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The negative counterpart for the XZ plane, and the last of the six transform entry points.
  /// </summary>
  public void ApplyTransformNegativeXZ(SELLAVEXMatrix4 _mTransform) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_ApplyTransformNegativeXZ(swigCPtr, SELLAVEXMatrix4.getCPtr(_mTransform));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
