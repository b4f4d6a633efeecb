namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

/// <summary>
///<para>Represents an mesh object used to efficiently draw many thousands of pies.</para>
///<para>To use a <c>BRATETORPieMesh</c>, first call <c>BRATETORPieMesh::CreateSection</c> one or more times to
///add pies to the mesh. The pie will not be visible until a render occurs.</para>
///<para>The constituent sections of a <c>BRATETORPieMesh</c> will not appear to rotate in the greater context
///of a scene transformation that also includes rotation. This is a limitation of the mesh, will be
///addressed in future, and does not impact the <c>BrateZaPies3D</c> control.</para>
/// </summary>
public class BRATETORPieMesh : BRATETORMesh {
  /// <summary>
  /// Separate handle of the derived type; the base class receives the upcast pointer, which may
  /// differ in address from this one.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is upcast natively before being handed to the base so base-class calls see the
  /// correct sub-object; the base takes the ownership flag.
  /// </summary>
  internal BRATETORPieMesh(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORPieMesh_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORPieMesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Initializes a new instance of the <c>BRATETORPieMesh</c> class.
  /// </summary>
  public BRATETORPieMesh() : this(BrateZaEngine3DPINVOKE.new_BRATETORPieMesh(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Renders the specified mesh instance, using the current device material.
  /// </summary>
  public void Render() {
    // A zero handle means the wrapper has no native object behind it, so the call fails on the
    // managed side rather than passing null into native code.
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    BrateZaEngine3DPINVOKE.BRATETORPieMesh_Render(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Renders the specified mesh instance, using the specified selection helper to perform a hit detect.
  ///<para>Before calling this method, you should set the Device Material to the BRATETOREmbeddedFX::ePickingMaterial, or possibly other user-defined picking material.</para>
  /// </summary>
  public void RenderForSelection(SWIGTYPE_p_SELLAVEXSelectionHelper _pSelectionHelper) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    // The selection helper is passed by handle; a null helper becomes a zero handle.
    BrateZaEngine3DPINVOKE.BRATETORPieMesh_RenderForSelection(swigCPtr, SWIGTYPE_p_SELLAVEXSelectionHelper.getCPtr(_pSelectionHelper));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Removes all pie sections from the mesh.
  /// </summary>
  public void ClearSections() {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    BrateZaEngine3DPINVOKE.BRATETORPieMesh_ClearSections(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// <para>Adds a pie to the mesh with specified inner and outer radii and offset angle
  /// accordingly; also allows specifying a percentage value for truncating the pie by
  /// a percentage of the radius.</para>
  /// <para>The variables <c>_fStartAngle</c> and <c>_fPercentage</c> are used in combination to
  /// draw a truncated inner circle (<c>_fPercentage</c> cannot exceed one, i.e. a full circle), which is
  /// then rotated around the <c>Y</c> axis by a number of degrees specified by <c>_fStartAngle</c>.</para>
  /// <para>This permits "pie slices" to be created in a <c>BRATETORPieMesh</c>, by adding several pies
  /// around the circle.</para>
  /// </summary>
  public void CreateSection(float _fInnerRadiusX, float _fOuterRadiusX, float _fInnerRadiusZ, float _fOuterRadiusZ, float _fPercentage, float _fStartAngle, float _fThickness, SELLAVEXColor4 _vColor) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    // The colour is passed by handle, so a null colour reaches native code as a zero handle.
    BrateZaEngine3DPINVOKE.BRATETORPieMesh_CreateSection(swigCPtr, _fInnerRadiusX, _fOuterRadiusX, _fInnerRadiusZ, _fOuterRadiusZ, _fPercentage, _fStartAngle, _fThickness, SELLAVEXColor4.getCPtr(_vColor));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the number of sections in the pie mesh.
  /// </summary>
  public uint GetSectionsCount() {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    // Count is unsigned, so an empty mesh returns 0 and never a negative value.
    uint ret = BrateZaEngine3DPINVOKE.BRATETORPieMesh_GetSectionsCount(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
