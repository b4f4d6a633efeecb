/*
 * Specialises the points mesh for a native non-instanced variant, which is created from a point
 * size and a texture. It overrides the setters, Freeze and the Draw overloads, so calls made
 * through a BRATETORPointsMesh reference reach this variant's own native functions. GetOpacity and
 * SetVertices are not overridden, so they run the base versions against the base-typed pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public class BRATETORPointsNonInstancedMesh : BRATETORPointsMesh {
  /// <summary>
  /// This is separate from the base class's private field of the same name; disposal zeroes both,
  /// this one first.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// The public constructor uses this; the upcast for the base mirrors the parent class, so each
  /// level holds a pointer of its own native type.
  /// </summary>
  internal BRATETORPointsNonInstancedMesh(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORPointsNonInstancedMesh_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }
  /// <summary>
  /// Returns a zero handle for null, matching the parent class's getCPtr.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORPointsNonInstancedMesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  /// <summary>
  /// Clears this level's handle, then the base override clears its own and continues up the chain,
  /// all while this object's lock is held.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      base.Dispose(disposing);
    }
  }
  /// <summary>
  /// Creates the native object first and wraps it with cMemoryOwn set to true. A null texture
  /// reaches native code as a zero handle through getCPtr. Any pending native exception is rethrown
  /// only after the wrapper exists.
  /// </summary>
  public BRATETORPointsNonInstancedMesh(float pointSize, SELLAVEXTexture pointsTexture) : this(BrateZaEngine3DPINVOKE.new_BRATETORPointsNonInstancedMesh(pointSize, SELLAVEXTexture.getCPtr(pointsTexture)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void SetVertexColor(uint color) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsNonInstancedMesh_SetVertexColor(swigCPtr, color);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void SetVertex3(float x, float y, float z) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsNonInstancedMesh_SetVertex3(swigCPtr, x, y, z);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void SetVertex4(float x, float y, float z, float size) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsNonInstancedMesh_SetVertex4(swigCPtr, x, y, z, size);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void SetSelectionId(ulong selectionId) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsNonInstancedMesh_SetSelectionId(swigCPtr, selectionId);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void SetOpacity(float opacity) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsNonInstancedMesh_SetOpacity(swigCPtr, opacity);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void Freeze() {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsNonInstancedMesh_Freeze(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The entry point numbering differs from the base class: here the parameterless Draw uses _0 and
  /// Draw(bool) uses _1.
  /// </summary>
  public override void Draw() {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsNonInstancedMesh_Draw__SWIG_0(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void Draw(bool _bUseClippping) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsNonInstancedMesh_Draw__SWIG_1(swigCPtr, _bUseClippping);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void DrawForSelection(bool _bUseClipping) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsNonInstancedMesh_DrawForSelection(swigCPtr, _bUseClipping);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The shader effect is passed through its getCPtr, so a null effect reaches native code as a
  /// zero handle.
  /// </summary>
  public override void Draw(SELLAVEXShaderEffect _pShaderEffect) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    BrateZaEngine3DPINVOKE.BRATETORPointsNonInstancedMesh_Draw__SWIG_2(swigCPtr, SELLAVEXShaderEffect.getCPtr(_pShaderEffect));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
