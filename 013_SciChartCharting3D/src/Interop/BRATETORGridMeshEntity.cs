/*
 * Wraps a native grid-mesh scene entity as a subclass of the scene-entity wrapper. Each method
 * forwards to one native entry point, passing this entity's handle along with the handles of any
 * wrapped arguments. Afterwards it rethrows any exception the native side left pending. Most
 * methods first refuse to run on a zero handle. UpdateMeshes is the one bulk-data path: it pins
 * three managed arrays and hands their raw addresses to native code together with the grid
 * dimensions.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public class BRATETORGridMeshEntity : BRATETORSceneEntity {
  /// <summary>
  /// This field is separate from the base class's handle; it keeps the grid-mesh pointer itself,
  /// while the base receives the upcast pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is converted to its scene-entity form before it reaches the base constructor, so
  /// base-class native calls get the address they expect; the ownership flag passes to the base
  /// unchanged.
  /// </summary>
  internal BRATETORGridMeshEntity(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORGridMeshEntity obj) {
    // Returns a zero handle for null, which lets callers pass a missing entity to native code as a
    // null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Allocates a new native entity and adopts it with ownership true.
  /// </summary>
  public BRATETORGridMeshEntity() : this(BrateZaEngine3DPINVOKE.new_BRATETORGridMeshEntity(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void SetMaterial(SELLAVEXMaterial _material) {
    // A zero handle is reported as ObjectDisposedException when the wrapper owns its memory, and
    // as NullReferenceException otherwise; the same guard opens most methods below.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    // A null material maps to a zero pointer through getCPtr, so no managed exception is raised
    // for it here.
    BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_SetMaterial(swigCPtr, SELLAVEXMaterial.getCPtr(_material));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void Render() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_Render(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void RenderRaw() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_RenderRaw(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void OnEngineRestart() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_OnEngineRestart(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override eBRATETORSceneEntityKind GetKind() {
    // No zero-handle guard here; the handle goes straight to the native call and the int result is
    // cast to the enum.
    eBRATETORSceneEntityKind ret = (eBRATETORSceneEntityKind)BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_GetKind(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetTexture(SELLAVEXTexture _pTexture) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_SetTexture(swigCPtr, SELLAVEXTexture.getCPtr(_pTexture));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetMeshRange(BRATETORAxisRange _crMeshRangeSide, BRATETORAxisRange _crMeshRangeUp, BRATETORAxisRange _crMeshRangeForward) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    // The three ranges are passed in side, up, forward order; any null range reaches native code
    // as a zero pointer.
    BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_SetMeshRange(swigCPtr, BRATETORAxisRange.getCPtr(_crMeshRangeSide), BRATETORAxisRange.getCPtr(_crMeshRangeUp), BRATETORAxisRange.getCPtr(_crMeshRangeForward));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetVisibleRange(BRATETORAxisRange _crVisibleRangeX, BRATETORAxisRange _crVisibleRangeY, BRATETORAxisRange _crVisibleRangeZ) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_SetVisibleRange(swigCPtr, BRATETORAxisRange.getCPtr(_crVisibleRangeX), BRATETORAxisRange.getCPtr(_crVisibleRangeY), BRATETORAxisRange.getCPtr(_crVisibleRangeZ));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The Y scale and Y offset are passed to native code as two separate doubles.
  /// </summary>
  public void SetHeightmapScaleOffset(double _dDataScaleY, double _dDataOffsetY) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_SetHeightmapScaleOffset(swigCPtr, _dDataScaleY, _dDataOffsetY);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetGridDrawingProperties(BRATETORGridDrawingProperties _Properties) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_SetGridDrawingProperties(swigCPtr, BRATETORGridDrawingProperties.getCPtr(_Properties));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InvalidateMesh() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    // Takes no data; the call only marks the native mesh through this handle.
    BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_InvalidateMesh(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override SELLAVEXTexture GetHeightMap() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_GetHeightMap(swigCPtr);
    // The height map comes back as a non-owning wrapper, so disposing it does not free the native
    // texture; a zero pointer yields null.
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public eBRATETORSamplingMode GetSamplingMode() {
    // Like GetKind, this reads without the zero-handle guard.
    eBRATETORSamplingMode ret = (eBRATETORSamplingMode)BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_GetSamplingMode(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetSamplingMode(eBRATETORSamplingMode _samplingMode) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    // The enum crosses the boundary as its underlying int value.
    BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_SetSamplingMode(swigCPtr, (int)_samplingMode);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public int GetCustomMeshResolution() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    int ret = BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_GetCustomMeshResolution(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetCustomMeshResolution(int _iCustomMeshResolution) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      else throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_SetCustomMeshResolution(swigCPtr, _iCustomMeshResolution);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }


  /// <summary>
  /// Hands the entity the height, the X and Z offsets and the colour of each cell of a countX by
  /// countZ grid, with the resolution and partition of the mesh built over it. The arrays are
  /// pinned only for the call.
  /// </summary>
  public void UpdateMeshes(float[] heights, float[] offsetsXZ, uint[] cellColors, int countX, int countZ, eBRATETORGridMeshResolution resolution, eBRATETORGridPartitionMethod partitionMethod) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      // Without an else, this throw still runs only when the owned-memory branch above did not
      // throw first.
      throw new global::System.NullReferenceException();
    }
    // The unsafe block requires the assembly to be compiled with unsafe code enabled.
    unsafe {
    // fixed pins each array so the garbage collector cannot move it while native code reads
    // through its address; a null or empty array gives a null pointer.
    fixed (float* p_heights = heights, p_offsetsXZ = offsetsXZ) {
    fixed (uint* p_cellColors = cellColors) {
    // Array lengths are not passed, and nothing here checks them against countX and countZ; those
    // two counts are the only size information native code receives.
    BrateZaEngine3DPINVOKE.BRATETORGridMeshEntity_UpdateMeshes(swigCPtr, (global::System.IntPtr)p_heights, (global::System.IntPtr)p_offsetsXZ, (global::System.IntPtr)p_cellColors, countX, countZ, (int)resolution, (int)partitionMethod);
    }
    }
    }
    // The pending-exception check runs after the pins are released, so a rethrown native error
    // never leaves the arrays pinned.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
