/*
 * Resamples series with long X and float Y values through a native resampler object that this
 * wrapper may own. ResampleInternal takes three ordered steps. It resolves the actual mode from
 * the args, lets UpdateIndices fill the index vector and return a count that sizes the outputs,
 * then lets Execute write the chosen points as doubles. MergeXyyInternal merges two index sets and
 * copies X, Y and Y1 through them via the static CopyValuesByIndices.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerInt64Single : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<long, float> , IDisposable {
  /// <summary>
  /// Native object pointer. HandleRef prevents this wrapper from being collected while a native
  /// call that uses it is running, and the pointer is set to zero on Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must delete the native object; it is cleared before the delete so deletion
  /// happens once.
  /// </summary>
  protected bool swigCMemOwn;
  
  internal ExtremeResamplerInt64Single(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt64Single obj) {
    // A null wrapper yields a zero handle, so native code gets a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerInt64Single() {
    Dispose();
  }

  virtual public void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt64Single(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerInt64Single() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt64Single(), true) {
    // A failure on the native side is stored as pending instead of thrown; Retrieve returns it so
    // it is thrown in managed code.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public unsafe int UpdateIndices(IntVector indices, long[] xInput, float[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    // Pinning keeps the arrays from moving while native code reads them; a null or empty array
    // becomes a null pointer.
    fixed (long* xInputPtr = xInput)
    fixed (float* yInputPtr = yInput)
    {
      int ret = SciChartCorePINVOKE.ExtremeResamplerInt64Single_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public unsafe void Execute(long[] xInput, float[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (long* xInputPtr = xInput)
    fixed (float* yInputPtr = yInput)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut)
    {
      // No array lengths are passed, so the output arrays must already be large enough for what
      // native code writes.
      SciChartCorePINVOKE.ExtremeResamplerInt64Single_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Works without a native instance. The float Y and Y1 inputs end up in double outputs, and count
  /// and the other scalars are forwarded unchanged.
  /// </summary>
  public static unsafe void CopyValuesByIndices(long[] xInput, float[] yInput, float[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (long* xInputPtr = xInput)
    fixed (float* yInputPtr = yInput)
    fixed (float* y1InputPtr = y1Input)
    fixed (int* indicesPtr = indices)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut)
    fixed (double* y1OutPtr = y1Out)
    {
      SciChartCorePINVOKE.ExtremeResamplerInt64Single_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  static ExtremeResamplerInt64Single() {
    // Runs before the type is first used, so the native library load is attempted before any
    // native entry point.
    CoreDllLoader.TryLoadCoreLibrary();
  }

protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, long[] xValues, float[] yValues, ResamplingArgs args)
        {
            ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

            // The returned count sets both output capacities; for example, 5 resampled points
            // makes room for 5 values in each.
            var resampleCount = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);

            resampledXValues.Capacity = resampleCount;
            resampledYValues.Capacity = resampleCount;

            // Has to follow the capacity step, because Items goes to native code as raw pointers
            // with no lengths.
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);

            var capacity = resampledIndices.Count;

            resampledXValues.Count = capacity;
            resampledYValues.Count = capacity;
}

protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, long[] xValues, float[] yValues, float[] y1Values)
        { 
            resampledIndices.Capacity = indices.Count;

            // Writes merged indices into Items, which was sized above to indices.Count. The count
            // it returns fixes the length of all four outputs and how many values are copied.
            int capacity = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = capacity;
            resampledXValues.Count = capacity;
            resampledYValues.Count = capacity;
            resampledY1Values.Count = capacity;

            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, capacity, inputSize, inputBaseIndex, isCategoryData);
}
}

}
