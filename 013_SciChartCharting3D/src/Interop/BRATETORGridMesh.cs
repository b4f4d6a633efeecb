/*
 * Wraps a native grid mesh held through a HandleRef, forwarding each call to SciChart3DPINVOKE
 * with that handle and then rethrowing any exception the native side left pending in
 * SWIGPendingException. The public constructor creates the native object and takes ownership of
 * it. Dispose, reached directly or from the finalizer, deletes the object at most once and then
 * zeroes the handle. Methods called after Dispose pass that zero handle on to native code.
 */
namespace SciChart.Charting3D.Interop {
using System;
using System.Runtime.InteropServices;

public class BRATETORGridMesh : IDisposable {
  /// <summary>
  /// Native address of the mesh; HandleRef keeps this wrapper reachable for the duration of each
  /// P/Invoke call that receives it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must delete the native object; it is cleared before the delete so
  /// the delete runs at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing native pointer; with cMemoryOwn false, Dispose only zeroes the handle and
  /// never deletes the object.
  /// </summary>
  internal BRATETORGridMesh(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// The native object is created first and the pending-exception check follows, so a failure
  /// during native construction surfaces as an exception thrown from this constructor.
  /// </summary>
  public BRATETORGridMesh(int _iWidth, int _iHeight, float _fSizeX, float _fsizeZ, float _fWireframeThickness, SELLAVEXVector4 _vWireframeColor) : this(SciChart3DPINVOKE.new_BRATETORGridMesh(_iWidth, _iHeight, _fSizeX, _fsizeZ, _fWireframeThickness, SELLAVEXVector4.getCPtr(_vWireframeColor)), true) {
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  internal static HandleRef getCPtr(BRATETORGridMesh obj) {
    // A null wrapper maps to a zero handle, so callers can pass an absent mesh to native code.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORGridMesh() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking the wrapper serializes a finalizer run with an explicit call, and the zero-handle
    // test makes any repeated call do nothing further.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChart3DPINVOKE.delete_BRATETORGridMesh(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when the handle was already zero, so an explicitly disposed wrapper is not
      // finalized later.
      GC.SuppressFinalize(this);
    }
  }

  public void Render(bool _bSkirtEnabled) {
    SciChart3DPINVOKE.BRATETORGridMesh_Render__SWIG_0(swigCPtr, _bSkirtEnabled);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Render(bool _bSkirtEnabled, bool _bGradient, float _fSolidCellsAmount, float _fColorAmount, float _fWireframeThickness, SELLAVEXVector4 _vWireframeColor, float _fContourThickness, SELLAVEXVector4 _vContourColor, float _fHardNormalAmount, float _fCountourSpacing, float _fCountourOffset, float _fLightingAmount) {
    SciChart3DPINVOKE.BRATETORGridMesh_Render__SWIG_1(swigCPtr, _bSkirtEnabled, _bGradient, _fSolidCellsAmount, _fColorAmount, _fWireframeThickness, SELLAVEXVector4.getCPtr(_vWireframeColor), _fContourThickness, SELLAVEXVector4.getCPtr(_vContourColor), _fHardNormalAmount, _fCountourSpacing, _fCountourOffset, _fLightingAmount);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetCellColorOverride(uint _uiCellX, uint _uiCellZ, uint _uiARGBColor) {
    SciChart3DPINVOKE.BRATETORGridMesh_SetCellColorOverride(swigCPtr, _uiCellX, _uiCellZ, _uiARGBColor);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void UpdateCellInfoMaskTexture() {
    SciChart3DPINVOKE.BRATETORGridMesh_UpdateCellInfoMaskTexture(swigCPtr);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RecreateSolidMesh() {
    SciChart3DPINVOKE.BRATETORGridMesh_RecreateSolidMesh(swigCPtr);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetDataScaleOffset(SELLAVEXVector4 _vDataScaleOffset) {
    SciChart3DPINVOKE.BRATETORGridMesh_SetDataScaleOffset(swigCPtr, SELLAVEXVector4.getCPtr(_vDataScaleOffset));
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXVector4 GetdataScaleOffset() {
    // The returned native vector is adopted with ownership true, so disposing or finalizing the
    // returned wrapper deletes the native vector it points to.
    SELLAVEXVector4 ret = new SELLAVEXVector4(SciChart3DPINVOKE.BRATETORGridMesh_GetdataScaleOffset(swigCPtr), true);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetClipPlane(SELLAVEXPlane _cPlane, int _iIndex) {
    SciChart3DPINVOKE.BRATETORGridMesh_SetClipPlane(swigCPtr, SELLAVEXPlane.getCPtr(_cPlane), _iIndex);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static int GetMaxPointsSize() {
    int ret = SciChart3DPINVOKE.BRATETORGridMesh_GetMaxPointsSize();
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
