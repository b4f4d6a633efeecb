/*
 * Wraps a native BRATETORTickStyle object in a managed class: each property read or write and each
 * static query is forwarded through a BrateZaEngine3DPINVOKE call. The constructor hands the base
 * class an upcast pointer and keeps the raw pointer in swigCPtr for this type's own calls. After
 * every native call the code checks SWIGPendingException and rethrows any error the native side
 * queued, so native failures reach callers as managed exceptions.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public class BRATETORTickStyle : SELLAVEXExposedObject {
  /// <summary>
  /// HandleRef keeps this wrapper reachable for the duration of each native call that uses the
  /// pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class receives the upcast pointer and the ownership flag, while swigCPtr keeps the
  /// pointer as this type sees it.
  /// </summary>
  internal BRATETORTickStyle(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORTickStyle_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORTickStyle obj) {
    // A null wrapper maps to a zero pointer, so native calls receive null instead of failing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public override SWIGTYPE_p_SELLAVEXObjectType GetObjectType() {
    // A zero handle on an owning wrapper is reported as disposed, and on a non-owning one as a
    // null reference.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new System.ObjectDisposedException("this");
      else
        throw new System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORTickStyle_GetObjectType(swigCPtr);
    // The returned wrapper is created with ownership false, so it does not free the native type
    // object; a zero pointer gives null.
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This hides the base class's static member of the same name instead of overriding it, since
  /// statics cannot be virtual.
  /// </summary>
  new public static string GetObjectTypeName() {
    string ret = BrateZaEngine3DPINVOKE.BRATETORTickStyle_GetObjectTypeName();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  new public static void ForceLink() {
    BrateZaEngine3DPINVOKE.BRATETORTickStyle_ForceLink();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  new public static SWIGTYPE_p_SELLAVEXObjectType StaticClass() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORTickStyle_StaticClass();
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The getter returns a non-owning wrapper over the native field, or null for a zero pointer; the
  /// setter passes the value's pointer, which is zero when the value is null.
  /// </summary>
  public SELLAVEXVector4 m_vStrokeColor {
    set {
      BrateZaEngine3DPINVOKE.BRATETORTickStyle_m_vStrokeColor_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORTickStyle_m_vStrokeColor_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float m_fStrokeThickness {
    set {
      BrateZaEngine3DPINVOKE.BRATETORTickStyle_m_fStrokeThickness_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORTickStyle_m_fStrokeThickness_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float m_fStart {
    set {
      BrateZaEngine3DPINVOKE.BRATETORTickStyle_m_fStart_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORTickStyle_m_fStart_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float m_fEnd {
    set {
      BrateZaEngine3DPINVOKE.BRATETORTickStyle_m_fEnd_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORTickStyle_m_fEnd_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native object and marks this wrapper as its owner.
  /// </summary>
  public BRATETORTickStyle() : this(BrateZaEngine3DPINVOKE.new_BRATETORTickStyle(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
