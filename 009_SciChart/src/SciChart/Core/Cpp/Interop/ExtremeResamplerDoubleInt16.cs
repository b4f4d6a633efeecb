/*
 * Binds a native extreme-value resampler for double X values and short (Int16) Y values, and
 * exposes it through the ExtremeResamplerBase overrides. Resampling runs in two native steps that
 * share one resolved mode: UpdateIndices picks indices and reports a size, and Execute writes X
 * and Y as doubles into buffers sized from that report. Merging two index sets and gathering X, Y
 * and Y1 values goes through a static native copy that needs no instance handle. Every native call
 * is followed by a check that turns a pending native error into a thrown exception. Disposal
 * releases the native instance only when this wrapper owns it.
 */
using System;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Data.Model;

namespace SciChart.Core.Cpp.Interop
{

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerDoubleInt16 : ExtremeResamplerBase<double, short>, System.IDisposable {
  /// <summary>
  /// Handle to the native instance, rooted to this wrapper during calls; reset to a zero handle
  /// once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Takes over an existing native pointer; with cMemoryOwn false, Dispose drops the pointer
  /// without deleting the native object.
  /// </summary>
  internal ExtremeResamplerDoubleInt16(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerDoubleInt16 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Covers wrappers that are never disposed explicitly, so an owned native instance is still
  /// deleted on collection.
  /// </summary>
  ~ExtremeResamplerDoubleInt16() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerDoubleInt16(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when the handle was already zero, so any Dispose call removes this object from
      // finalization.
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerDoubleInt16() : this(SciChartCorePINVOKE.new_ExtremeResamplerDoubleInt16(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public int UpdateIndices(IntVector indices, double[] xInput, short[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      // Both arrays stay pinned only inside these blocks, so native code must not keep the
      // pointers after the call returns.
      fixed (double* swig_ptrTo_xInput = xInput) { fixed (short* swig_ptrTo_yInput = yInput) {
          {
            int ret = SciChartCorePINVOKE.ExtremeResamplerDoubleInt16_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (global::System.IntPtr)swig_ptrTo_xInput, (global::System.IntPtr)swig_ptrTo_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            return ret;
          }
        }}}
  }

  /// <summary>
  /// Writes doubles into xOut and yOut and the kept indices into indicesOut; the arrays must
  /// already be large enough, since only pointers are passed.
  /// </summary>
  public void Execute(double[] xInput, short[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (double* swig_ptrTo_xInput = xInput) { fixed (short* swig_ptrTo_yInput = yInput) { fixed (double* swig_ptrTo_xOut = xOut) { fixed (double* swig_ptrTo_yOut = yOut) {
            SciChartCorePINVOKE.ExtremeResamplerDoubleInt16_Execute(swigCPtr, (global::System.IntPtr)swig_ptrTo_xInput, (global::System.IntPtr)swig_ptrTo_yInput, (global::System.IntPtr)swig_ptrTo_xOut, (global::System.IntPtr)swig_ptrTo_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          }}}}}
  }

  /// <summary>
  /// Static, so it works without a native instance; count, inputSize, inputBaseIndex and
  /// isCategoryData reach native code unchanged.
  /// </summary>
  public static void CopyValuesByIndices(double[] xInput, short[] yInput, short[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe {
      fixed (double* swig_ptrTo_xInput = xInput) { fixed (short* swig_ptrTo_yInput = yInput) { fixed (short* swig_ptrTo_y1Input = y1Input) { fixed (int* swig_ptrTo_indices = indices) { fixed (double* swig_ptrTo_xOut = xOut) { fixed (double* swig_ptrTo_yOut = yOut) { fixed (double* swig_ptrTo_y1Out = y1Out) {
                  SciChartCorePINVOKE.ExtremeResamplerDoubleInt16_CopyValuesByIndices((global::System.IntPtr)swig_ptrTo_xInput, (global::System.IntPtr)swig_ptrTo_yInput, (global::System.IntPtr)swig_ptrTo_y1Input, (global::System.IntPtr)swig_ptrTo_indices, (global::System.IntPtr)swig_ptrTo_xOut, (global::System.IntPtr)swig_ptrTo_yOut, (global::System.IntPtr)swig_ptrTo_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
                  if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                }}}}}}}}
  }

    /// <summary>
    /// A static constructor runs before the first instance or static member access, so the library
    /// load is attempted before any native entry point is reached.
    /// </summary>
    static ExtremeResamplerDoubleInt16()
    {
        CoreDllLoader.TryLoadCoreLibrary();
    }

    protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, double[] xValues, short[] yValues,
        ResamplingArgs args)
    {
        // Resolved once and passed to both native steps, so index selection and value output use
        // the same mode.
        var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

        int size = this.UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

        // Capacity follows the size from UpdateIndices, so Execute receives buffers sized for that
        // result.
        resampledXValues.Capacity = size;
        resampledYValues.Capacity = size;

        this.Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);

        // Lengths are set from the index vector Execute filled, applied equally to X and Y.
        int count = resampledIndices.Count;
        resampledXValues.Count = count;
        resampledYValues.Count = count;
    }

    protected override void MergeXyyInternal(
        Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values,
        Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData,
        double[] xValues, short[] yValues, short[] y1Values)
    {
        // Makes the index buffer as large as the full input index vector before MergeIndices
        // writes into it.
        resampledIndices.Capacity = indices.Count;
        var size = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            
        // The index, X, Y and Y1 outputs all take the same count before the copy, so entry i of
        // each refers to one merged index.
        resampledIndices.Count = size;
        resampledXValues.Count = size;
        resampledYValues.Count = size;
        resampledY1Values.Count = size;
        CopyValuesByIndices(
            xValues, yValues, y1Values, resampledIndices.Items,
            resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, size, inputSize, inputBaseIndex, isCategoryData);
    }
}

}
