namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public partial class BRATETORRenderPassInfo : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETORRenderPassInfo(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORRenderPassInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORRenderPassInfo() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  private void CheckHandle() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
  }

  public virtual BRATETORCoordinateCalculator GetXCalc() {
    CheckHandle();
    IntPtr cPtr = (SwigDerivedClassHasMethod("GetXCalc", swigMethodTypes0) ? BrateZaEngine3DPINVOKE.BRATETORRenderPassInfo_GetXCalcSwigExplicitBRATETORRenderPassInfo(swigCPtr) : BrateZaEngine3DPINVOKE.BRATETORRenderPassInfo_GetXCalc(swigCPtr));
    BRATETORCoordinateCalculator ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORCoordinateCalculator(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual BRATETORCoordinateCalculator GetYCalc() {
    CheckHandle();
    IntPtr cPtr = (SwigDerivedClassHasMethod("GetYCalc", swigMethodTypes1) ? BrateZaEngine3DPINVOKE.BRATETORRenderPassInfo_GetYCalcSwigExplicitBRATETORRenderPassInfo(swigCPtr) : BrateZaEngine3DPINVOKE.BRATETORRenderPassInfo_GetYCalc(swigCPtr));
    BRATETORCoordinateCalculator ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORCoordinateCalculator(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual BRATETORCoordinateCalculator GetZCalc() {
    CheckHandle();
    IntPtr cPtr = (SwigDerivedClassHasMethod("GetZCalc", swigMethodTypes2) ? BrateZaEngine3DPINVOKE.BRATETORRenderPassInfo_GetZCalcSwigExplicitBRATETORRenderPassInfo(swigCPtr) : BrateZaEngine3DPINVOKE.BRATETORRenderPassInfo_GetZCalc(swigCPtr));
    BRATETORCoordinateCalculator ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORCoordinateCalculator(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool GetHasChanges() {
    CheckHandle();
    bool ret = (SwigDerivedClassHasMethod("GetHasChanges", swigMethodTypes3) ? BrateZaEngine3DPINVOKE.BRATETORRenderPassInfo_GetHasChangesSwigExplicitBRATETORRenderPassInfo(swigCPtr) : BrateZaEngine3DPINVOKE.BRATETORRenderPassInfo_GetHasChanges(swigCPtr));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BRATETORRenderPassInfo() : this(BrateZaEngine3DPINVOKE.new_BRATETORRenderPassInfo(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("GetXCalc", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateBRATETORRenderPassInfo_0(SwigDirectorMethodGetXCalc);
    if (SwigDerivedClassHasMethod("GetYCalc", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateBRATETORRenderPassInfo_1(SwigDirectorMethodGetYCalc);
    if (SwigDerivedClassHasMethod("GetZCalc", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateBRATETORRenderPassInfo_2(SwigDirectorMethodGetZCalc);
    if (SwigDerivedClassHasMethod("GetHasChanges", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateBRATETORRenderPassInfo_3(SwigDirectorMethodGetHasChanges);
    BrateZaEngine3DPINVOKE.BRATETORRenderPassInfo_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(BRATETORRenderPassInfo));
    return hasDerivedMethod;
  }

  private IntPtr SwigDirectorMethodGetXCalc() {
    return BRATETORCoordinateCalculator.getCPtr(GetXCalc()).Handle;
  }

  private IntPtr SwigDirectorMethodGetYCalc() {
    return BRATETORCoordinateCalculator.getCPtr(GetYCalc()).Handle;
  }

  private IntPtr SwigDirectorMethodGetZCalc() {
    return BRATETORCoordinateCalculator.getCPtr(GetZCalc()).Handle;
  }

  private bool SwigDirectorMethodGetHasChanges() {
    return GetHasChanges();
  }

  public delegate IntPtr SwigDelegateBRATETORRenderPassInfo_0();
  public delegate IntPtr SwigDelegateBRATETORRenderPassInfo_1();
  public delegate IntPtr SwigDelegateBRATETORRenderPassInfo_2();
  public delegate bool SwigDelegateBRATETORRenderPassInfo_3();

  private SwigDelegateBRATETORRenderPassInfo_0 swigDelegate0;
  private SwigDelegateBRATETORRenderPassInfo_1 swigDelegate1;
  private SwigDelegateBRATETORRenderPassInfo_2 swigDelegate2;
  private SwigDelegateBRATETORRenderPassInfo_3 swigDelegate3;

  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  private static Type[] swigMethodTypes2 = new Type[] {  };
  private static Type[] swigMethodTypes3 = new Type[] {  };
}

}
