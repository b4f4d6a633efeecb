/*
 * Wraps a native axis-cube descriptor object in a managed class whose state lives entirely on the
 * native side. Each property getter or setter makes one call through BrateZaEngine3DPINVOKE to
 * read or write a single native field, then checks SWIGPendingException and rethrows anything the
 * native call recorded. Booleans cross the boundary unchanged, enums cross as int, and nested axis
 * and cursor descriptors cross as raw pointers. Those pointers are wrapped on the way out with the
 * ownership flag set to false and unwrapped on the way in through each type's getCPtr. The
 * wrapper's native handle is shared by every member, and the public constructor creates and owns a
 * fresh native object.
 */
namespace SciChart.Charting3D.Interop {
  using System;
  using System.Runtime.InteropServices;
  
/// <summary>
/// Managed view of one native axis-cube descriptor, built on SELLAVEXExposedObject so the base type
/// can take part in the same lifetime and type queries. Every member reaches the native object
/// through swigCPtr, so no field value is cached here and every read reflects the current native
/// state.
/// </summary>
public class BRATETORAxisCubeDescriptor : SELLAVEXExposedObject {
  /// <summary>
  /// Pointer to the native object as this derived type, kept separately from the upcast pointer
  /// held by the base. Because it is a HandleRef, this wrapper stays reachable for the duration of
  /// each platform-invoke call that receives it, so it cannot be collected in the middle of a call.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  
  /// <summary>
  /// The base receives the pointer after BRATETORAxisCubeDescriptor_SWIGUpcast converts it to the
  /// base type's view, while this class keeps the unconverted cPtr. The two can differ, so neither
  /// should be used in place of the other. cMemoryOwn is handed to the base and decides whether
  /// this wrapper owns the native memory.
  /// </summary>
  internal BRATETORAxisCubeDescriptor(global::System.IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Turns a wrapper into the handle that native calls expect. A null wrapper becomes a zero
  /// handle, which is how setters elsewhere pass a null descriptor to the native side.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(BRATETORAxisCubeDescriptor obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Every accessor follows the same order: make the native call, then check Pending. Native
  /// failures are recorded rather than thrown across the boundary, and the check surfaces them as a
  /// managed exception before the value is used. Removing the check would let a failed call return
  /// a meaningless value silently.
  /// </summary>
  public bool m_bIsAxisCubeVisible {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_bIsAxisCubeVisible_set(swigCPtr, value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_bIsAxisCubeVisible_get(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The getter builds a new wrapper on each read, so two reads give distinct objects over the same
  /// native pointer, and reference comparison between them is false. The setter sends only the
  /// handle of value, so assigning null sends a zero pointer.
  /// </summary>
  public BRATETORAxisDescriptor m_xAxisDesc {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_xAxisDesc_set(swigCPtr, BRATETORAxisDescriptor.getCPtr(value)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_xAxisDesc_get(swigCPtr);
      // A zero native pointer maps to null rather than to a wrapper around a zero handle. The
      // false flag marks the wrapper as not owning the native memory it points to.
      BRATETORAxisDescriptor ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORAxisDescriptor(cPtr, false);
      // The pending check runs after the wrapper is created, so a recorded failure discards an
      // already-built wrapper and throws instead of returning it.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern as the X descriptor, reading and writing the native Y descriptor field.
  /// </summary>
  public BRATETORAxisDescriptor m_yAxisDesc {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_yAxisDesc_set(swigCPtr, BRATETORAxisDescriptor.getCPtr(value)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_yAxisDesc_get(swigCPtr);
      BRATETORAxisDescriptor ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORAxisDescriptor(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern for the Z descriptor field.
  /// </summary>
  public BRATETORAxisDescriptor m_zAxisDesc {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_zAxisDesc_set(swigCPtr, BRATETORAxisDescriptor.getCPtr(value)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_zAxisDesc_get(swigCPtr);
      BRATETORAxisDescriptor ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORAxisDescriptor(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Cursor descriptors use the same null-to-zero mapping and non-owning wrapping as the axis
  /// descriptors, but the wrapper type is BRATETORAxisCursorDescriptor.
  /// </summary>
  public BRATETORAxisCursorDescriptor m_xAxisCursorDesc {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_xAxisCursorDesc_set(swigCPtr, BRATETORAxisCursorDescriptor.getCPtr(value)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_xAxisCursorDesc_get(swigCPtr);
      BRATETORAxisCursorDescriptor ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORAxisCursorDescriptor(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern as the X cursor descriptor, reading and writing the native Y cursor field.
  /// </summary>
  public BRATETORAxisCursorDescriptor m_yAxisCursorDesc {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_yAxisCursorDesc_set(swigCPtr, BRATETORAxisCursorDescriptor.getCPtr(value)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_yAxisCursorDesc_get(swigCPtr);
      BRATETORAxisCursorDescriptor ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORAxisCursorDescriptor(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern for the Z cursor field.
  /// </summary>
  public BRATETORAxisCursorDescriptor m_zAxisCursorDesc {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_zAxisCursorDesc_set(swigCPtr, BRATETORAxisCursorDescriptor.getCPtr(value)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_zAxisCursorDesc_get(swigCPtr);
      BRATETORAxisCursorDescriptor ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORAxisCursorDescriptor(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The enum is sent as its int value, and the int returned by the getter is cast straight back.
  /// C# performs no range check on that cast, so a native value with no matching member comes back
  /// as an unnamed enum value rather than as an error.
  /// </summary>
  public eAxisPlaneVisibilityMode m_ePlaneVisibilityMode {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_ePlaneVisibilityMode_set(swigCPtr, (int)value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eAxisPlaneVisibilityMode ret = (eAxisPlaneVisibilityMode)BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_ePlaneVisibilityMode_get(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// One labels-mode field per plane, named Zx, Xy and Zy. All three share eAxisPlaneDrawLabelsMode
  /// and the same int round trip.
  /// </summary>
  public eAxisPlaneDrawLabelsMode m_eZxPlaneDrawLabelsMode {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eZxPlaneDrawLabelsMode_set(swigCPtr, (int)value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eAxisPlaneDrawLabelsMode ret = (eAxisPlaneDrawLabelsMode)BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eZxPlaneDrawLabelsMode_get(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same int round trip as the Zx labels mode, for the Xy plane.
  /// </summary>
  public eAxisPlaneDrawLabelsMode m_eXyPlaneDrawLabelsMode {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eXyPlaneDrawLabelsMode_set(swigCPtr, (int)value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eAxisPlaneDrawLabelsMode ret = (eAxisPlaneDrawLabelsMode)BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eXyPlaneDrawLabelsMode_get(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same int round trip for the Zy plane.
  /// </summary>
  public eAxisPlaneDrawLabelsMode m_eZyPlaneDrawLabelsMode {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eZyPlaneDrawLabelsMode_set(swigCPtr, (int)value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eAxisPlaneDrawLabelsMode ret = (eAxisPlaneDrawLabelsMode)BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eZyPlaneDrawLabelsMode_get(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Titles modes mirror the labels modes plane by plane but use eAxisPlaneDrawTitlesMode.
  /// </summary>
  public eAxisPlaneDrawTitlesMode m_eZxPlaneDrawTitlesMode {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eZxPlaneDrawTitlesMode_set(swigCPtr, (int)value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eAxisPlaneDrawTitlesMode ret = (eAxisPlaneDrawTitlesMode)BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eZxPlaneDrawTitlesMode_get(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same int round trip as the Zx titles mode, for the Xy plane.
  /// </summary>
  public eAxisPlaneDrawTitlesMode m_eXyPlaneDrawTitlesMode {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eXyPlaneDrawTitlesMode_set(swigCPtr, (int)value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eAxisPlaneDrawTitlesMode ret = (eAxisPlaneDrawTitlesMode)BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eXyPlaneDrawTitlesMode_get(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same int round trip for the Zy plane.
  /// </summary>
  public eAxisPlaneDrawTitlesMode m_eZyPlaneDrawTitlesMode {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eZyPlaneDrawTitlesMode_set(swigCPtr, (int)value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eAxisPlaneDrawTitlesMode ret = (eAxisPlaneDrawTitlesMode)BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eZyPlaneDrawTitlesMode_get(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// These per-plane visibility modes use the AxisPlaneVisibilityMode type, which differs from the
  /// eAxisPlaneVisibilityMode type of m_ePlaneVisibilityMode. Both are sent as int, so only their
  /// numeric values reach the native side.
  /// </summary>
  public AxisPlaneVisibilityMode m_eZxPlaneVisibilityMode {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eZxPlaneVisibilityMode_set(swigCPtr, (int)value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      AxisPlaneVisibilityMode ret = (AxisPlaneVisibilityMode)BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eZxPlaneVisibilityMode_get(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same cast-through-int pattern as the Zx visibility mode, for the Xy plane.
  /// </summary>
  public AxisPlaneVisibilityMode m_eXyPlaneVisibilityMode {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eXyPlaneVisibilityMode_set(swigCPtr, (int)value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      AxisPlaneVisibilityMode ret = (AxisPlaneVisibilityMode)BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eXyPlaneVisibilityMode_get(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same cast-through-int pattern for the Zy plane.
  /// </summary>
  public AxisPlaneVisibilityMode m_eZyPlaneVisibilityMode {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eZyPlaneVisibilityMode_set(swigCPtr, (int)value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      AxisPlaneVisibilityMode ret = (AxisPlaneVisibilityMode)BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_eZyPlaneVisibilityMode_get(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Per-plane boolean flags, stored natively next to the per-plane visibility modes. Each reads
  /// and writes its own field independently of those modes.
  /// </summary>
  public bool m_bIsZxPlaneVisible {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_bIsZxPlaneVisible_set(swigCPtr, value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_bIsZxPlaneVisible_get(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same boolean pattern as the Zx flag, for the Xy plane.
  /// </summary>
  public bool m_bIsXyPlaneVisible {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_bIsXyPlaneVisible_set(swigCPtr, value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_bIsXyPlaneVisible_get(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same boolean pattern for the Zy plane.
  /// </summary>
  public bool m_bIsZyPlaneVisible {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_bIsZyPlaneVisible_set(swigCPtr, value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_bIsZyPlaneVisible_get(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Plain boolean field with the same set-then-check pattern.
  /// </summary>
  public bool m_bIsCameraChange {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_bIsCameraChange_set(swigCPtr, value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_m_bIsCameraChange_get(swigCPtr); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Of the members shown, only this one checks the handle before calling native code. A zero
  /// handle on a wrapper that owned its memory is reported as ObjectDisposedException. A zero
  /// handle on a non-owning wrapper is reported as NullReferenceException.
  /// </summary>
  public override SWIGTYPE_p_SELLAVEXObjectType GetObjectType() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_GetObjectType(swigCPtr);
    // The returned type object is wrapped without ownership, and a zero pointer becomes null.
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, so it needs no native instance; the name string comes directly from the native call.
  /// </summary>
  public static string GetObjectTypeName() {
    string ret = BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_GetObjectTypeName();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Calls the native entry point with no arguments and no result, then rethrows any failure it
  /// recorded.
  /// </summary>
  public static void ForceLink() {
    BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_ForceLink();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static counterpart to GetObjectType. It returns a non-owning wrapper around the type object
  /// the native side reports, or null when that pointer is zero.
  /// </summary>
  public static SWIGTYPE_p_SELLAVEXObjectType StaticClass() {
    global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisCubeDescriptor_StaticClass();
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Creates a new native object and passes true, so this wrapper owns that memory. The pending
  /// check runs only after the chained constructors have finished.
  /// </summary>
  public BRATETORAxisCubeDescriptor() : this(BrateZaEngine3DPINVOKE.new_BRATETORAxisCubeDescriptor(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
