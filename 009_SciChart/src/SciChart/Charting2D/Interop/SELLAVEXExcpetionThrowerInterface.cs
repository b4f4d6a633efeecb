/*
 * Wraps a native error-reporting object in a managed handle so that a subclass can override
 * FatalError and receive calls from native code. The public constructor creates and owns the
 * native object. SwigInit then uses reflection to check whether the runtime type overrides
 * FatalError, and passes a delegate to native code. Native calls come back through
 * SwigDirectorFatalError into the virtual method. Dispose and the finalizer free the native object
 * only when this instance owns it, then zero the handle.
 */
namespace SciChart.Charting2D.Interop {
using System;
using System.Runtime.InteropServices;

public class SELLAVEXExcpetionThrowerInterface : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// Held in a field so the delegate given to native code stays reachable for the garbage
  /// collector; it stays null when FatalError is not overridden.
  /// </summary>
  private SwigDelegateSELLAVEXExcpetionThrowerInterface_0 swigDelegate0;

  public delegate void SwigDelegateSELLAVEXExcpetionThrowerInterface_0(string _pcErrorText);

  internal SELLAVEXExcpetionThrowerInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetCPtr(SELLAVEXExcpetionThrowerInterface obj) {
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

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // Frees only memory this instance owns, and clears the flag before deleting so a repeated
      // call does not delete again.
      if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        NativeBindings.delete_SELLAVEXExcpetionThrowerInterface(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  public virtual void FatalError(string _pcErrorText) {
    if (swigCPtr.Handle != IntPtr.Zero) {
        NativeBindings.SELLAVEXExcpetionThrowerInterface_FatalError(swigCPtr, _pcErrorText);
    } else if (swigCMemOwn)
      throw new System.ObjectDisposedException(ResourceStrings.GetString(38390));
    else
      throw new System.NullReferenceException();
    // Errors raised inside the native call are stored and rethrown here as managed exceptions.
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SELLAVEXExcpetionThrowerInterface() : this(NativeBindings.new_SELLAVEXExcpetionThrowerInterface(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    SwigInit();
  }

  private static Type[] swigMethodTypes0 = new Type[] { typeof(string) };
  private void SwigInit() {
    if (SwigDerivedClassHasMethod(ResourceStrings.GetString(38387), swigMethodTypes0))
      swigDelegate0 = new SwigDelegateSELLAVEXExcpetionThrowerInterface_0(SwigDirectorFatalError);
    // Runs after the chained constructor has set the handle; a null delegate is passed when no
    // override was found.
    NativeBindings.SELLAVEXExcpetionThrowerInterface_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(SELLAVEXExcpetionThrowerInterface));
    return hasDerivedMethod;
  }

  private void SwigDirectorFatalError(string _pcErrorText) {
    FatalError(_pcErrorText);
  }
}

}
