/*
 * Drives a native free-surface scene entity, derived from BRATETORSceneEntity, by setting its
 * material, texture, grid, offset, displacement and palette, supplying its mesh data and asking it
 * to render. The constructor upcasts the native pointer for the base wrapper and keeps the derived
 * pointer in its own swigCPtr, which each method here passes to its native counterpart. Most
 * methods first reject a zero handle and, after the native call, raise any exception the native
 * side left pending. The two mesh-update methods pin managed arrays so native code reads them in
 * place for just that call.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public class BRATETORFreeSurfaceSceneEntity : BRATETORSceneEntity {
  /// <summary>
  /// Derived-type pointer, kept apart from the upcast pointer that the base wrapper stores.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// The native upcast converts the pointer to the base type before it reaches the base
  /// constructor, which also takes the ownership flag.
  /// </summary>
  internal BRATETORFreeSurfaceSceneEntity(global::System.IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceSceneEntity_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null entity gives a zero handle, which native code sees as a null pointer.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(BRATETORFreeSurfaceSceneEntity obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Creates the native entity and hands ownership to this wrapper.
  /// </summary>
  public BRATETORFreeSurfaceSceneEntity() : this(BrateZaEngine3DPINVOKE.new_BRATETORFreeSurfaceSceneEntity(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void SetMaterial(SELLAVEXMaterial _material) {
    // A zero handle means there is no native object. An owning wrapper reports this as disposed,
    // and a non-owning one reports it as a null reference.
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    // Passes only the material's native pointer, not a copy of the material.
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceSceneEntity_SetMaterial(swigCPtr, SELLAVEXMaterial.getCPtr(_material));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void Render() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceSceneEntity_Render(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void RenderRaw() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceSceneEntity_RenderRaw(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void OnEngineRestart() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceSceneEntity_OnEngineRestart(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override eBRATETORSceneEntityKind GetKind() {
    // The native int is cast straight to the enum, so both sides must use the same numbering.
    int ret = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceSceneEntity_GetKind(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return (eBRATETORSceneEntityKind)ret;
  }

  public override SELLAVEXTexture GetHeightMap() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceSceneEntity_GetHeightMap(swigCPtr);
    // The texture wrapper is non-owning, so disposing it leaves the entity's native height map
    // intact. A zero pointer comes back as null.
    SELLAVEXTexture ret = (cPtr == global::System.IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetTexture(SELLAVEXTexture _pTexture) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceSceneEntity_SetTexture(swigCPtr, SELLAVEXTexture.getCPtr(_pTexture));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetGridDrawingProperties(BRATETORGridDrawingProperties _Properties) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceSceneEntity_SetGridDrawingProperties(swigCPtr, BRATETORGridDrawingProperties.getCPtr(_Properties));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The three components go to native code unchanged, with no checks in managed code.
  /// </summary>
  public void SetCoordinatesOffset(float _fX, float _fY, float _fZ) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceSceneEntity_SetCoordinatesOffset(swigCPtr, _fX, _fY, _fZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// _bIsAbsolute is passed through as given. Its effect on the three components is decided
  /// natively.
  /// </summary>
  public void SetDisplacementPropagation(float _fX, float _fY, float _fZ, bool _bIsAbsolute) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceSceneEntity_SetDisplacementPropagation(swigCPtr, _fX, _fY, _fZ, _bIsAbsolute);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetDisplacementScale(float _fDisplacementScale) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceSceneEntity_SetDisplacementScale(swigCPtr, _fDisplacementScale);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Hands over the native pointer of the palette parameters object rather than its values.
  /// </summary>
  public void SetPaletteParams(BRATETORFreeSurfaceMeshPaletteParams _Params) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceSceneEntity_SetPaletteParams(swigCPtr, BRATETORFreeSurfaceMeshPaletteParams.getCPtr(_Params));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }


  /// <summary>
  /// Hands the entity the position, displacement and colour of each vertex of a uCount by vCount
  /// surface. The arrays are pinned only for the call.
  /// </summary>
  public void UpdateMeshes(float[] xCoords, float[] yCoords, float[] zCoords, float[] displacements, uint[] colors, int uCount, int vCount) {
    // Same zero-handle check as the other methods, with ObjectDisposedException for an owning
    // wrapper.
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    unsafe {
    // fixed pins the arrays so the garbage collector cannot move them while native code reads
    // them. A null or empty array yields a null pointer. The counts, not the array lengths, tell
    // native code how much to read, so for a 4 by 3 surface each array should hold at least 12
    // values.
    fixed (float* p_xCoords = xCoords, p_yCoords = yCoords, p_zCoords = zCoords, p_displacements = displacements) {
    fixed (uint* p_colors = colors) {
    // The pinned pointers are valid only inside these fixed blocks, so native code must not keep
    // them after the call returns.
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceSceneEntity_UpdateMeshes(swigCPtr, (global::System.IntPtr)p_xCoords, (global::System.IntPtr)p_yCoords, (global::System.IntPtr)p_zCoords, (global::System.IntPtr)p_displacements, (global::System.IntPtr)p_colors, uCount, vCount);
    }
    }
    }
    // This check runs after the fixed blocks end, so the arrays are already unpinned when a
    // pending exception is thrown.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Hands the entity new displacements of the vertices of a uCount by vCount surface. The arrays
  /// are pinned only for the call.
  /// </summary>
  public void UpdateDisplacementCoordinates(float[] displacements, int uCount, int vCount) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    unsafe {
    // Only the displacement array is pinned. For a 5 by 2 surface, native code is told there are
    // 10 vertices, so the array should hold at least 10 values.
    fixed (float* p_displacements = displacements) {
    BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceSceneEntity_UpdateDisplacementCoordinates(swigCPtr, (global::System.IntPtr)p_displacements, uCount, vCount);
    }
    }
    // Raises any error recorded natively during the update, after the array has been released.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
