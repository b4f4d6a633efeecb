/*
 * Wraps a native text-style object so managed code can read and write its font, size, DPI scaling,
 * colours and alignment. Each accessor passes the stored native handle to a matching
 * BrateZaEngine3DPINVOKE entry point, then checks SWIGPendingException and rethrows any exception
 * the native side queued during that call. The public constructor creates a new native object,
 * while the internal constructor wraps a pointer that already exists. The static members give type
 * information without needing an instance.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORTextStyle : SELLAVEXExposedObject {
  /// <summary>
  /// Pointer to the native object as this type, kept in a HandleRef so the wrapper stays reachable
  /// while a native call that uses it is running.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class receives the upcast pointer, while this class keeps the original one for its
  /// own calls; cMemoryOwn is passed on to the base unchanged.
  /// </summary>
  internal BRATETORTextStyle(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORTextStyle_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORTextStyle obj) {
    // A null wrapper becomes a zero handle, so callers can hand a missing style to native code
    // without checking for null first.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public override SWIGTYPE_p_SELLAVEXObjectType GetObjectType() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORTextStyle_GetObjectType(swigCPtr);
    // A zero pointer yields null; otherwise the wrapper is built with ownership false, so it does
    // not take charge of the returned type object.
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    // The check runs only after the native call returns, so a native error appears as a managed
    // exception instead of a result.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static string GetObjectTypeName() {
    string ret = BrateZaEngine3DPINVOKE.BRATETORTextStyle_GetObjectTypeName();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static void ForceLink() {
    BrateZaEngine3DPINVOKE.BRATETORTextStyle_ForceLink();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as GetObjectType, but it asks the native side for the type without an instance.
  /// </summary>
  public static SWIGTYPE_p_SELLAVEXObjectType StaticClass() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORTextStyle_StaticClass();
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string m_strFont {
    set {
      BrateZaEngine3DPINVOKE.BRATETORTextStyle_m_strFont_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = BrateZaEngine3DPINVOKE.BRATETORTextStyle_m_strFont_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float m_fSize {
    set {
      BrateZaEngine3DPINVOKE.BRATETORTextStyle_m_fSize_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORTextStyle_m_fSize_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float m_fDpiScaling {
    set {
      BrateZaEngine3DPINVOKE.BRATETORTextStyle_m_fDpiScaling_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORTextStyle_m_fDpiScaling_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The colour crosses the boundary as one unsigned 32-bit value and is never unpacked on this
  /// side.
  /// </summary>
  public uint m_uiARGBColor {
    set {
      BrateZaEngine3DPINVOKE.BRATETORTextStyle_m_uiARGBColor_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.BRATETORTextStyle_m_uiARGBColor_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiBackgroundARGBColor {
    set {
      BrateZaEngine3DPINVOKE.BRATETORTextStyle_m_uiBackgroundARGBColor_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.BRATETORTextStyle_m_uiBackgroundARGBColor_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eBRATETORTextAlignement m_alignement {
    set {
      // The enum is sent as an int, and the getter casts it back without a range check, so an int
      // with no named member still comes back as an enum value.
      BrateZaEngine3DPINVOKE.BRATETORTextStyle_m_alignement_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eBRATETORTextAlignement ret = (eBRATETORTextAlignement)BrateZaEngine3DPINVOKE.BRATETORTextStyle_m_alignement_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Creates a native object owned by this wrapper; if creation queued an exception, it is thrown
  /// after both constructors have already run.
  /// </summary>
  public BRATETORTextStyle() : this(BrateZaEngine3DPINVOKE.new_BRATETORTextStyle(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
