using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

/// <summary>
/// The clip planes at the six faces of the axis cube, each a new plane the caller owns.
/// </summary>
public partial class BRATETORAxisPlaneCalculator {
  public SELLAVEXPlane GetPlanePositiveXY() {
    return GetPlane(BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetPlanePositiveXY);
  }

  public SELLAVEXPlane GetPlaneNegativeXY() {
    return GetPlane(BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetPlaneNegativeXY);
  }

  public SELLAVEXPlane GetPlanePositiveZY() {
    return GetPlane(BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetPlanePositiveZY);
  }

  public SELLAVEXPlane GetPlaneNegativeZY() {
    return GetPlane(BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetPlaneNegativeZY);
  }

  public SELLAVEXPlane GetPlanePositiveXZ() {
    return GetPlane(BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetPlanePositiveXZ);
  }

  public SELLAVEXPlane GetPlaneNegativeXZ() {
    return GetPlane(BrateZaEngine3DPINVOKE.BRATETORAxisPlaneCalculator_GetPlaneNegativeXZ);
  }

  private SELLAVEXPlane GetPlane(Func<HandleRef, IntPtr> entryPoint) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    IntPtr cPtr = entryPoint(swigCPtr);
    SELLAVEXPlane ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXPlane(cPtr, true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
