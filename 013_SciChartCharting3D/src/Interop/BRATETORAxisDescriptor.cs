/*
 * Exposes a native axis descriptor to managed code as a flat set of properties, each of which
 * forwards straight to a matching entry point in BrateZaEngine3DPINVOKE using the handle kept in
 * swigCPtr. Each property accessor and public method checks SWIGPendingException right after its
 * native call, so an error recorded during that call is raised as a managed exception before any
 * value is returned. Getters for struct or collection types wrap the returned pointer in a new
 * wrapper that does not own it, and a zero pointer becomes null. The public constructor creates
 * and owns a fresh native instance. The internal constructor adopts an existing pointer with
 * whatever ownership the caller states.
 */
namespace SciChart.Charting3D.Interop {
/// <summary>
/// Derives from SELLAVEXExposedObject. The base class receives the upcast pointer, while this class
/// keeps the original pointer for its own native calls, so each layer talks to native code through
/// the pointer type it expects.
/// </summary>
public class BRATETORAxisDescriptor : SELLAVEXExposedObject {
    /// <summary>
    /// Pairs the native pointer with this wrapper in a HandleRef. The wrapper therefore stays
    /// reachable, and cannot be collected, while a native call that was given this handle is still
    /// running.
    /// </summary>
    private global::System.Runtime.InteropServices.HandleRef swigCPtr;
    /// <summary>
    /// Adopts an existing native pointer. The upcast conversion runs before the base sees the
    /// pointer, because a pointer to the derived native type need not equal the pointer to its base
    /// part. cMemoryOwn is passed to the base unchanged and records whether this wrapper owns the
    /// native object.
    /// </summary>
    internal BRATETORAxisDescriptor(global::System.IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_SWIGUpcast(cPtr), cMemoryOwn) {
      // Stores the unconverted pointer, since the descriptor's own entry points are called with it
      // rather than with the base pointer held by the parent class.
      swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
    }

    /// <summary>
    /// Lets other wrappers hand this object to native code. A null argument yields a handle around
    /// IntPtr.Zero instead of throwing, so null reaches the native side as a null pointer.
    /// </summary>
    internal static global::System.Runtime.InteropServices.HandleRef getCPtr(BRATETORAxisDescriptor obj) {
      return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
    }

