/*
 * Wraps a native engine-callbacks object so managed code can drive it through the
 * SELLAVEXEngineCallbacks interface. The native pointer is kept in a HandleRef, and the base class
 * receives an upcast form of the same pointer. Each instance method checks the handle, forwards
 * the call and its arguments to a matching NativeMethods entry point, and then rethrows any
 * exception the native side left in NativeMethods.ExceptionState. Wrappers made by the public
 * constructor own their native object and delete it on Dispose. Wrappers returned by GetCallBacks
 * and GetInstance do not own it, so their Dispose only clears the handle.
 */
namespace SciChart.Charting2D.Interop
{

using System;
using System.Runtime.InteropServices;

public class BRATETOR2DCallbacks : SELLAVEXEngineCallbacks {
  /// <summary>
  /// Holds the pointer as this class sees it, and every BRATETOR2DCallbacks_ call receives it,
  /// while the base constructor is handed the address converted by the upcast call.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn goes to the base and decides whether Dispose deletes the native object (true) or
  /// only forgets the pointer (false).
  /// </summary>
  internal BRATETOR2DCallbacks(global::System.IntPtr cPtr, bool cMemoryOwn) : base(NativeMethods.BRATETOR2DCallbacks_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so native code receives a null pointer instead of the
  /// call failing in managed code.
  /// </summary>
  internal static HandleRef GetHandle(BRATETOR2DCallbacks obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Under the lock, the ownership flag is cleared before the delete and the handle is zeroed
  /// afterwards, so a second Dispose deletes nothing; base.Dispose still runs each time so the base
  /// can release its side.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_BRATETOR2DCallbacks(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public BRATETOR2DCallbacks() : this(NativeMethods.new_BRATETOR2DCallbacks(), true) {
    // The native constructor reports failure through the pending-exception slot rather than by
    // return value, so the slot is checked before the object is used.
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public override void OnInitEngine(SWIGTYPE_p_SELLAVEXEngine _pEngine) {
    // A zero handle with ownership still set throws ObjectDisposedException, and a zero handle
    // without ownership throws NullReferenceException; this same guard opens every instance method
    // below.
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40838));
    else if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    // The engine argument is converted to its handle; nothing on the managed side holds or
    // releases that engine.
    NativeMethods.BRATETOR2DCallbacks_OnInitEngine(swigCPtr, SWIGTYPE_p_SELLAVEXEngine.GetHandleRef(_pEngine));
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public override void OnShutdownEngine(SWIGTYPE_p_SELLAVEXEngine _pEngine) {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40835));
    else if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeMethods.BRATETOR2DCallbacks_OnShutdownEngine(swigCPtr, SWIGTYPE_p_SELLAVEXEngine.GetHandleRef(_pEngine));
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public override void OnUpdate(float _fDeltaTime) {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40844));
    else if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    // The delta time reaches native code unchanged; no range or sign check happens here.
    NativeMethods.BRATETOR2DCallbacks_OnUpdate(swigCPtr, _fDeltaTime);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public override void OnDrawInterface() {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40841));
    else if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeMethods.BRATETOR2DCallbacks_OnDrawInterface(swigCPtr);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public override void OnDrawFrame() {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40818));
    else if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeMethods.BRATETOR2DCallbacks_OnDrawFrame(swigCPtr);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public override void OnTouchEvent(int x, int y, eSELLAVEXTouchEventType _type, int _TouchIndex) {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40831));
    else if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    // The enum is passed as its int value, because the native entry point takes a plain integer
    // for the event type.
    NativeMethods.BRATETOR2DCallbacks_OnTouchEvent(swigCPtr, x, y, (int)_type, _TouchIndex);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public override void OnTouchDelta(float _fx, float _fy, int type) {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40824));
    else if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeMethods.BRATETOR2DCallbacks_OnTouchDelta(swigCPtr, _fx, _fy, type);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public override void OnEvent(SWIGTYPE_p_SELLAVEXEvent _event) {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40805));
    else if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    // The event is converted with GetCPtr, whereas the engine arguments above use GetHandleRef.
    NativeMethods.BRATETOR2DCallbacks_OnEvent(swigCPtr, SWIGTYPE_p_SELLAVEXEvent.GetCPtr(_event));
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public override void OnFileSystemInitialized() {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40814));
    else if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeMethods.BRATETOR2DCallbacks_OnFileSystemInitialized(swigCPtr);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public override void OnInitGraphics() {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40811));
    else if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeMethods.BRATETOR2DCallbacks_OnInitGraphics(swigCPtr);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public void SetDrawFps(bool bDrawFps) {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40788));
    else if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeMethods.BRATETOR2DCallbacks_SetDrawFps(swigCPtr, bDrawFps);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public bool GetDrawFps() {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40785));
    else if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    // The result is captured first so that a pending native exception is thrown in place of
    // returning it.
    bool ret = NativeMethods.BRATETOR2DCallbacks_GetDrawFps(swigCPtr);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// A zero native pointer gives null. Otherwise a new non-owning wrapper is built on every call,
  /// so two calls return distinct managed objects for one native object, and disposing either never
  /// deletes it.
  /// </summary>
  public static BRATETOR2DCallbacks GetCallBacks() {
    global::System.IntPtr cPtr = NativeMethods.BRATETOR2DCallbacks_GetCallBacks();
    BRATETOR2DCallbacks ret = (cPtr == IntPtr.Zero) ? null : new BRATETOR2DCallbacks(cPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return ret;
  }

  public static int GetSELLAVEXVersion() {
    // A static call needs no instance handle, so no disposed check precedes it.
    int ret = NativeMethods.BRATETOR2DCallbacks_GetSELLAVEXVersion();
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return ret;
  }

  public void SetRenderer(BRATETORFrameRenderer2D _pRenderer) {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40794));
    else if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    // A null renderer is sent as a zero handle through BRATETORFrameRenderer2D.GetHandle.
    NativeMethods.BRATETOR2DCallbacks_SetRenderer(swigCPtr, BRATETORFrameRenderer2D.GetHandle(_pRenderer));
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public static BRATETOR2DCallbacks GetInstance() {
    global::System.IntPtr cPtr = NativeMethods.BRATETOR2DCallbacks_GetInstance();
    // Like GetCallBacks, this returns null for a zero pointer and otherwise a fresh wrapper that
    // does not own the native object.
    BRATETOR2DCallbacks ret = (cPtr == IntPtr.Zero) ? null : new BRATETOR2DCallbacks(cPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    return ret;
  }

}
}
