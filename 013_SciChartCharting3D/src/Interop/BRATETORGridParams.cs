namespace SciChart.Charting3D.Interop {
    
using System;
using System.Runtime.InteropServices;
    
/// <summary>
///  - Contains parameters for the grid shader functions. 
/// </summary>
public partial class BRATETORGridParams : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// True only for instances created by the public constructor. Wrappers created with false leave
  /// the native block to whoever allocated it.
  /// </summary>
  internal BRATETORGridParams(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // The HandleRef keeps this wrapper reachable for the length of each native call, so the
    // finalizer cannot run mid-call.
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null becomes a zero handle, which lets a null parameter block reach native code as a null
  /// pointer.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORGridParams obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was skipped. Each instance holds native memory, so undisposed blocks
  /// linger until the garbage collector finalizes them.
  /// </summary>
  ~BRATETORGridParams() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

/// <summary>
///  - X,Y,Z, W        scale of XYZ contours, X,Y,Z = X,Y,Z scale (0==discard this axis), W = apex size @<para />
/// </summary>
  public SELLAVEXVector4 m_vContourScale {
    set {
      // A null value passes a zero handle to the native setter. What the engine does with it is
      // decided natively and is not guarded here.
      BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vContourScale_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Every read creates a new wrapper with ownership false around the vector field of this
      // block. It should not outlive the BRATETORGridParams that holds it.
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vContourScale_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      // The exception check comes after wrapping. A failed read therefore throws rather than
      // returning a wrapper that the caller might trust.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

/// <summary>
///  - X,Y,Z, W offset of XYZ contours, W = W depth offset  @<para />
/// </summary>
  public SELLAVEXVector4 m_vContourOffset {
    set {
      // The offset vector is written through to native memory on assignment. Nothing is cached on
      // the managed side.
      BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vContourOffset_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // A zero pointer from native code gives null rather than an empty vector.
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vContourOffset_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

/// <summary>
///  - X,Y,Z, W thickness of XYZ contours, X, Y, Z = thickness per axis, W = axistic contour thickness  @<para />
/// </summary>
  public SELLAVEXVector4 m_vContourThickness {
    set {
      // Assignment writes the whole four-component vector to native memory. Per the summary, X, Y
      // and Z are per-axis thickness and W is a separate thickness.
      BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vContourThickness_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vContourThickness_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

/// <summary>
///  - X,Y,Z,W - color of XYZ contours, W = APEX Color, axial color 
/// </summary>
  public SELLAVEXVector4 m_vContourColorX {
    set {
      // The three contour colour properties share one layout. Each is a separate native field, so
      // setting X does not affect Y or Z.
      BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vContourColorX_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // The returned vector is a non-owning view, read fresh from native memory on every get.
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vContourColorX_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

/// <summary>
///  - X,Y,Z,W - color of XYZ contours, W = APEX Color, axial color 
/// </summary>
  public SELLAVEXVector4 m_vContourColorY {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vContourColorY_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vContourColorY_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

/// <summary>
///  - X,Y,Z,W - color of XYZ contours, W = APEX Color, axial color 
/// </summary>
  public SELLAVEXVector4 m_vContourColorZ {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vContourColorZ_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vContourColorZ_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

/// <summary>
///  - X = DepthBias, Y = GridPlaneHalfSize_X, Z = GridPlaneHalfSize_Z, W = # of Levels 
/// </summary>
  public SELLAVEXVector4 m_vParams {
    set {
      // Per the summary, W holds a level count, yet it is stored in the same float vector as the
      // depth bias and the half sizes.
      BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vParams_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Reading m_vParams twice yields two wrappers. Neither owns the native vector.
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vParams_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

/// <summary>
///  - X,Y,Z = a surface (one axis at a time will be skipped based on the contour scale) 
/// </summary>
  public SELLAVEXVector4 m_vSurfaceNormal {
    set {
      // Per the summary, the contour scale decides which axis of this normal is skipped, so the
      // two fields are meant to be set together.
      BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vSurfaceNormal_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vSurfaceNormal_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

/// <summary>
///  - X,Y = lighting - Abmient and Diffuse, Z = (S<5? blinn-phong exponent & addition of blinn-phong) or (S>=5? asbolute spec) - 5, W = unused 
/// </summary>
  public SELLAVEXVector4 m_vLighting {
    set {
      // Per the summary, Z switches meaning at 5: below 5 it is a Blinn-Phong exponent, and from 5
      // up it is an absolute specular term offset by 5.
      BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vLighting_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGridParams_m_vLighting_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a native block owned by this wrapper. Dispose it, or its memory is held until
  /// finalization.
  /// </summary>
  public BRATETORGridParams() : this(BrateZaEngine3DPINVOKE.new_BRATETORGridParams(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// GC.SuppressFinalize stops the finalizer from repeating the release once Dispose has run.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

}

}
