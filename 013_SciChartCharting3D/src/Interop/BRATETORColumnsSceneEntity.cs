/*
 * Wraps a native columns scene entity in a managed class that forwards each call to a
 * BrateZaEngine3DPINVOKE entry point. Apart from GetKind, each method first checks that the native
 * handle is non-zero and, after the native call, rethrows any exception the native side left
 * pending. The public constructor creates the native object and makes this wrapper its owner. The
 * internal constructor wraps an existing pointer, giving the base class an upcast pointer while
 * keeping the original here. Meshes returned by the getters are wrapped without ownership, and
 * UpdateMeshes pins managed arrays only for the length of one native call.
 */
namespace SciChart.Charting3D.Interop {

using global::System;
using global::System.Runtime.InteropServices;

public class BRATETORColumnsSceneEntity : BRATETORSceneEntity {
  /// <summary>
  /// Pointer typed as this class, kept apart from the base class's upcast pointer; HandleRef keeps
  /// this wrapper reachable while a native call that uses it is running.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted by BRATETORColumnsSceneEntity_SWIGUpcast, so
  /// base-class calls and calls made here each use the pointer matching their own native type.
  /// </summary>
  internal BRATETORColumnsSceneEntity(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so callers can pass null through to native code as a
  /// null pointer.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORColumnsSceneEntity obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Passing true makes this wrapper the owner of the newly created native object; the check that
  /// follows surfaces any exception raised during native construction.
  /// </summary>
  public BRATETORColumnsSceneEntity(bool _bUsesHeightMap) : this(BrateZaEngine3DPINVOKE.new_BRATETORColumnsSceneEntity(_bUsesHeightMap), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void SetMaterial(SELLAVEXMaterial _material) {
    // A zero handle on an owning wrapper is reported as disposed; on a non-owning wrapper it is
    // reported as a null reference.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_SetMaterial(swigCPtr, SELLAVEXMaterial.getCPtr(_material));
    // The native side records an exception rather than throwing across the boundary, so it is
    // checked and rethrown here after the call returns.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void Render() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_Render(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void RenderRaw() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_RenderRaw(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native int is cast to the enum without checking that it matches a defined member.
  /// </summary>
  public override eBRATETORSceneEntityKind GetKind() {
    int ret = BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_GetKind(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return (eBRATETORSceneEntityKind)ret;
  }

  public void SetOpacity(float _fOpacity) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_SetOpacity(swigCPtr, _fOpacity);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override BRATETORMesh GetMesh() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_GetMesh(swigCPtr);
    // A zero pointer becomes null; otherwise the wrapper is created with ownership false, so
    // disposing it leaves the native mesh alive under this entity.
    BRATETORMesh ret = (cPtr == IntPtr.Zero) ? null : new BRATETORMesh(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXIndexedMesh GetInstanceMesh() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_GetInstanceMesh(swigCPtr);
    // Same non-owning wrap as GetMesh: a zero pointer becomes null, and the native instance mesh
    // stays with this entity.
    SELLAVEXIndexedMesh ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXIndexedMesh(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetInstanceMesh(SELLAVEXIndexedMesh _pValue) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // getCPtr turns a null argument into a zero pointer; the managed wrapper's ownership flag is
    // not changed by this call.
    BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_SetInstanceMesh(swigCPtr, SELLAVEXIndexedMesh.getCPtr(_pValue));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public float GetInstanceSize() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    float ret = BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_GetInstanceSize(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetInstanceSize(float _fValue) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_SetInstanceSize(swigCPtr, _fValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public float GetYZeroLine() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    float ret = BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_GetYZeroLine(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetYZeroLine(float _fValue) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_SetYZeroLine(swigCPtr, _fValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The colour travels as a raw uint in both directions, with no conversion on this side.
  /// </summary>
  public uint GetColor() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    uint ret = BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_GetColor(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetColor(uint _uiValue) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_SetColor(swigCPtr, _uiValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Heights are passed as the pointer held by _pafHeights, and the grid size is passed unchanged,
  /// so the caller must supply a buffer that matches it.
  /// </summary>
  public void UpdateHeightMap(uint _uiHeightGridSize, SWIGTYPE_p_float _pafHeights) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_UpdateHeightMap(swigCPtr, _uiHeightGridSize, SWIGTYPE_p_float.getCPtr(_pafHeights));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Hands the entity the position, scale and colour of each column; the arrays are pinned only
  /// for the call.
  /// </summary>
  public void UpdateMeshes(float[] xCoords, float[] yCoords, float[] zCoords, float[] scales, uint[] colors, int count) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    unsafe {
    // fixed pins each array so the garbage collector cannot move it while native code reads it; a
    // null or empty array gives a null pointer.
    fixed (float* x = xCoords, y = yCoords, z = zCoords, scale = scales) {
    fixed (uint* color = colors) {
    // count is passed as given and is not compared with the array lengths, so every array must
    // hold at least count elements.
    BrateZaEngine3DPINVOKE.BRATETORColumnsSceneEntity_UpdateMeshes(swigCPtr, (IntPtr)x, (IntPtr)y, (IntPtr)z, (IntPtr)scale, (IntPtr)color, count);
    }
    }
    }
    // The pending-exception check runs only after the arrays are unpinned, so pinning has ended
    // before any native error is rethrown.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
