/*
 * Wraps a native free-surface mesh so managed code can create it, set its offset, displacement,
 * opacity and per-cell colours, and render it. Each instance method first checks that the native
 * handle is non-zero, then forwards its arguments to the matching native entry point, and then
 * rethrows any exception the native side left pending. Wrapped arguments are passed as their raw
 * handles through their own getCPtr helpers. The mesh's handle is kept in this class, and the base
 * class is given the upcast pointer for its own members.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORFreeSurfaceMesh : BRATETORMesh {
  /// <summary>
  /// Handle to the native object typed as this derived mesh; the native calls below receive this
  /// one, not the pointer held by the base class.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base constructor receives the pointer converted to the base mesh type, so base-class
  /// members address the native object through the correct base type while this class keeps the
  /// derived one.
  /// </summary>
  internal BRATETORFreeSurfaceMesh(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMesh_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so passing null sends a null native pointer rather than
  /// failing in managed code.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORFreeSurfaceMesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Creates the native mesh with the given U and V counts and marks this wrapper as its owner; a
  /// null selection helper is passed through as a zero pointer.
  /// </summary>
  public BRATETORFreeSurfaceMesh(int _iUCount, int _iVCount, SWIGTYPE_p_SELLAVEXSelectionHelper _pSelectionHelper) : this(BrateZaEngine3DPINVOKE.new_BRATETORFreeSurfaceMesh(_iUCount, _iVCount, SWIGTYPE_p_SELLAVEXSelectionHelper.getCPtr(_pSelectionHelper)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Render(BRATETORGridDrawingProperties _DrawingProps, BRATETORFreeSurfaceMeshPaletteParams _PaletteParams, eSELLAVEXRenderPassType _passType) {
    // A zero handle is reported as ObjectDisposedException when the wrapper owns its memory
    // (inherited flag) and as NullReferenceException when it does not.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    // The render pass enum crosses the boundary as its int value; null drawing or palette
    // parameters become zero pointers.
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMesh_Render(swigCPtr, BRATETORGridDrawingProperties.getCPtr(_DrawingProps), BRATETORFreeSurfaceMeshPaletteParams.getCPtr(_PaletteParams), (int)_passType);
    // Errors raised during the native call are stored rather than thrown across the boundary; this
    // check rethrows them in managed code once the call has returned.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetCellColorOverride(uint _uiCellX, uint _uiCellZ, uint _uiARGBColor) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    // Colour is one packed 32-bit ARGB value, so for example 0xFFFF0000 is opaque red, addressing
    // the cell at column X and row Z.
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMesh_SetCellColorOverride(swigCPtr, _uiCellX, _uiCellZ, _uiARGBColor);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void UpdateCellInfoMaskTexture() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMesh_UpdateCellInfoMaskTexture(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetCoordinatesOffset(SELLAVEXVector4 _vDataOffset) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMesh_SetCoordinatesOffset(swigCPtr, SELLAVEXVector4.getCPtr(_vDataOffset));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetDisplacementAxesConstraints(SELLAVEXVector4 _vHeightMapAxisScale) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMesh_SetDisplacementAxesConstraints(swigCPtr, SELLAVEXVector4.getCPtr(_vHeightMapAxisScale));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void SetOpacity(float _fOpacity) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMesh_SetOpacity(swigCPtr, _fOpacity);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual float GetOpacity() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    // The result is read before the pending check so that a native error still surfaces as an
    // exception instead of being returned as a value.
    float ret = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMesh_GetOpacity(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetDisplacementScale(float _fDisplacementScale) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMesh_SetDisplacementScale(swigCPtr, _fDisplacementScale);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
