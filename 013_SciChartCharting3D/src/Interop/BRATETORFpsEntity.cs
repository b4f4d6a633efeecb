/*
 * Wraps a native scene entity that draws a frame-rate readout, exposing its font name, font size,
 * text colour, rendering and engine-restart handling through P/Invoke calls into
 * BrateZaEngine3DPINVOKE. Each instance keeps a HandleRef to its native object, while the base
 * class is handed an upcast pointer to the same object. Most methods follow one pattern: check
 * that the handle is not zero, call the native function, then rethrow any exception the native
 * side left pending.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORFpsEntity : BRATETORSceneEntity {
  /// <summary>
  /// Holds this class's own pointer, separate from the upcast pointer kept by the base. HandleRef
  /// keeps this wrapper alive until the native call that uses it returns.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base gets the pointer converted by BRATETORFpsEntity_SWIGUpcast, so base-class native
  /// calls see the base view of the object. cMemoryOwn tells the base whether this wrapper owns the
  /// native memory.
  /// </summary>
  internal BRATETORFpsEntity(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORFpsEntity_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so native code receives a null pointer instead of the
  /// call failing on the managed side.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORFpsEntity obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Creates a fresh native object and passes true for ownership. A pending native error from
  /// construction is thrown before the caller gets the object.
  /// </summary>
  public BRATETORFpsEntity() : this(BrateZaEngine3DPINVOKE.new_BRATETORFpsEntity(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void Render() {
    {
      // A zero handle on an owned object means it was already disposed, so ObjectDisposedException
      // is thrown. A zero handle on an unowned object throws NullReferenceException.
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) {
          throw new global::System.ObjectDisposedException("this");
        }
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORFpsEntity_Render(swigCPtr);
    // Native errors are stored as pending rather than thrown across the boundary, so every call
    // checks and rethrows them once control is back in managed code.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override eBRATETORSceneEntityKind GetKind() {
    eBRATETORSceneEntityKind ret = (eBRATETORSceneEntityKind)BrateZaEngine3DPINVOKE.BRATETORFpsEntity_GetKind(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string GetFontName() {
    {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) {
          throw new global::System.ObjectDisposedException("this");
        }
        throw new global::System.NullReferenceException();
      }
    }
    string ret = BrateZaEngine3DPINVOKE.BRATETORFpsEntity_GetFontName(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetFontName(string _cpcValue) {
    {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) {
          throw new global::System.ObjectDisposedException("this");
        }
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORFpsEntity_SetFontName(swigCPtr, _cpcValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public int GetFontSize() {
    {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) {
          throw new global::System.ObjectDisposedException("this");
        }
        throw new global::System.NullReferenceException();
      }
    }
    int ret = BrateZaEngine3DPINVOKE.BRATETORFpsEntity_GetFontSize(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetFontSize(uint _uiValue) {
    {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) {
          throw new global::System.ObjectDisposedException("this");
        }
        throw new global::System.NullReferenceException();
      }
    }
    BrateZaEngine3DPINVOKE.BRATETORFpsEntity_SetFontSize(swigCPtr, _uiValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXColor3 GetTextColor() {
    {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) {
          throw new global::System.ObjectDisposedException("this");
        }
        throw new global::System.NullReferenceException();
      }
    }
    // The returned colour is wrapped with ownership set to true, so the new SELLAVEXColor3 wrapper
    // holds that native colour.
    SELLAVEXColor3 ret = new SELLAVEXColor3(BrateZaEngine3DPINVOKE.BRATETORFpsEntity_GetTextColor(swigCPtr), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetTextColor(SELLAVEXColor3 _value) {
    {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) {
          throw new global::System.ObjectDisposedException("this");
        }
        throw new global::System.NullReferenceException();
      }
    }
    // The colour is passed as its native handle, taken from SELLAVEXColor3.getCPtr.
    BrateZaEngine3DPINVOKE.BRATETORFpsEntity_SetTextColor__SWIG_0(swigCPtr, SELLAVEXColor3.getCPtr(_value));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetTextColor(float _fX, float _fY, float _fZ) {
    {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) {
          throw new global::System.ObjectDisposedException("this");
        }
        throw new global::System.NullReferenceException();
      }
    }
    // This overload passes the three float components straight to native code, with no colour
    // wrapper built.
    BrateZaEngine3DPINVOKE.BRATETORFpsEntity_SetTextColor__SWIG_1(swigCPtr, _fX, _fY, _fZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void OnEngineRestart() {
    {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) {
          throw new global::System.ObjectDisposedException("this");
        }
        throw new global::System.NullReferenceException();
      }
    }
    // Forwards the restart notification so the native entity can react when the engine restarts.
    BrateZaEngine3DPINVOKE.BRATETORFpsEntity_OnEngineRestart(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
