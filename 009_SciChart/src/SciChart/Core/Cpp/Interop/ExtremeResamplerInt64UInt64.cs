/*
 * Resamples series with long X and ulong Y values by passing the arrays to a native resampler
 * object that this wrapper may own. ResampleInternal first picks the actual mode. UpdateIndices
 * then fills the index vector and returns a count that sizes the outputs, and Execute writes the
 * chosen points as doubles. MergeXyyInternal merges two index sets and copies X, Y and Y1 through
 * them with the static CopyValuesByIndices.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerInt64UInt64 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<long, ulong> , IDisposable {
  /// <summary>
  /// Pointer to the native object. HandleRef keeps this wrapper reachable until each native call
  /// using it returns, and the pointer is zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Marks that this wrapper must delete the native object; it is cleared before deleting so the
  /// delete cannot happen twice.
  /// </summary>
  protected bool swigCMemOwn;
  
  internal ExtremeResamplerInt64UInt64(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt64UInt64 obj) {
    // A null wrapper is passed on as a zero handle, which native code receives as a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerInt64UInt64() {
    Dispose();
  }

  virtual public void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt64UInt64(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerInt64UInt64() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt64UInt64(), true) {
    // A native failure is kept pending instead of thrown; Retrieve returns it so it is raised on
    // the managed side.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public unsafe int UpdateIndices(IntVector indices, long[] xInput, ulong[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    // The arrays are pinned so the collector cannot relocate them mid-call; a null or empty array
    // produces a null pointer.
    fixed (long* xInputPtr = xInput)
    fixed (ulong* yInputPtr = yInput)
    {
      int ret = SciChartCorePINVOKE.ExtremeResamplerInt64UInt64_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public unsafe void Execute(long[] xInput, ulong[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (long* xInputPtr = xInput)
    fixed (ulong* yInputPtr = yInput)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut)
    {
      // Native code gets only pointers, with no lengths, so xOut and yOut must already fit
      // everything it writes.
      SciChartCorePINVOKE.ExtremeResamplerInt64UInt64_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Static helper with no instance. It reads ulong Y and Y1 inputs and fills double outputs, and
  /// count, inputSize, inputBaseIndex and isCategoryData pass through.
  /// </summary>
  public static unsafe void CopyValuesByIndices(long[] xInput, ulong[] yInput, ulong[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (long* xInputPtr = xInput)
    fixed (ulong* yInputPtr = yInput)
    fixed (ulong* y1InputPtr = y1Input)
    fixed (int* indicesPtr = indices)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut)
    fixed (double* y1OutPtr = y1Out)
    {
      SciChartCorePINVOKE.ExtremeResamplerInt64UInt64_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  static ExtremeResamplerInt64UInt64() {
    // Runs before the type is first used, so loading the native library is attempted before any
    // entry point is called.
    CoreDllLoader.TryLoadCoreLibrary();
  }

protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, long[] xValues, ulong[] yValues, ResamplingArgs args)
        {
            ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

            // The returned count sizes both outputs; for example, 9 resampled points sets each
            // capacity to 9.
            var resampleCount = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);

            resampledXValues.Capacity = resampleCount;
            resampledYValues.Capacity = resampleCount;

            // Must come after the capacity step, because Items goes across as raw pointers without
            // lengths.
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);

            var capacity = resampledIndices.Count;

            resampledXValues.Count = capacity;
            resampledYValues.Count = capacity;
}

protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, long[] xValues, ulong[] yValues, ulong[] y1Values)
        { 
            resampledIndices.Capacity = indices.Count;

            // MergeIndices fills Items, which was reserved above to indices.Count. Its return
            // value becomes the length of all four outputs and the number of values copied.
            int capacity = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = capacity;
            resampledXValues.Count = capacity;
            resampledYValues.Count = capacity;
            resampledY1Values.Count = capacity;

            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, capacity, inputSize, inputBaseIndex, isCategoryData);
}
}

}
