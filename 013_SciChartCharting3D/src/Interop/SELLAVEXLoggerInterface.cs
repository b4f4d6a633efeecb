using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public partial class SELLAVEXLoggerInterface : IDisposable {
  /// <summary>
  /// Native object this wrapper points at; the handle also keeps this wrapper reachable while a
  /// native call that is passed it is running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only for instances made by the public constructor.
  /// </summary>
  protected bool swigCMemOwn;
  /// <summary>
  /// Held in a field so the delegate handed to native code is not collected while native code can
  /// still call it; null when no subclass overrides Log.
  /// </summary>
  private SwigDelegateSELLAVEXLoggerInterface_0 swigDelegate0;

  internal SELLAVEXLoggerInterface(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SELLAVEXLoggerInterface obj) {
    // A null wrapper maps to a zero native pointer, so callers can pass null through to native
    // code.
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

  /// <summary>
  /// Native object is created first, then any pending native exception is rethrown, and only then
  /// are the callbacks connected, because connecting needs a live pointer.
  /// </summary>
  public SELLAVEXLoggerInterface() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXLoggerInterface(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  public virtual void Log(string _pcLogText, eSELLAVEXLogType _logType) {
    // Zero handle means disposed. The base class reports
    // ObjectDisposedException, while subclasses get NullReferenceException.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (this.GetType() == typeof(SELLAVEXLoggerInterface))
        throw new System.ObjectDisposedException("this");
      else
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXLoggerInterface_Log(swigCPtr, _pcLogText, (int)_logType);
    // Exceptions raised while in native code are parked and rethrown here on the managed side.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();  }

  private void SwigDirectorConnect() {
    // A callback is registered only when a subclass overrides Log with this exact signature;
    // otherwise a null delegate is passed and native code keeps its own behaviour.
    if (SwigDerivedClassHasMethod("Log", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateSELLAVEXLoggerInterface_0(SwigDirectorMethodLog);
    BrateZaEngine3DPINVOKE.SELLAVEXLoggerInterface_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // DeclaringType is the base class unless a subclass overrides Log, so this is false for a
    // plain SELLAVEXLoggerInterface.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(SELLAVEXLoggerInterface));
    return hasDerivedMethod;
  }

  /// <summary>
  /// Entry point native code calls; the log type crosses as an int and is cast back to eSELLAVEXLogType
  /// without range checking.
  /// </summary>
  private void SwigDirectorMethodLog(string _pcLogText, int _logType) {
    Log(_pcLogText, (eSELLAVEXLogType)_logType);
  }

  public delegate void SwigDelegateSELLAVEXLoggerInterface_0(string _pcLogText, int _logType);

  /// <summary>
  /// Parameter types used to find the Log overload; they must match the public Log signature or the
  /// override is not detected.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[]{typeof(string), typeof(eSELLAVEXLogType)};
}

}
