/*
 * Wraps a native engine-callbacks object so managed code can forward lifecycle, input, resize and
 * drawing events to it, and can query or set its FPS and axis-gizmo overlays, active scene world,
 * main light and rendering pipeline. Each instance method first checks that the native handle is
 * non-zero, then calls its matching native entry point with that handle, then rethrows any
 * exception the native side left pending. Every wrapper returned from a native call is built as
 * non-owning, and a zero pointer becomes null. GetCallBacks and GetControlFp are static and need
 * no instance.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting3D;
using SciChart.Charting3D.Model;

namespace SciChart.Charting3D.Interop {

public class BRATETORCallbacks : BRATETORCallbacksBase {
  /// <summary>
  /// Pointer to the native object as this derived type; the base class receives a separately upcast
  /// pointer, so calls made by this class use this one.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base gets the upcast pointer and the ownership flag; swigCMemOwn, read in every handle
  /// check below, is the flag stored there.
  /// </summary>
  internal BRATETORCallbacks(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORCallbacks_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORCallbacks obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public void OnInitEngine(SWIGTYPE_p_SELLAVEXEngine _pEngine) {
    // A zero handle means there is no native object: if this wrapper is marked as owning, it is
    // treated as disposed; otherwise it never had a pointer, and a NullReferenceException mirrors
    // a call through a null native pointer.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // HandleRef keeps this wrapper reachable until the native call returns, so finalization cannot
    // run mid-call; a null engine argument is sent as a zero pointer.
    BrateZaEngine3DPINVOKE.BRATETORCallbacks_OnInitEngine(swigCPtr, SWIGTYPE_p_SELLAVEXEngine.getCPtr(_pEngine));
    // An exception raised natively is recorded rather than thrown across the boundary, and is
    // rethrown here on the managed side after the call.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void OnShutdownEngine(SWIGTYPE_p_SELLAVEXEngine _pEngine) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCallbacks_OnShutdownEngine(swigCPtr, SWIGTYPE_p_SELLAVEXEngine.getCPtr(_pEngine));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void OnUpdate(float _fDeltaTime) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCallbacks_OnUpdate(swigCPtr, _fDeltaTime);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void OnDrawInterface() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCallbacks_OnDrawInterface(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void OnDrawFrame() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCallbacks_OnDrawFrame(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Coordinates and touch index cross as plain ints, while the event type is an opaque wrapper, so
  /// a null _type arrives natively as a zero pointer.
  /// </summary>
  public void OnTouchEvent(int x, int y, SWIGTYPE_p_eSELLAVEXTouchEventType _type, int _TouchIndex) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCallbacks_OnTouchEvent(swigCPtr, x, y, SWIGTYPE_p_eSELLAVEXTouchEventType.getCPtr(_type), _TouchIndex);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike OnTouchEvent, the type here is a plain int and the deltas are floats.
  /// </summary>
  public void OnTouchDelta(float _fx, float _fy, int type) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCallbacks_OnTouchDelta(swigCPtr, _fx, _fy, type);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void OnEvent(SWIGTYPE_p_SELLAVEXEvent _event) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCallbacks_OnEvent(swigCPtr, SWIGTYPE_p_SELLAVEXEvent.getCPtr(_event));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void OnFileSystemInitialized() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCallbacks_OnFileSystemInitialized(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void OnInitGraphics() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCallbacks_OnInitGraphics(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static, so there is no handle check; the native result is returned unchanged and control_word
  /// is filled through the out parameter.
  /// </summary>
  public static int GetControlFp(out uint control_word) {
    int retVal = BrateZaEngine3DPINVOKE.BRATETORCallbacks_GetControlFp(out control_word);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public bool IsVertexTexturesSupported() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // The result is read before the pending-exception check; if an exception is pending, the value
    // is dropped and the exception is thrown instead.
    bool retVal = BrateZaEngine3DPINVOKE.BRATETORCallbacks_IsVertexTexturesSupported(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  /// <summary>
  /// Setters and getters pass flags straight through; nothing is cached on the managed side, so
  /// each getter asks the native object.
  /// </summary>
  public void SetDrawFps(bool bDrawFps) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCallbacks_SetDrawFps(swigCPtr, bDrawFps);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetDrawXyzGizmo(bool bDrawXyz) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCallbacks_SetDrawXyzGizmo(swigCPtr, bDrawXyz);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool GetDrawXyzGizmo() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    bool retVal = BrateZaEngine3DPINVOKE.BRATETORCallbacks_GetDrawXyzGizmo(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  public bool GetDrawFps() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    bool retVal = BrateZaEngine3DPINVOKE.BRATETORCallbacks_GetDrawFps(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return retVal;
  }

  /// <summary>
  /// As an override of a base member, this is reached even through a BRATETORCallbacksBase
  /// reference; a null world is sent as a zero pointer.
  /// </summary>
  public override void SetActiveWorld(BRATETORSceneWorld _pWorld) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCallbacks_SetActiveWorld(swigCPtr, BRATETORSceneWorld.getCPtr(_pWorld));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override BRATETORSceneWorld GetActiveWorld() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORCallbacks_GetActiveWorld(swigCPtr);
    // The world is wrapped as non-owning, so disposing it does not free the native world, and each
    // call builds a new wrapper, so two calls give distinct managed objects for one native
    // pointer.
    BRATETORSceneWorld ret = (cPtr == IntPtr.Zero) ? null : new BRATETORSceneWorld(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_SELLAVEXRenderingPipeline GetRenderingPipeline() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORCallbacks_GetRenderingPipeline(swigCPtr);
    // Same non-owning wrapping as GetActiveWorld; a zero pointer yields null.
    SWIGTYPE_p_SELLAVEXRenderingPipeline ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXRenderingPipeline(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXDirectionalLight GetMainLight() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORCallbacks_GetMainLight(swigCPtr);
    SELLAVEXDirectionalLight ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDirectionalLight(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Width and height are unsigned, so negative sizes cannot be passed; zero is forwarded
  /// unchecked.
  /// </summary>
  public void OnResize(uint _uiNewWidth, uint _uiNewHeight) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCallbacks_OnResize(swigCPtr, _uiNewWidth, _uiNewHeight);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static BRATETORCallbacks GetCallBacks() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORCallbacks_GetCallBacks();
    // The returned wrapper does not own the native callbacks object, so disposing it leaves that
    // object alive, unlike one made with the public constructor.
    BRATETORCallbacks ret = (cPtr == IntPtr.Zero) ? null : new BRATETORCallbacks(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Creates and owns a new native object; if a native exception is pending, the constructor throws
  /// after the base and this wrapper have already stored the pointer.
  /// </summary>
  public BRATETORCallbacks() : this(BrateZaEngine3DPINVOKE.new_BRATETORCallbacks(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
