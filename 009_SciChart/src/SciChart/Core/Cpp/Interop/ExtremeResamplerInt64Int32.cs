/*
 * Resamples series with long X and int Y values by handing the arrays to a native resampler object
 * that this wrapper may own. ResampleInternal first picks the actual mode. UpdateIndices then
 * fills the index vector and returns a count used to size the outputs, and Execute writes the
 * chosen points as doubles. MergeXyyInternal merges two index sets and copies X, Y and Y1 through
 * them with the static CopyValuesByIndices.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerInt64Int32 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<long, int> , IDisposable {
  /// <summary>
  /// Native object pointer. HandleRef keeps this wrapper alive until a native call that uses it
  /// returns, and the pointer is reset to zero by Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set when this wrapper is responsible for deleting the native object; it is cleared before the
  /// delete so the delete cannot repeat.
  /// </summary>
  protected bool swigCMemOwn;
  
  internal ExtremeResamplerInt64Int32(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt64Int32 obj) {
    // A null wrapper is turned into a zero handle, which native code sees as a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerInt64Int32() {
    Dispose();
  }

  virtual public void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt64Int32(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerInt64Int32() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt64Int32(), true) {
    // Native failures are recorded as pending instead of thrown; Retrieve returns the recorded one
    // so it is thrown in managed code.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public unsafe int UpdateIndices(IntVector indices, long[] xInput, int[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    // The fixed blocks pin both arrays so the collector cannot move them during the native call; a
    // null or empty array gives a null pointer.
    fixed (long* xInputPtr = xInput)
    fixed (int* yInputPtr = yInput)
    {
      int ret = SciChartCorePINVOKE.ExtremeResamplerInt64Int32_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public unsafe void Execute(long[] xInput, int[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (long* xInputPtr = xInput)
    fixed (int* yInputPtr = yInput)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut)
    {
      // The output arrays carry no length across the call, so they must already hold as many
      // elements as the native side fills.
      SciChartCorePINVOKE.ExtremeResamplerInt64Int32_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Needs no instance. The int Y and Y1 inputs arrive in double output arrays, and the remaining
  /// scalars pass through unchanged.
  /// </summary>
  public static unsafe void CopyValuesByIndices(long[] xInput, int[] yInput, int[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (long* xInputPtr = xInput)
    fixed (int* yInputPtr = yInput)
    fixed (int* y1InputPtr = y1Input)
    fixed (int* indicesPtr = indices)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut)
    fixed (double* y1OutPtr = y1Out)
    {
      SciChartCorePINVOKE.ExtremeResamplerInt64Int32_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  static ExtremeResamplerInt64Int32() {
    // Runs before the first use of this type, so loading the native library is attempted before
    // any entry point is reached.
    CoreDllLoader.TryLoadCoreLibrary();
  }

protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, long[] xValues, int[] yValues, ResamplingArgs args)
        {
            ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

            // The returned count sets both output capacities; for example, 7 resampled points
            // means room for 7 values in each output.
            var resampleCount = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);

            resampledXValues.Capacity = resampleCount;
            resampledYValues.Capacity = resampleCount;

            // Must follow the capacity step, because Items is passed as raw pointers without
            // lengths.
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);

            var capacity = resampledIndices.Count;

            resampledXValues.Count = capacity;
            resampledYValues.Count = capacity;
}

protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, long[] xValues, int[] yValues, int[] y1Values)
        { 
            resampledIndices.Capacity = indices.Count;

            // Writes the merged indices straight into Items, which was sized above to
            // indices.Count. The count it returns sets all four output lengths and the number of
            // values copied.
            int capacity = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = capacity;
            resampledXValues.Count = capacity;
            resampledYValues.Count = capacity;
            resampledY1Values.Count = capacity;

            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, capacity, inputSize, inputBaseIndex, isCategoryData);
}
}

}
