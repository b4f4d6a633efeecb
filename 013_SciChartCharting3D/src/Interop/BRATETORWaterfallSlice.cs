/*
 * Wraps a native waterfall slice that also acts as a scene entity. Update, Render and the getter
 * and setter pairs forward to SciChart3DPINVOKE with the derived pointer and then rethrow any
 * pending native exception. SetSliceData pins the managed point array for the length of one native
 * call. Dispose(bool) releases the derived pointer first and then hands off to the base class, and
 * the finalizer calls Dispose.
 */
namespace SciChart.Charting3D.Interop {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The derived pointer is kept separately from the upcast pointer held by BRATETORSceneEntity. Both
/// refer to one native object.
/// </summary>
public class BRATETORWaterfallSlice : BRATETORSceneEntity {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted to the scene-entity type, while the single ownership
  /// flag governs both views of the object.
  /// </summary>
  internal BRATETORWaterfallSlice(IntPtr cPtr, bool cMemoryOwn) : base(SciChart3DPINVOKE.BRATETORWaterfallSlice_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Passes ownership as true, so this wrapper deletes the native slice when it is disposed.
  /// </summary>
  public BRATETORWaterfallSlice(float strokeThickness) : this(SciChart3DPINVOKE.new_BRATETORWaterfallSlice(strokeThickness), true) {
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  internal static HandleRef getCPtr(BRATETORWaterfallSlice obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORWaterfallSlice() {
    Dispose();
  }

  /// <summary>
  /// swigCMemOwn is the base class's field; clearing it before the native delete means
  /// base.Dispose, which runs afterwards inside the same lock, already sees it false.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChart3DPINVOKE.delete_BRATETORWaterfallSlice(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Reached even when the derived handle was already zero, so repeated calls still pass
      // through to the base.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Overrides the scene-entity Update and Render so they act on the derived pointer rather than on
  /// the base's upcast one.
  /// </summary>
  public override void Update(float _fDeltaTime) {
    SciChart3DPINVOKE.BRATETORWaterfallSlice_Update(swigCPtr, _fDeltaTime);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void Render() {
    SciChart3DPINVOKE.BRATETORWaterfallSlice_Render(swigCPtr);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native call receives only the pointer and pointCount, not the array length, so pointCount
  /// is the only count native code is given.
  /// </summary>
  public void SetSliceData(sIMVector2[] xyPositions, float zPosition, int pointCount) {
    unsafe {
      // Pinning stops the collector from moving xyPositions while native code reads through the
      // raw pointer, which is valid only inside this block; a null or empty array yields a zero
      // pointer.
      fixed (sIMVector2* swig_ptrTo_xyPositions = xyPositions) {
        IntPtr swig_xyPositions = (IntPtr)swig_ptrTo_xyPositions;
        SciChart3DPINVOKE.BRATETORWaterfallSlice_SetSliceData(swigCPtr, swig_xyPositions, zPosition, pointCount);
        if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
      }
    }
  }

  public int GetStroke() {
    int ret = SciChart3DPINVOKE.BRATETORWaterfallSlice_GetStroke(swigCPtr);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetStroke(uint color) {
    SciChart3DPINVOKE.BRATETORWaterfallSlice_SetStroke(swigCPtr, color);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool GetIsSelected() {
    bool ret = SciChart3DPINVOKE.BRATETORWaterfallSlice_GetIsSelected(swigCPtr);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetIsSelected(bool isSelected) {
    SciChart3DPINVOKE.BRATETORWaterfallSlice_SetIsSelected(swigCPtr, isSelected);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool GetDrawSlice() {
    bool ret = SciChart3DPINVOKE.BRATETORWaterfallSlice_GetDrawSlice(swigCPtr);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetDrawSlice(bool drawSlice) {
    SciChart3DPINVOKE.BRATETORWaterfallSlice_SetDrawSlice(swigCPtr, drawSlice);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool GetDrawStroke() {
    bool ret = SciChart3DPINVOKE.BRATETORWaterfallSlice_GetDrawStroke(swigCPtr);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetDrawStroke(bool drawStroke) {
    SciChart3DPINVOKE.BRATETORWaterfallSlice_SetDrawStroke(swigCPtr, drawStroke);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool GetDrawPointMarkers() {
    bool ret = SciChart3DPINVOKE.BRATETORWaterfallSlice_GetDrawPointMarkers(swigCPtr);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetDrawPointMarkers(bool drawPointMarkers) {
    SciChart3DPINVOKE.BRATETORWaterfallSlice_SetDrawPointMarkers(swigCPtr, drawPointMarkers);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool GetIsVolumetric() {
    bool ret = SciChart3DPINVOKE.BRATETORWaterfallSlice_GetIsVolumetric(swigCPtr);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetIsVolumetric(bool isVolumetric) {
    SciChart3DPINVOKE.BRATETORWaterfallSlice_SetIsVolumetric(swigCPtr, isVolumetric);
    if (SciChart3DPINVOKE.SWIGPendingException.Pending) throw SciChart3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
