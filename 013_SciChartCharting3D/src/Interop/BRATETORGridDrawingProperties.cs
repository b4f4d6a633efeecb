namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

/// <summary>
///<para>Defines the properties of a <c>BRATETORSurfaceMesh</c>, which controls its drawing.</para>
///<para>Includes support for wireframe drawing, contours and shading.</para>
/// </summary>
public partial class BRATETORGridDrawingProperties : IDisposable {
  /// <summary>
  /// Handle to the unmanaged instance; every property call passes it to the native side, so it must
  /// stay valid for the life of this wrapper.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Constructs a wrapper object by passing an existing unmanaged instance in.
  /// </summary>
  internal BRATETORGridDrawingProperties(IntPtr cPtr, bool cMemoryOwn)
  {
    // Ownership flag decides whether disposal frees the native object; wrappers returned from
    // getters of other objects pass false so the owner's memory is not freed twice.
    swigCMemOwn = cMemoryOwn;
    // HandleRef keeps this wrapper reachable while a native call is in progress, so the finalizer
    // cannot run mid-call.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORGridDrawingProperties obj) {
    // A null wrapper maps to a zero handle rather than throwing, leaving the native side to decide
    // how to treat a missing object.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Destructor for the <c>BRATETORGridDrawingProperties</c> type.
  /// </summary>
    ~BRATETORGridDrawingProperties() {
  // Runs only when Dispose was never called, since Dispose suppresses finalization.
  SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    // False tells Dispose not to touch other managed objects, which may already be finalized at
    // this point.
    Dispose(false);
  }

  public void Dispose() {
    // Releases the native object now; suppressing finalization afterwards stops a second release
    // from the finalizer thread.
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected bool swigCMemOwn;
  /// <summary>
  /// Defines the method by which the mesh is drawn
  /// </summary>
  public eBRATETORGridDrawingFeatures m_eDrawMeshAs {
    set {
      // The enum crosses the boundary as an int, so its values must match the native enumeration
      // one for one.
      BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_eDrawMeshAs_set(swigCPtr, (int)value);
      // Native errors are queued rather than thrown across the boundary; checking right after each
      // call turns them into managed exceptions at the call that caused them.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_eDrawMeshAs_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      // The cast does not validate, so a native value outside the managed enum still comes back as
      // an unnamed enum value.
      return (eBRATETORGridDrawingFeatures)ret;
    } 
  }

  /// <summary>
  /// Enable/Disable use high colour wireframe rendering, where the gradient is applied to the co
  /// </summary>
  public bool m_bUseGradient {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_bUseGradient_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_bUseGradient_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Enable/Disable solid mode wireframe rendering, where cells are rendered as fills
  /// </summary>
  public bool m_bUseSolidCells {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_bUseSolidCells_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_bUseSolidCells_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The thickness of the wireframe strokes
  /// </summary>
  public float m_fStrokeThickness {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_fStrokeThickness_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_fStrokeThickness_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The thickness of the wireframe contour lines
  /// </summary>
  public float m_fContourThickness {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_fContourThickness_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_fContourThickness_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The interval of contours
  /// </summary>
  public float m_fContourInterval {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_fContourInterval_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_fContourInterval_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// An offset used to start drawing contours from for contour formulae
  /// </summary>
  public float m_fContourOffset {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_fContourOffset_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_fContourOffset_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The wireframe stroke colour
  /// </summary>
  public SELLAVEXVector4 m_vWireframeStroke {
    set {
      // The colour is passed by handle; a null vector becomes a zero handle.
      BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_vWireframeStroke_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_vWireframeStroke_get(swigCPtr);
      // The returned wrapper does not own its memory: it points into this object's native storage
      // and is only usable while this object is alive and undisposed.
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The colour of the contour lines
  /// </summary>
  public SELLAVEXVector4 m_vContourColor {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_vContourColor_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_vContourColor_get(swigCPtr);
      // As with the stroke colour, this wrapper borrows native memory owned by this object and
      // must not outlive it.
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Controls how quickly the normal rotates toward smooth with distance from cell boundary
  /// </summary>
  public float m_fHardNormals {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_fHardNormals_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_fHardNormals_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Controls the amount of white highlight added to cell faces
  /// </summary>
  public float m_fHighlight {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_fHighlight_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_fHighlight_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Controls the amount of shininess of the cell surface
  /// </summary>
  public float m_fShininess {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_fShininess_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_fShininess_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Controls the smoothing weight of each stage in the gemetry shader
  /// </summary>
  public float m_fLightingAmount {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_fLightingAmount_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_fLightingAmount_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Allows the backface of grid cells to be culled
  /// </summary>
  public bool m_bDrawBackSide {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_bDrawBackSide_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_bDrawBackSide_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Apply normals in pixel shader
  /// </summary>
  public bool m_bNormalsPS {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_bNormalsPS_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.BRATETORGridDrawingProperties_m_bNormalsPS_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Initializes a new instance of the <c>BRATETORGridDrawingProperties</c> class.
  /// </summary>
  public BRATETORGridDrawingProperties() : this(BrateZaEngine3DPINVOKE.new_BRATETORGridDrawingProperties(), true) {
    // The native constructor may report failure only through the pending exception, so this check
    // runs before the object is used.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
