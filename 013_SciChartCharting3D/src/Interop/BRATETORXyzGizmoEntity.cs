/*
 * Wraps a native XYZ gizmo scene entity in a managed class that forwards every call to the
 * BrateZaEngine3DPINVOKE entry points, passing the HandleRef to the native object. Members with a
 * handle guard first check that the handle is non-zero, then make the native call, then rethrow
 * any SWIGPendingException the native side recorded. All gizmo settings live on the native object:
 * axis length, corner distance, line thickness, label font, and each axis label's text and colour.
 * The class keeps no managed copy of them. Render and OnEngineRestart override the base entity's
 * virtuals and go straight to the native implementation.
 */
namespace SciChart.Charting3D.Interop {

using global::System;
using global::System.Runtime.InteropServices;

public class BRATETORXyzGizmoEntity : BRATETORSceneEntity {
  /// <summary>
  /// Native pointer to this object as a gizmo, held in a HandleRef so the wrapper stays reachable
  /// until each native call that takes it returns. The base class is given its own upcast pointer,
  /// so the two handles can differ in address.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cPtr is converted with the upcast call before it reaches the base constructor, so inherited
  /// members address the base part of the native object. This class keeps the unconverted cPtr for
  /// its own calls. cMemoryOwn is passed on unchanged.
  /// </summary>
  internal BRATETORXyzGizmoEntity(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle rather than throwing, so callers that accept a null gizmo
  /// hand the native side a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORXyzGizmoEntity obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Creates a new native gizmo and passes true, so this wrapper is marked as owning it. The
  /// pending-exception check runs after the wrapper is built, so a failed native construction still
  /// surfaces here as a managed exception.
  /// </summary>
  public BRATETORXyzGizmoEntity() : this(BrateZaEngine3DPINVOKE.new_BRATETORXyzGizmoEntity(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Guard used by every member below: a zero handle on an owning wrapper is reported as
  /// ObjectDisposedException. On a non-owning wrapper it is reported as NullReferenceException, and
  /// in both cases the native call is never made.
  /// </summary>
  public override void Render() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_Render(swigCPtr);
    // Native errors are recorded rather than thrown across the boundary; without this check an
    // error raised during rendering would not surface from this call.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native int is cast straight to the enum; C# does not validate such casts, so a value
  /// outside the declared members comes back as-is instead of throwing.
  /// </summary>
  public override eBRATETORSceneEntityKind GetKind() {
    int ret = BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_GetKind(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return (eBRATETORSceneEntityKind)ret;
  }

  /// <summary>
  /// Returns the native float unchanged; no range is imposed on the managed side.
  /// </summary>
  public float GetAxisLength() { 
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    float ret = BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_GetAxisLength(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The value goes to native as given. Zero, negative and NaN values are all passed through
  /// without a managed check, and the same holds for the other float setters.
  /// </summary>
  public void SetAxisLength(float _fValue) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_SetAxisLength(swigCPtr, _fValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public float GetCornerDistance() { 
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    float ret = BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_GetCornerDistance(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetCornerDistance(float _fValue) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_SetCornerDistance(swigCPtr, _fValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public float GetLineThickness() { 
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    float ret = BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_GetLineThickness(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetLineThickness(float _fValue) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_SetLineThickness(swigCPtr, _fValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The string is marshalled by the interop declaration and returned exactly as received.
  /// </summary>
  public string GetLabelsFontName() { 
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    string ret = BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_GetLabelsFontName(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null string is handed to the interop layer as-is; what native code does with it is decided
  /// there.
  /// </summary>
  public void SetLabelsFontName(string _cpcValue) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_SetLabelsFontName(swigCPtr, _cpcValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Size is unsigned, so the managed type alone limits it to 0 through 4294967295; a negative size
  /// cannot be expressed.
  /// </summary>
  public UInt32 GetLabelsFontSize() { 
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    UInt32 ret = BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_GetLabelsFontSize(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetLabelsFontSize(UInt32 _uiValue) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_SetLabelsFontSize(swigCPtr, _uiValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public string GetLabelXText() { 
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    string ret = BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_GetLabelXText(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetLabelXText(string _cpcValue) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_SetLabelXText(swigCPtr, _cpcValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned pointer is wrapped with false, the opposite of the true the public constructor
  /// passes, so the SELLAVEXColor4 is not marked as owning the native colour. The getter yields a
  /// four-component colour while the X-label setters take three components.
  /// </summary>
  public SELLAVEXColor4 GetLabelXColor() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    SELLAVEXColor4 ret = new SELLAVEXColor4(BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_GetLabelXColor(swigCPtr), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overload taking a colour object; the float overload below sets the same label from three
  /// separate components.
  /// </summary>
  public void SetLabelXColor(SELLAVEXColor3 _cValue) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // SELLAVEXColor3.getCPtr turns a null argument into a zero handle, so a null colour reaches the
    // native setter as a null pointer.
    BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_SetLabelXColor__SWIG_0(swigCPtr, SELLAVEXColor3.getCPtr(_cValue));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The three components go by value, so no wrapper object or null check is involved; for example
  /// (1, 0, 0) is passed as three floats.
  /// </summary>
  public void SetLabelXColor(float _fX, float _fY, float _fZ) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_SetLabelXColor__SWIG_1(swigCPtr, _fX, _fY, _fZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same pattern as the X label, against the Y-label native entry points.
  /// </summary>
  public string GetLabelYText() { 
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    string ret = BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_GetLabelYText(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetLabelYText(string _cpcValue) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_SetLabelYText(swigCPtr, _cpcValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// As with the X label, the result is wrapped with false and so is not marked as owning the
  /// native colour.
  /// </summary>
  public SELLAVEXColor4 GetLabelYColor() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    SELLAVEXColor4 ret = new SELLAVEXColor4(BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_GetLabelYColor(swigCPtr), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null colour becomes a zero handle through getCPtr, the same as for the X label.
  /// </summary>
  public void SetLabelYColor(SELLAVEXColor3 _cValue) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_SetLabelYColor__SWIG_0(swigCPtr, SELLAVEXColor3.getCPtr(_cValue));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Float form of the Y-label colour setter, passing the three components by value.
  /// </summary>
  public void SetLabelYColor(float _fX, float _fY, float _fZ) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_SetLabelYColor__SWIG_1(swigCPtr, _fX, _fY, _fZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same pattern as the X and Y labels, against the Z-label native entry points.
  /// </summary>
  public string GetLabelZText() { 
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    string ret = BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_GetLabelZText(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetLabelZText(string _cpcValue) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_SetLabelZText(swigCPtr, _cpcValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Calls the first of two native Z-colour entries; the wrapper is built with false, as for the
  /// other axes.
  /// </summary>
  public SELLAVEXColor4 GetLabelZColor() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    SELLAVEXColor4 ret = new SELLAVEXColor4(BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_GetLabelZColor__SWIG_0(swigCPtr), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Despite the Get name this overload returns nothing. It passes the given colour's native
  /// pointer to the second native Z-colour entry, so any result can only reach the caller through
  /// that object. A null argument becomes a zero pointer.
  /// </summary>
  public void GetLabelZColor(SELLAVEXColor3 _cValue) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_GetLabelZColor__SWIG_1(swigCPtr, SELLAVEXColor3.getCPtr(_cValue));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The only Z-colour setter here takes three floats. Its native entry has no overload suffix,
  /// unlike the X and Y setters.
  /// </summary>
  public void SetLabelZColor(float _fX, float _fY, float _fZ) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_SetLabelZColor(swigCPtr, _fX, _fY, _fZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The class holds nothing but the native handle, so reacting to an engine restart is left
  /// entirely to the native implementation.
  /// </summary>
  public override void OnEngineRestart() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORXyzGizmoEntity_OnEngineRestart(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
