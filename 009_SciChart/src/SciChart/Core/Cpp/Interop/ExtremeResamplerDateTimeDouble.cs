/*
 * Wraps a native extreme-value resampler for DateTime X and double Y data behind a pointer handle,
 * and builds the base class's two resampling hooks on it. ResampleInternal resolves the mode, gets
 * kept-point indices and their count from UpdateIndices, sizes the X and Y outputs, then lets
 * Execute write the points. MergeXyyInternal merges two series' indices and copies X, Y and Y1
 * values by them through CopyValuesByIndices. Each native call pins its arrays with fixed and then
 * rethrows any pending native exception.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerDateTimeDouble : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<System.DateTime, double>, IDisposable {
  /// <summary>
  /// HandleRef ties the native address to this wrapper, so the wrapper is not collected while a
  /// P/Invoke call is still using that address.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object; Dispose clears it so the deletion
  /// happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerDateTimeDouble(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerDateTimeDouble obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerDateTimeDouble() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock stops the finalizer and an explicit Dispose from both deleting; a second call finds
    // a zero handle and only suppresses finalization.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerDateTimeDouble(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerDateTimeDouble() : this(SciChartCorePINVOKE.new_ExtremeResamplerDateTimeDouble(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Fills the indices vector and returns the kept-point count. Under fixed, a null or empty array
  /// pins as a null pointer, and the mode crosses as its int value.
  /// </summary>
  public int UpdateIndices(IntVector indices, System.DateTime[] xInput, double[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (System.DateTime* p_xInput = xInput)
      fixed (double* p_yInput = yInput)
      {
        
        int ret = SciChartCorePINVOKE.ExtremeResamplerDateTimeDouble_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (System.IntPtr)p_xInput, (System.IntPtr)p_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
    }
  }

  /// <summary>
  /// xOut and yOut cross as raw pointers, so both must already hold enough elements; X arrives as
  /// DateTime but is written out as double.
  /// </summary>
  public void Execute(System.DateTime[] xInput, double[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (System.DateTime* p_xInput = xInput)
      fixed (double* p_yInput = yInput)
      fixed (double* p_xOut = xOut)
      fixed (double* p_yOut = yOut)
      {
        
        SciChartCorePINVOKE.ExtremeResamplerDateTimeDouble_Execute(swigCPtr, (System.IntPtr)p_xInput, (System.IntPtr)p_yInput, (System.IntPtr)p_xOut, (System.IntPtr)p_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      }
    }
  }

  /// <summary>
  /// Static, so it needs no native instance; it copies count points chosen by indices, passing
  /// inputSize and inputBaseIndex through unchanged.
  /// </summary>
  public static void CopyValuesByIndices(System.DateTime[] xInput, double[] yInput, double[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe {
      fixed (System.DateTime* p_xInput = xInput)
      fixed (double* p_yInput = yInput)
      fixed (double* p_y1Input = y1Input)
      fixed (int* p_indices = indices)
      fixed (double* p_xOut = xOut)
      fixed (double* p_yOut = yOut)
      fixed (double* p_y1Out = y1Out)
      {
        
        SciChartCorePINVOKE.ExtremeResamplerDateTimeDouble_CopyValuesByIndices((System.IntPtr)p_xInput, (System.IntPtr)p_yInput, (System.IntPtr)p_y1Input, (System.IntPtr)p_indices, (System.IntPtr)p_xOut, (System.IntPtr)p_yOut, (System.IntPtr)p_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      }
    }
  }

  /// <summary>
  /// Runs once before the type is first used, attempting to load the core native library ahead of
  /// any native call.
  /// </summary>
  static ExtremeResamplerDateTimeDouble() {
    CoreDllLoader.TryLoadCoreLibrary();
  }

    /// <summary>
    /// Order matters: the count from UpdateIndices sets the output capacities before Execute
    /// receives their Items arrays. Example: a count of 4 gives both outputs capacity 4 before
    /// Execute writes.
    /// </summary>
    protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, System.DateTime[] xValues, double[] yValues, ResamplingArgs args)
    {
      
        // Determines actual resampling mode (invokes fallback for ResamplingMode.Auto)
        ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

        // Invoke the native resampler to populate the 'indices' buffer only
        int indicesCount = this.UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);

        resampledXValues.Capacity = indicesCount;
        resampledYValues.Capacity = indicesCount;

        // Invoke the native resampler to copy the resampled points
        this.Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
      
        // Update values counts
        int count = resampledIndices.Count;
        // Counts come from the indices vector as it stands after Execute, not from indicesCount.
        resampledXValues.Count= count;
        resampledYValues.Count = count;
    }

    /// <summary>
    /// Example: 10 input indices give resampledIndices capacity 10; if MergeIndices returns 7, all
    /// four outputs get Count 7 and CopyValuesByIndices copies 7 points.
    /// </summary>
    protected override void MergeXyyInternal(
    SciChart.Data.Model.Values<double> resampledXValues,
    SciChart.Data.Model.Values<double> resampledYValues,
    SciChart.Data.Model.Values<double> resampledY1Values,    // Output
    SciChart.Data.Model.Values<int> resampledIndices,
    IntVector indices,
    int xySize,                                     // Original series count
    int xy1Size,                                    // Original series1 count
    int inputSize,                                  // Allocated values array size (to avoid out of array bounds)
    int inputBaseIndex,       // To avoid copying FIFO overwritten values
    bool isCategoryData,
    System.DateTime[] xValues,                            // Data input
    double[] yValues,
    double[] y1Values)
    {
        // setting resampled indices copies indices to resampledIndices
        resampledIndices.Capacity = indices.Count;
        int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
        resampledIndices.Count = count;
      
        // Value counts are set before the copy, which writes count entries into each Items array.
        resampledXValues.Count = count;
        resampledYValues.Count = count;
        resampledY1Values.Count = count;

        CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
    }
}

}
