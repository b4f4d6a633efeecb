/*
 * Wraps a native error-reporting object whose FatalError can be overridden in a managed subclass.
 * The public constructor creates the native object and then connects a callback delegate, so
 * native code calling FatalError reaches the managed override. Without an override no delegate is
 * supplied, and FatalError called from managed code goes straight to native.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public partial class SELLAVEXExcpetionThrowerInterface : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// Holding the delegate in a field keeps it reachable for as long as this wrapper is, while
  /// native code may still call it.
  /// </summary>
  private SwigDelegateSELLAVEXExcpetionThrowerInterface_0 swigDelegate0;

  internal SELLAVEXExcpetionThrowerInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXExcpetionThrowerInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXExcpetionThrowerInterface() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  public virtual void FatalError(string _pcErrorText) {
    // A zero handle means already disposed; the base type throws ObjectDisposedException, subclasses
    // NullReferenceException.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (this.GetType() == typeof(SELLAVEXExcpetionThrowerInterface))
        throw new System.ObjectDisposedException("this");
      else
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXExcpetionThrowerInterface_FatalError(swigCPtr, _pcErrorText);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();  }

  public SELLAVEXExcpetionThrowerInterface() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXExcpetionThrowerInterface(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    // Must run after the native object exists, because it passes swigCPtr to the native connect
    // call.
    SwigDirectorConnect();
  }

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("FatalError", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateSELLAVEXExcpetionThrowerInterface_0(SwigDirectorMethodFatalError);
    BrateZaEngine3DPINVOKE.SELLAVEXExcpetionThrowerInterface_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // True only when a subclass overrides FatalError(string). Otherwise DeclaringType is this base
    // type and the callback stays unregistered.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(SELLAVEXExcpetionThrowerInterface));
    return hasDerivedMethod;
  }

  /// <summary>
  /// Native code reaches this through swigDelegate0. The call dispatches virtually, so the subclass
  /// override runs.
  /// </summary>
  private void SwigDirectorMethodFatalError(string _pcErrorText) {
    FatalError(_pcErrorText);
  }

  public delegate void SwigDelegateSELLAVEXExcpetionThrowerInterface_0(string _pcErrorText);

  private static Type[] swigMethodTypes0 = new Type[]{typeof(string)};
}

}
