/*
 * Links a native extreme-value resampler to series with double X values and uint Y values. To
 * resample, it resolves a mode, asks UpdateIndices for indices and a result size, sizes the X and
 * Y buffers, and has Execute write double results into them. To merge, it combines two index
 * ranges through MergeIndices and uses the static CopyValuesByIndices to gather X, Y and Y1 at
 * those indices. A native error left pending by any call is thrown in managed code. Dispose and
 * the finalizer share one path that deletes an owned native instance once.
 */
using System;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Data.Model;

namespace SciChart.Core.Cpp.Interop
{

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerDoubleUInt32 : ExtremeResamplerBase<double, uint>, System.IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native instance; false for wrappers built around a pointer
  /// owned elsewhere.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerDoubleUInt32(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so callers can pass an absent resampler to native code without
  /// a null check.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerDoubleUInt32 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerDoubleUInt32() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A zero handle means already disposed, so repeated Dispose calls do nothing beyond
      // suppressing finalization.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerDoubleUInt32(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerDoubleUInt32() : this(SciChartCorePINVOKE.new_ExtremeResamplerDoubleUInt32(), true) {
    // Checked immediately, so a wrapper whose native construction failed is never handed to the
    // caller.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the size ResampleInternal uses for capacity; indices receives the selected positions.
  /// </summary>
  public int UpdateIndices(IntVector indices, double[] xInput, uint[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (double* swig_ptrTo_xInput = xInput) { fixed (uint* swig_ptrTo_yInput = yInput) {
          {
            int ret = SciChartCorePINVOKE.ExtremeResamplerDoubleUInt32_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (global::System.IntPtr)swig_ptrTo_xInput, (global::System.IntPtr)swig_ptrTo_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            return ret;
          }
        }}}
  }

  public void Execute(double[] xInput, uint[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      // The pins last only for this call; the uint Y input is read natively and the outputs are
      // written as doubles.
      fixed (double* swig_ptrTo_xInput = xInput) { fixed (uint* swig_ptrTo_yInput = yInput) { fixed (double* swig_ptrTo_xOut = xOut) { fixed (double* swig_ptrTo_yOut = yOut) {
            SciChartCorePINVOKE.ExtremeResamplerDoubleUInt32_Execute(swigCPtr, (global::System.IntPtr)swig_ptrTo_xInput, (global::System.IntPtr)swig_ptrTo_yInput, (global::System.IntPtr)swig_ptrTo_xOut, (global::System.IntPtr)swig_ptrTo_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          }}}}}
  }

  /// <summary>
  /// Needs no instance: it reads X, Y and Y1 at count indices, while inputSize, inputBaseIndex and
  /// isCategoryData are passed through.
  /// </summary>
  public static void CopyValuesByIndices(double[] xInput, uint[] yInput, uint[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe {
      fixed (double* swig_ptrTo_xInput = xInput) { fixed (uint* swig_ptrTo_yInput = yInput) { fixed (uint* swig_ptrTo_y1Input = y1Input) { fixed (int* swig_ptrTo_indices = indices) { fixed (double* swig_ptrTo_xOut = xOut) { fixed (double* swig_ptrTo_yOut = yOut) { fixed (double* swig_ptrTo_y1Out = y1Out) {
                  SciChartCorePINVOKE.ExtremeResamplerDoubleUInt32_CopyValuesByIndices((global::System.IntPtr)swig_ptrTo_xInput, (global::System.IntPtr)swig_ptrTo_yInput, (global::System.IntPtr)swig_ptrTo_y1Input, (global::System.IntPtr)swig_ptrTo_indices, (global::System.IntPtr)swig_ptrTo_xOut, (global::System.IntPtr)swig_ptrTo_yOut, (global::System.IntPtr)swig_ptrTo_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
                  if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                }}}}}}}}
  }

    static ExtremeResamplerDoubleUInt32()
    {
        // Attempted once per type, before any native entry point for this type is used.
        CoreDllLoader.TryLoadCoreLibrary();
    }

    protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, double[] xValues, uint[] yValues,
        ResamplingArgs args)
    {
        var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

        // UpdateIndices must run first, because Execute relies on the indices it fills.
        int size = this.UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

        resampledXValues.Capacity = size;
        resampledYValues.Capacity = size;

        // Reads Items after Capacity is set, so native code writes into the arrays sized for this
        // result.
        this.Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);

        // Length is taken from resampledIndices after Execute and applied to both X and Y.
        int count = resampledIndices.Count;
        resampledXValues.Count = count;
        resampledYValues.Count = count;
    }

    protected override void MergeXyyInternal(
        Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values,
        Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData,
        double[] xValues, uint[] yValues, uint[] y1Values)
    {
        // Index capacity is the full combined input count, an upper bound for the merged result
        // written next.
        resampledIndices.Capacity = indices.Count;
        var size = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            
        resampledIndices.Count = size;
        resampledXValues.Count = size;
        resampledYValues.Count = size;
        resampledY1Values.Count = size;
        // Fills X, Y and Y1 for the size merged indices after all four counts are set.
        CopyValuesByIndices(
            xValues, yValues, y1Values, resampledIndices.Items,
            resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, size, inputSize, inputBaseIndex, isCategoryData);
    }
}

}
