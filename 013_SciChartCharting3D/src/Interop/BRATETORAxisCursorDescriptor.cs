/*
 * Exposes a native axis cursor descriptor to managed code. Every property accessor and method
 * forwards to an entry point on BrateZaEngine3DPINVOKE, passing the native pointer held in
 * swigCPtr. Afterwards it rethrows any exception that SWIGPendingException has queued. The base
 * class receives the upcast pointer, while this class keeps the original pointer for its own
 * calls. Objects returned from native getters are wrapped with ownership false, so they refer to
 * memory held elsewhere.
 */
namespace SciChart.Charting3D.Interop {
using System;
using System.Runtime.InteropServices;

public class BRATETORAxisCursorDescriptor : SELLAVEXExposedObject {
  /// <summary>
  /// HandleRef keeps this wrapper reachable until each native call that receives it returns.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class gets the pointer converted to its own type, which may be a different address;
  /// this class's calls use cPtr unchanged.
  /// </summary>
  internal BRATETORAxisCursorDescriptor(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORAxisCursorDescriptor_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORAxisCursorDescriptor obj) {
    // A null wrapper becomes a zero pointer, so native calls see a null object rather than managed
    // code throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public float m_fCursorLabelPosition {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCursorDescriptor_m_fCursorLabelPosition_set(swigCPtr, value);
      // Each native call is followed by this check, which raises an error recorded on the native
      // side as a managed exception.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORAxisCursorDescriptor_m_fCursorLabelPosition_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string m_strCursorLabelText {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCursorDescriptor_m_strCursorLabelText_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = BrateZaEngine3DPINVOKE.BRATETORAxisCursorDescriptor_m_strCursorLabelText_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool m_bCursorLabelsEnabled {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCursorDescriptor_m_bCursorLabelsEnabled_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisCursorDescriptor_m_bCursorLabelsEnabled_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public BRATETORTextStyle m_AxisLabelTextStyle {
    set {
      // The style's native pointer is passed, or a zero pointer when value is null.
      BrateZaEngine3DPINVOKE.BRATETORAxisCursorDescriptor_m_AxisLabelTextStyle_set(swigCPtr, BRATETORTextStyle.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisCursorDescriptor_m_AxisLabelTextStyle_get(swigCPtr);
      // The returned wrapper does not own the style, and a zero pointer yields null.
      BRATETORTextStyle ret = (cPtr == IntPtr.Zero) ? null : new BRATETORTextStyle(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public override SWIGTYPE_p_SELLAVEXObjectType GetObjectType() {
    // A zero handle on an owning wrapper is reported as disposed; on a non-owning one it raises
    // NullReferenceException.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisCursorDescriptor_GetObjectType(swigCPtr);
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, so no instance pointer is involved.
  /// </summary>
  public static string GetObjectTypeName() {
    string ret = BrateZaEngine3DPINVOKE.BRATETORAxisCursorDescriptor_GetObjectTypeName();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static void ForceLink() {
    BrateZaEngine3DPINVOKE.BRATETORAxisCursorDescriptor_ForceLink();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static SWIGTYPE_p_SELLAVEXObjectType StaticClass() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisCursorDescriptor_StaticClass();
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Creates a new native object and marks this wrapper as its owner through the true flag.
  /// </summary>
  public BRATETORAxisCursorDescriptor() : this(BrateZaEngine3DPINVOKE.new_BRATETORAxisCursorDescriptor(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
