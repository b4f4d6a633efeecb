/*
 * Wraps a native logger object so that a subclass can override Log and receive log messages
 * produced by native code. Construction creates and owns the native object. SwigInit then uses
 * reflection to find out whether the runtime type overrides Log, and if so connects
 * SwigDirectorLog as a callback. Native code passes the log type as an int, which SwigDirectorLog
 * casts back to eSELLAVEXLogType before calling the virtual Log.
 */
namespace SciChart.Charting2D.Interop {
using System;
using System.Runtime.InteropServices;

public class SELLAVEXLoggerInterface : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  private SwigDelegateSELLAVEXLoggerInterface_0 swigDelegate0;

  public delegate void SwigDelegateSELLAVEXLoggerInterface_0(string _pcLogText, int _logType);

  internal SELLAVEXLoggerInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetCPtr(SELLAVEXLoggerInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXLoggerInterface() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        NativeBindings.delete_SELLAVEXLoggerInterface(swigCPtr);
      }
      // Zeroing the handle makes later Log calls take the throwing branches instead of using a
      // freed pointer.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  public SELLAVEXLoggerInterface() : this(NativeBindings.new_SELLAVEXLoggerInterface(), true) {
    // Checked before SwigInit so that a failed native construction is reported before any callback
    // is connected.
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    SwigInit();
  }

  public virtual void Log(string _pcLogText, eSELLAVEXLogType _logType) {
    if (swigCPtr.Handle != IntPtr.Zero) {
        NativeBindings.SELLAVEXLoggerInterface_Log(swigCPtr, _pcLogText, (int)_logType);
    } else if (swigCMemOwn)
      throw new System.ObjectDisposedException(ResourceStrings.GetString(37377));
    else
      throw new System.NullReferenceException();
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  private static Type[] swigMethodTypes0 = new Type[] { typeof(string), typeof(eSELLAVEXLogType) };
  private void SwigInit() {
    if (SwigDerivedClassHasMethod(ResourceStrings.GetString(37386), swigMethodTypes0))
      swigDelegate0 = new SwigDelegateSELLAVEXLoggerInterface_0(SwigDirectorLog);
    NativeBindings.SELLAVEXLoggerInterface_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // True only when the matching Log(string, eSELLAVEXLogType) is declared in a subclass; the
    // base declaration gives false, so no callback delegate is created.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(SELLAVEXLoggerInterface));
    return hasDerivedMethod;
  }

  private void SwigDirectorLog(string _pcLogText, int _logType) {
    Log(_pcLogText, (eSELLAVEXLogType)_logType);
  }
}

}
