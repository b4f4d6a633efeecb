/*
 * Connects the managed extreme-point resampler base to a native resampler for TimeSpan X values
 * and double Y values. A native object handle, together with an ownership flag, lives as long as
 * the wrapper until Dispose or the finalizer releases it. ResampleInternal calls UpdateIndices,
 * resizes the outputs, and only then calls Execute. MergeXyyInternal uses a helper to merge
 * indices and a static native copy to fill the outputs.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerTimeSpanDouble : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<TimeSpan, double>, IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only for wrappers that must delete their native object; the public constructor always
  /// sets it.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerTimeSpanDouble(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerTimeSpanDouble obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerTimeSpanDouble() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A zero handle means the object is already disposed, so repeated calls skip the delete.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerTimeSpanDouble(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerTimeSpanDouble() : this(SciChartCorePINVOKE.new_ExtremeResamplerTimeSpanDouble(), true) {
    // The native constructor reports errors through the pending-exception slot, which is checked
    // here.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public unsafe int UpdateIndices(IntVector indices, TimeSpan[] xInput, double[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (TimeSpan* xInputPtr = xInput)
    fixed (double* yInputPtr = yInput) {
      int ret = SciChartCorePINVOKE.ExtremeResamplerTimeSpanDouble_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), new IntPtr(xInputPtr), new IntPtr(yInputPtr), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// All four arrays are pinned for the native call; the two double outputs receive the resampled X
  /// and Y values.
  /// </summary>
  public unsafe void Execute(TimeSpan[] xInput, double[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (TimeSpan* xInputPtr = xInput)
    fixed (double* yInputPtr = yInput)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut) {
      SciChartCorePINVOKE.ExtremeResamplerTimeSpanDouble_Execute(swigCPtr, new IntPtr(xInputPtr), new IntPtr(yInputPtr), new IntPtr(xOutPtr), new IntPtr(yOutPtr), IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Static and free of instance state, it copies count entries chosen by indices into xOut, yOut
  /// and y1Out.
  /// </summary>
  public static unsafe void CopyValuesByIndices(TimeSpan[] xInput, double[] yInput, double[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (TimeSpan* xInputPtr = xInput)
    fixed (double* yInputPtr = yInput)
    fixed (double* y1InputPtr = y1Input)
    fixed (int* indicesPtr = indices)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut)
    fixed (double* y1OutPtr = y1Out) {
      SciChartCorePINVOKE.ExtremeResamplerTimeSpanDouble_CopyValuesByIndices(new IntPtr(xInputPtr), new IntPtr(yInputPtr), new IntPtr(y1InputPtr), new IntPtr(indicesPtr), new IntPtr(xOutPtr), new IntPtr(yOutPtr), new IntPtr(y1OutPtr), count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Ensures the core library is loaded before the first native call from this type.
  /// </summary>
  static ExtremeResamplerTimeSpanDouble() {
    CoreDllLoader.TryLoadCoreLibrary();
  }

  protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, TimeSpan[] xValues, double[] yValues, ResamplingArgs args) {
    ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
    int capacity = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
    // Both lists grow to the native capacity before Execute writes into their Items arrays through
    // pointers.
    resampledXValues.Capacity = capacity;
    resampledYValues.Capacity = capacity;
    Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
    // The final length comes from the index vector; a capacity of 64 with 40 indices sets Count to
    // 40 on both lists.
    int count = resampledIndices.Count;
    resampledXValues.Count = count;
    resampledYValues.Count = count;
  }

  protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, TimeSpan[] xValues, double[] yValues, double[] y1Values) {
    // The index buffer is grown to the full incoming count before MergeIndices writes into it.
    resampledIndices.Capacity = indices.Count;
    int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
    // All four lists take the merged count before the copy, so they agree in length with the
    // merged indices.
    resampledIndices.Count = count;
    resampledXValues.Count = count;
    resampledYValues.Count = count;
    resampledY1Values.Count = count;
    CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
  }
}
}
