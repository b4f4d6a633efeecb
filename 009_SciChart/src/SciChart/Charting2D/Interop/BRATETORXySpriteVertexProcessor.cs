/*
 * Wraps a native sprite vertex processor object behind a managed handle and exposes static
 * routines that fill vertex buffers from X and Y data. An instance owns its native object when it
 * is built by the public constructor, and it releases that object through Dispose or the
 * finalizer. The static methods pass arrays, raw buffer pointers and other wrappers' handles
 * straight to native entry points. The two Process methods return a transform wrapper that owns
 * the native object the call produced.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

public class BRATETORXySpriteVertexProcessor : global::System.IDisposable {
  /// <summary>
  /// Holds the native pointer together with this wrapper, so the wrapper is not collected while a
  /// call using the handle is running; it is zeroed once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object; it is cleared before deletion so
  /// the delete runs at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORXySpriteVertexProcessor(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetNativeHandle(BRATETORXySpriteVertexProcessor obj) {
    // A null wrapper maps to a zero handle instead of throwing, so native code receives a null
    // pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORXySpriteVertexProcessor() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock serializes an explicit Dispose against the finalizer, and the zeroed handle
    // afterwards makes any later call do nothing.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
		  if (swigCMemOwn) {
			swigCMemOwn = false;
        NativeMethods.delete_BRATETORXySpriteVertexProcessor(swigCPtr);
			
		  }
        swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
		
      }
    }
  }

  public static void InterleaveVerticesAvx(BRATETORSpriteVertex dst, SWIGTYPE_p_double pXValues, SWIGTYPE_p_double pYValues, int len, uint _uiColorDefault) {
    NativeMethods.BRATETORXySpriteVertexProcessor_InterleaveVerticesAvx(BRATETORSpriteVertex.GetCPtr(dst), SWIGTYPE_p_double.GetCPtr(pXValues), SWIGTYPE_p_double.GetCPtr(pYValues), len, _uiColorDefault);
    // Native failures are recorded instead of being thrown across the boundary; this rethrows the
    // pending one as a managed exception.
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public BRATETORXySpriteVertexProcessor() : this(NativeMethods.new_BRATETORXySpriteVertexProcessor(), true) {
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Writes the sprite vertices of evenly spaced points into the mapped vertex buffer; the transform returned draws them.
  /// </summary>
  public static BRATETORVertexTransform ProcessAsUniformXyColorVertex(double[] yValues, int[] indexes, IntPtr vertices, BRATETORXySpriteVertexProcessorArgs args) {
    // The returned transform is created as owner of its native object, so disposing it deletes
    // that object; a null args becomes a zero handle.
    return new BRATETORVertexTransform(NativeBindings.BRATETORXySpriteVertexProcessor_ProcessAsUniformXyColorVertex(yValues, indexes, vertices, BRATETORXySpriteVertexProcessorArgs.GetNativeHandle(args)), true);
  }

  /// <summary>
  /// Writes the sprite vertices of the points from startIndex into the mapped vertex buffer; the transform returned draws them.
  /// </summary>
  public static BRATETORVertexTransform ProcessAsXyColorVertex(double[] xValues, double[] yValues, uint defaultColor, bool isVerticalChart, IntPtr vertices, int count, int startIndex, CoordinateCalculator xCalculator, CoordinateCalculator yCalculator, bool forceShaderMethod) {
    // Same ownership as the uniform variant: the caller receives an owning transform wrapper.
    return new BRATETORVertexTransform(NativeBindings.BRATETORXySpriteVertexProcessor_ProcessAsXyColorVertex(xValues, yValues, defaultColor, isVerticalChart, vertices, count, startIndex, CoordinateCalculator.GetCPtr(xCalculator), CoordinateCalculator.GetCPtr(yCalculator), forceShaderMethod), true);
  }

}

}

internal partial class NativeBindings
{
  /// <summary>
  /// Imports from the native library; each returns a raw pointer that the wrappers above wrap and
  /// take ownership of.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORXySpriteVertexProcessor_ProcessAsUniformXyColorVertex")]
  public static extern System.IntPtr BRATETORXySpriteVertexProcessor_ProcessAsUniformXyColorVertex(double[] yValues, int[] indexes, System.IntPtr vertices, System.Runtime.InteropServices.HandleRef args);

  [System.Runtime.InteropServices.DllImport("BrateZaEngine2D", EntryPoint="CSharp_BRATETORXySpriteVertexProcessor_ProcessAsXyColorVertex")]
  public static extern System.IntPtr BRATETORXySpriteVertexProcessor_ProcessAsXyColorVertex(double[] xValues, double[] yValues, uint defaultColor, bool isVerticalChart, System.IntPtr vertices, int count, int startIndex, System.Runtime.InteropServices.HandleRef xCalculator, System.Runtime.InteropServices.HandleRef yCalculator, bool forceShaderMethod);
}