  /// <summary>
  /// Title text. It is read and written through native calls on every access and is never cached on
  /// the managed side, so a change made natively is seen on the next read.
  /// </summary>
  public string m_strTitle {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_strTitle_set(swigCPtr, value);
      // An error raised during the native call is held in SWIGPendingException. Checking Pending
      // immediately after the call rethrows it here, so the failure surfaces at the call that
      // caused it.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // The value is fetched first and checked afterwards, so a failed read throws instead of
      // returning whatever the native side handed back.
      string ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_strTitle_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Enum values cross the boundary as int. The setter casts to int, and the getter casts the
  /// returned int back to the enum type.
  /// </summary>
  public eBRATETORAxisTitleRotationMode m_eTitleRotationMode {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_eTitleRotationMode_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Casting an int to an enum never fails in C#. A native value with no matching member
      // therefore comes back as that raw number rather than raising an error.
      eBRATETORAxisTitleRotationMode ret = (eBRATETORAxisTitleRotationMode)BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_eTitleRotationMode_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Uses eBRATETORTickLabelOrientationMode, a different enum type from m_eTitleRotationMode, so
  /// values of one cannot be assigned to the other without an explicit cast.
  /// </summary>
  public eBRATETORTickLabelOrientationMode m_eLabelsRotationMode {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_eLabelsRotationMode_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eBRATETORTickLabelOrientationMode ret = (eBRATETORTickLabelOrientationMode)BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_eLabelsRotationMode_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Passed as a plain float with no range check in this wrapper. Zero, negative, NaN or infinite
  /// values are forwarded as given.
  /// </summary>
  public float m_fRangeSize {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_fRangeSize_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_fRangeSize_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The setter hands over only the native handle obtained from Vectorf.getCPtr, not the managed
  /// object itself.
  /// </summary>
  public Vectorf m_afMajors {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_afMajors_set(swigCPtr, Vectorf.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_afMajors_get(swigCPtr);
      // A zero pointer maps to null. Otherwise a new Vectorf is built with the ownership flag
      // false, so it does not claim the native storage, and each read yields a new managed object.
      Vectorf ret = (cPtr == global::System.IntPtr.Zero) ? null : new Vectorf(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern as m_afMajors but bound to a separate native field; writing one leaves the other
  /// untouched in this wrapper.
  /// </summary>
  public Vectorf m_afMinors {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_afMinors_set(swigCPtr, Vectorf.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_afMinors_get(swigCPtr);
      Vectorf ret = (cPtr == global::System.IntPtr.Zero) ? null : new Vectorf(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Label strings held in a Vectorwstr. The getter returns a non-owning wrapper, in the same way
  /// as the float vectors above.
  /// </summary>
  public Vectorwstr m_astrMajorLabels {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_astrMajorLabels_set(swigCPtr, Vectorwstr.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_astrMajorLabels_get(swigCPtr);
      Vectorwstr ret = (cPtr == global::System.IntPtr.Zero) ? null : new Vectorwstr(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A separate native field from m_astrMajorLabels. Nothing here keeps the two lists the same
  /// length or in step.
  /// </summary>
  public Vectorwstr m_astrMajorExpLabels {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_astrMajorExpLabels_set(swigCPtr, Vectorwstr.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_astrMajorExpLabels_get(swigCPtr);
      Vectorwstr ret = (cPtr == global::System.IntPtr.Zero) ? null : new Vectorwstr(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Kept as a raw uint rather than an enum, so no cast or check limits which values can be
  /// written.
  /// </summary>
  public uint m_uiLabelStyle {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_uiLabelStyle_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_uiLabelStyle_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Four properties share BRATETORTickStyle but map to four distinct native fields. Each setter
  /// passes only the handle, and each getter builds a non-owning wrapper.
  /// </summary>
  public BRATETORTickStyle m_MajorLineStyle {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_MajorLineStyle_set(swigCPtr, BRATETORTickStyle.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_MajorLineStyle_get(swigCPtr);
      // A zero pointer gives null, so callers should test the result before reading members of the
      // style.
      BRATETORTickStyle ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORTickStyle(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern as m_MajorLineStyle, bound to its own native field.
  /// </summary>
  public BRATETORTickStyle m_MajorTickStyle {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_MajorTickStyle_set(swigCPtr, BRATETORTickStyle.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_MajorTickStyle_get(swigCPtr);
      BRATETORTickStyle ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORTickStyle(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern again, through the minor line style entry points.
  /// </summary>
  public BRATETORTickStyle m_MinorLineStyle {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_MinorLineStyle_set(swigCPtr, BRATETORTickStyle.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_MinorLineStyle_get(swigCPtr);
      BRATETORTickStyle ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORTickStyle(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Last of the four tick style properties, bound to its own native field.
  /// </summary>
  public BRATETORTickStyle m_MinorTickStyle {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_MinorTickStyle_set(swigCPtr, BRATETORTickStyle.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_MinorTickStyle_get(swigCPtr);
      BRATETORTickStyle ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORTickStyle(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Another raw uint style value; unlike m_uiLabelStyle it is forwarded to its own native field,
  /// with no validation here.
  /// </summary>
  public uint m_uiAxisBandStyle {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_uiAxisBandStyle_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_uiAxisBandStyle_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A plain bool forwarded as is. The wrapper attaches no coordinate logic of its own to it.
  /// </summary>
  public bool m_bHasFlippedCoords {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bHasFlippedCoords_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bHasFlippedCoords_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The enable flags from here on are independent native fields. The wrapper enforces no relation
  /// between a flag and the style or data properties that sit beside it.
  /// </summary>
  public bool m_bMajorLinesEnabled {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bMajorLinesEnabled_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bMajorLinesEnabled_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Independent of m_bMajorLinesEnabled; setting one does not change the other here.
  /// </summary>
  public bool m_bMinorLinesEnabled {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bMinorLinesEnabled_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bMinorLinesEnabled_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Tick flags are separate from the line flags above. Each of the four combinations can be set on
  /// its own.
  /// </summary>
  public bool m_bMajorTicksEnabled {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bMajorTicksEnabled_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bMajorTicksEnabled_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool m_bMinorTicksEnabled {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bMinorTicksEnabled_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bMinorTicksEnabled_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Stored separately from m_uiAxisBandStyle and m_vBandColor; turning this on or off leaves those
  /// values as they were.
  /// </summary>
  public bool m_bBandsEnabled {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bBandsEnabled_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bBandsEnabled_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Stored separately from m_vBackgroundColor, which keeps its value whatever this flag is set to.
  /// </summary>
  public bool m_bBackgroundEnabled {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bBackgroundEnabled_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bBackgroundEnabled_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Stored separately from the label lists and m_LabelTextStyle, which keep their contents
  /// whatever this flag is set to.
  /// </summary>
  public bool m_bLabelsEnabled {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bLabelsEnabled_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bLabelsEnabled_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Stored separately from m_strTitle and m_TitleTextStyle, which are kept whatever this flag is
  /// set to.
  /// </summary>
  public bool m_bTitleEnabled {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bTitleEnabled_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bTitleEnabled_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A plain bool forwarded with a pending-error check, like the other flags.
  /// </summary>
  public bool m_bDepthIgnoreEnabled {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bDepthIgnoreEnabled_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bDepthIgnoreEnabled_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Offsets are plain floats passed straight through. Negative values are not rejected by this
  /// wrapper.
  /// </summary>
  public float m_fLabelsOffset {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_fLabelsOffset_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_fLabelsOffset_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A separate field from m_fLabelsOffset; each offset is read and written on its own.
  /// </summary>
  public float m_fTitleOffset {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_fTitleOffset_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_fTitleOffset_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A third independent offset, again passed through unchecked.
  /// </summary>
  public float m_fVerticalOffset {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_fVerticalOffset_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_fVerticalOffset_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Colours use SELLAVEXVector4. The setter passes the handle, and the getter returns a non-owning
  /// wrapper or null.
  /// </summary>
  public SELLAVEXVector4 m_vBandColor {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_vBandColor_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_vBandColor_get(swigCPtr);
      // A new wrapper is created on every read, so two reads give distinct managed objects.
      SELLAVEXVector4 ret = (cPtr == global::System.IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern as m_vBandColor, bound to the background colour field.
  /// </summary>
  public SELLAVEXVector4 m_vBackgroundColor {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_vBackgroundColor_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_vBackgroundColor_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == global::System.IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Text styles follow the same non-owning pattern as the tick styles. A zero pointer from the
  /// getter gives null.
  /// </summary>
  public BRATETORTextStyle m_LabelTextStyle {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_LabelTextStyle_set(swigCPtr, BRATETORTextStyle.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_LabelTextStyle_get(swigCPtr);
      BRATETORTextStyle ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORTextStyle(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A separate native field from m_LabelTextStyle.
  /// </summary>
  public BRATETORTextStyle m_TitleTextStyle {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_TitleTextStyle_set(swigCPtr, BRATETORTextStyle.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_TitleTextStyle_get(swigCPtr);
      BRATETORTextStyle ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORTextStyle(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Thickness is a plain float with no check for zero or negative values here.
  /// </summary>
  public float m_fBorderThickness {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_fBorderThickness_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_fBorderThickness_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Border colour follows the same SELLAVEXVector4 pattern as the band and background colours.
  /// </summary>
  public SELLAVEXVector4 m_vBorderColor {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_vBorderColor_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_vBorderColor_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == global::System.IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A plain bool forwarded with the usual pending-error check.
  /// </summary>
  public bool m_bSmoothLabelOverlapAvoidance {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bSmoothLabelOverlapAvoidance_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bSmoothLabelOverlapAvoidance_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Independent of m_bSmoothLabelOverlapAvoidance; the wrapper sets and reads the two separately.
  /// </summary>
  public bool m_bIsLabelCullingEnabled {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bIsLabelCullingEnabled_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_m_bIsLabelCullingEnabled_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Overrides the base member, so a call made through a SELLAVEXExposedObject reference reaches
  /// this descriptor's own native entry point. A zero result becomes null.
  /// </summary>
  public override SWIGTYPE_p_SELLAVEXObjectType GetObjectType() {
    global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_GetObjectType(swigCPtr);
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, so it needs no instance and no handle; it returns the name string straight from the
  /// native call.
  /// </summary>
  public static string GetObjectTypeName() {
    string ret = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_GetObjectTypeName();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes no arguments and returns nothing. Its only visible effect is the native call itself,
  /// followed by the usual rethrow of any pending error.
  /// </summary>
  public static void ForceLink() {
    BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_ForceLink();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Declared new, so it hides the base class's StaticClass. Which one runs depends on the type
  /// named at the call site, not on any object's runtime type.
  /// </summary>
  public new static SWIGTYPE_p_SELLAVEXObjectType StaticClass() {
    global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisDescriptor_StaticClass();
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Creates a native descriptor and passes true, so this wrapper owns it. The pending check runs
  /// only after the chained constructor has stored the pointer; if creation recorded an error, the
  /// exception leaves the constructor and the caller never receives the wrapper.
  /// </summary>
  public BRATETORAxisDescriptor() : this(BrateZaEngine3DPINVOKE.new_BRATETORAxisDescriptor(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
