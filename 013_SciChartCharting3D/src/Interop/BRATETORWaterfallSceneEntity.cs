/*
 * Wraps a native waterfall scene entity for managed callers. Each method checks that the wrapper
 * still holds a native pointer, forwards its arguments through BrateZaEngine3DPINVOKE, and then
 * rethrows any exception the native side left pending. The class keeps its own HandleRef to the
 * derived native object, while the base class holds the upcast pointer, so every call here goes
 * through the derived handle. Enum arguments cross the boundary as ints, and textures, meshes and
 * materials cross as their own wrappers' handles. This wrapper stores nothing but that pointer, so
 * all entity state lives on the native side.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORWaterfallSceneEntity : BRATETORSceneEntity {
  /// <summary>
  /// This is the handle for the derived class, and every native call in this class uses it.
  /// HandleRef ties the managed wrapper to the pointer, so the garbage collector cannot finalize
  /// this object while a P/Invoke call is still using the pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The native pointer is upcast before it goes to the base wrapper, so the base holds the
  /// BRATETORSceneEntity view of the object and this class keeps the derived one. With multiple
  /// inheritance on the native side the two addresses can differ, so neither handle should stand in
  /// for the other.
  /// </summary>
  internal BRATETORWaterfallSceneEntity(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_SWIGUpcast(cPtr), cMemoryOwn) {
    // Stores cPtr exactly as passed. Calls in this class must use this handle and not the base
    // one, because the derived native functions expect the derived address.
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass this object to native functions. A null wrapper becomes a zero
  /// handle, so native code receives a null pointer and the call does not fail in managed code.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORWaterfallSceneEntity obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Allocates a new native entity and passes true for ownership, so this wrapper is responsible
  /// for that native object. The pending-exception check runs after the chained constructor has
  /// stored the handle.
  /// </summary>
  public BRATETORWaterfallSceneEntity() : this(BrateZaEngine3DPINVOKE.new_BRATETORWaterfallSceneEntity(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InvalidateMeshes() {
    // A zero handle means no native object is attached. If this wrapper owns its object, the zero
    // is reported as disposal; otherwise it is reported as a null reference. Callers can therefore
    // tell an owning wrapper that was torn down from one that never pointed anywhere.
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_InvalidateMeshes(swigCPtr);
    // Native errors are not thrown across the boundary. The native call records them, and this
    // check rethrows the stored exception on the managed side right after the call returns.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes the linear and log bounds together as four floats in the order given. Nothing here
  /// checks that each min is below its max or that the log values match the linear ones, so callers
  /// must supply consistent values.
  /// </summary>
  public void UpdateXDataRange(float xMin, float xMax, float xMinLog, float xMaxLog) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_UpdateXDataRange(swigCPtr, xMin, xMax, xMinLog, xMaxLog);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Has the same argument order and contract as UpdateXDataRange, applied to the Z range.
  /// </summary>
  public void UpdateZDataRange(float zMin, float zMax, float zMinLog, float zMaxLog) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_UpdateZDataRange(swigCPtr, zMin, zMax, zMinLog, zMaxLog);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the base setter so the derived native function receives the derived pointer. The
  /// material crosses the boundary as its wrapper's handle.
  /// </summary>
  public override void SetMaterial(SELLAVEXMaterial _material) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_SetMaterial(swigCPtr, SELLAVEXMaterial.getCPtr(_material));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Like the other overrides, this dispatches through the derived handle, so a call made through a
  /// base-typed reference still reaches the waterfall's native Render.
  /// </summary>
  public override void Render() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_Render(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Has the same guard and dispatch as Render, but calls the separate native RenderRaw entry
  /// point.
  /// </summary>
  public override void RenderRaw() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_RenderRaw(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwards the engine-restart notification to the derived native object through the derived
  /// handle.
  /// </summary>
  public override void OnEngineRestart() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_OnEngineRestart(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native result arrives as an int and is cast to the enum. The cast succeeds even for a
  /// value the enum does not name, so a switch on the result should keep a default branch.
  /// </summary>
  public override eBRATETORSceneEntityKind GetKind() {
    int ret = BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_GetKind(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return (eBRATETORSceneEntityKind)ret;
  }

  /// <summary>
  /// Each of the three texture setters sends its texture wrapper's handle to a separate native
  /// entry point: fill, stroke or selected.
  /// </summary>
  public void SetFillTexture(SELLAVEXTexture _pTexture) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_SetFillTexture(swigCPtr, SELLAVEXTexture.getCPtr(_pTexture));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetStrokeTexture(SELLAVEXTexture _pTexture) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_SetStrokeTexture(swigCPtr, SELLAVEXTexture.getCPtr(_pTexture));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetSelectedTexture(SELLAVEXTexture _pTexture) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_SetSelectedTexture(swigCPtr, SELLAVEXTexture.getCPtr(_pTexture));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The enum is sent as its int value, so the managed and native enums must keep the same
  /// numbering. SetStrokePaletteMode and SetClipMode follow the same rule.
  /// </summary>
  public void SetPaletteMode(eBRATETORWaterfallPaletteMode _eMode) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_SetPaletteMode(swigCPtr, (int)_eMode);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Sends the fill palette's min and max as two floats. SetStrokePaletteMinMax uses a separate
  /// native entry point for the stroke palette.
  /// </summary>
  public void SetPaletteMinMax(float _fPaletteMin, float _fPaletteMax) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_SetPaletteMinMax(swigCPtr, _fPaletteMin, _fPaletteMax);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The clip-mode enum crosses the boundary as an int, just as the palette modes do.
  /// </summary>
  public void SetClipMode(eBRATETORWaterfallClipMode _eValue) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_SetClipMode(swigCPtr, (int)_eValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Has the same int conversion as SetPaletteMode, but targets the stroke palette's native entry
  /// point.
  /// </summary>
  public void SetStrokePaletteMode(eBRATETORWaterfallPaletteMode _eMode) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_SetStrokePaletteMode(swigCPtr, (int)_eMode);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetStrokePaletteMinMax(float _fPaletteMin, float _fPaletteMax) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_SetStrokePaletteMinMax(swigCPtr, _fPaletteMin, _fPaletteMax);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The thickness float and the colour uint are both handed to the native side as they are.
  /// </summary>
  public void SetStrokeProps(float _fThickness, uint _vColor) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_SetStrokeProps(swigCPtr, _fThickness, _vColor);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Sends the size, the colour, the marker type as an int, and two handles, one for the texture
  /// and one for the mesh, all in a single native call.
  /// </summary>
  public void SetPointMarkerProps(float _fSize, uint _uiColor, eBRATETOR_POINT_MARKER_TYPE _eType, SELLAVEXTexture _pTexture, SELLAVEXIndexedMesh _pMesh) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_SetPointMarkerProps(swigCPtr, _fSize, _uiColor, (int)_eType, SELLAVEXTexture.getCPtr(_pTexture), SELLAVEXIndexedMesh.getCPtr(_pMesh));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Both out values are written by the native call. If a pending exception is rethrown afterwards,
  /// the method exits by throwing and the caller never receives them.
  /// </summary>
  public void ConvertVertexIdToSliceIndexAndPointIndex(ulong _ulVertexId, out int _iOutSliceIndex, out int _iOutPointIndex) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_ConvertVertexIdToSliceIndexAndPointIndex(swigCPtr, _ulVertexId, out _iOutSliceIndex, out _iOutPointIndex);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Selection is indexed by slice: SelectSlice, DeselectSlice and isSliceSelected take the same
  /// int index, while DeselectAllSlices takes none. No range check happens here, so the index goes
  /// to the native side unchanged.
  /// </summary>
  public void SelectSlice(int _iIndex) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_SelectSlice(swigCPtr, _iIndex);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void DeselectSlice(int _iIndex) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_DeselectSlice(swigCPtr, _iIndex);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void DeselectAllSlices() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_DeselectAllSlices(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The pending check runs before ret is returned, so a native error recorded during the lookup is
  /// thrown rather than returned as a bool.
  /// </summary>
  public bool isSliceSelected(int _iSliceIndex) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    bool ret = BrateZaEngine3DPINVOKE.BRATETORWaterfallSceneEntity_isSliceSelected(swigCPtr, _iSliceIndex);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
