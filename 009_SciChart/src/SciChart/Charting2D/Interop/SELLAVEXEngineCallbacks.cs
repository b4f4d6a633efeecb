/*
 * Wraps a native engine-callbacks object behind a pointer handle and forwards each of its virtual
 * callbacks to a matching NativeBindings entry point. The handle and an ownership flag are fixed
 * at construction. Dispose or the finalizer deletes the native object only when that flag is set,
 * then zeroes the handle. Each forwarding method checks the handle first, makes the native call,
 * and then rethrows any exception the native side left pending in NativeBindings.ExceptionState,
 * so native errors reach the managed caller after the call returns.
 */
namespace SciChart.Charting2D.Interop {
using System;
using System.Runtime.InteropServices;

public class SELLAVEXEngineCallbacks : IDisposable {
  /// <summary>
  /// Wrapping the pointer in a HandleRef that points back to this object keeps the wrapper from
  /// being collected while a native call that uses it is still running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, this wrapper is responsible for deleting the native object. Dispose clears it
  /// before the delete, so the delete happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Pass cMemoryOwn false when the native side keeps ownership. Dispose will then only zero the
  /// handle and leave the native object alive.
  /// </summary>
  internal SELLAVEXEngineCallbacks(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandleRef(SELLAVEXEngineCallbacks obj) {
    // A null wrapper becomes a zero handle, so the native side receives a null pointer instead of
    // the managed call failing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXEngineCallbacks() {
SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    // The release path is the same whichever flag is passed, so finalization frees an owned native
    // object exactly as Dispose does.
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Dispose(true) has already released the native object, so the finalizer is suppressed and
    // does not repeat the work.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock makes an explicit Dispose and any other concurrent Dispose on the same instance
    // take turns. Without it, both could see a nonzero handle and delete the native object twice.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_SELLAVEXEngineCallbacks(swigCPtr);
        }
        // The handle is zeroed even for non-owning wrappers. After that, every forwarding method
        // rejects further calls.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public virtual void OnInitEngine(SWIGTYPE_p_SELLAVEXEngine _pEngine) {
    // The ObjectDisposedException is raised only when the handle is zero while the ownership flag
    // is still set. Any other zero handle falls through to the NullReferenceException on the next
    // line.
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40924));
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeBindings.SELLAVEXEngineCallbacks_OnInitEngine(swigCPtr, SWIGTYPE_p_SELLAVEXEngine.GetHandleRef(_pEngine));
    // The native side records a failure instead of throwing across the boundary, so the pending
    // exception is checked and rethrown here.
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public virtual void OnInitGraphics() {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40921));
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeBindings.SELLAVEXEngineCallbacks_OnInitGraphics(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public virtual void OnShutdownEngine(SWIGTYPE_p_SELLAVEXEngine _pEngine) {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40898));
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeBindings.SELLAVEXEngineCallbacks_OnShutdownEngine(swigCPtr, SWIGTYPE_p_SELLAVEXEngine.GetHandleRef(_pEngine));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public virtual void OnUpdate(float _fDeltaTime) {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40911));
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeBindings.SELLAVEXEngineCallbacks_OnUpdate(swigCPtr, _fDeltaTime);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public virtual void OnDrawFrame() {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40904));
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeBindings.SELLAVEXEngineCallbacks_OnDrawFrame(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public virtual void OnDrawInterface() {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40885));
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeBindings.SELLAVEXEngineCallbacks_OnDrawInterface(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public virtual void OnTouchEvent(int _iX, int _iY, eSELLAVEXTouchEventType _type, int _TouchIndex) {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40894));
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    // The enum crosses the boundary as its underlying int value.
    NativeBindings.SELLAVEXEngineCallbacks_OnTouchEvent(swigCPtr, _iX, _iY, (int)_type, _TouchIndex);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public virtual void OnTouchDelta(float _fx, float _fy, int _iType) {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40891));
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeBindings.SELLAVEXEngineCallbacks_OnTouchDelta(swigCPtr, _fx, _fy, _iType);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public virtual void OnEvent(SWIGTYPE_p_SELLAVEXEvent _event) {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40868));
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeBindings.SELLAVEXEngineCallbacks_OnEvent(swigCPtr, SWIGTYPE_p_SELLAVEXEvent.GetCPtr(_event));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public virtual void OnFileSystemInitialized() {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40865));
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    NativeBindings.SELLAVEXEngineCallbacks_OnFileSystemInitialized(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public virtual SELLAVEXRenderingPipeline GetRenderingPipeline() {
    if (swigCPtr.Handle == IntPtr.Zero && swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(40874));
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
      IntPtr cPtr = NativeBindings.SELLAVEXEngineCallbacks_GetRenderingPipeline(swigCPtr);
    // The returned wrapper is created with ownership false, so disposing it never deletes the
    // pipeline. A zero pointer yields null. The pending-exception check below runs after the
    // wrapper is built, so an exception replaces the return value.
    SELLAVEXRenderingPipeline ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRenderingPipeline(cPtr, false);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }
}
}
