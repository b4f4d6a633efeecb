using System;

namespace SciChart.Charting3D.Interop {

/// <summary>
/// The clip planes at the six faces of the axis cube, each a new plane the caller owns.
/// </summary>
public partial class BRATETORAxisPlaneCalculator {
  public SELLAVEXPlane GetPlanePositiveXY() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetPlanePositiveXY(swigCPtr);
    SELLAVEXPlane ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXPlane(cPtr, true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXPlane GetPlaneNegativeXY() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetPlaneNegativeXY(swigCPtr);
    SELLAVEXPlane ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXPlane(cPtr, true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXPlane GetPlanePositiveZY() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetPlanePositiveZY(swigCPtr);
    SELLAVEXPlane ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXPlane(cPtr, true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXPlane GetPlaneNegativeZY() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetPlaneNegativeZY(swigCPtr);
    SELLAVEXPlane ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXPlane(cPtr, true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXPlane GetPlanePositiveXZ() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetPlanePositiveXZ(swigCPtr);
    SELLAVEXPlane ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXPlane(cPtr, true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXPlane GetPlaneNegativeXZ() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetPlaneNegativeXZ(swigCPtr);
    SELLAVEXPlane ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXPlane(cPtr, true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
