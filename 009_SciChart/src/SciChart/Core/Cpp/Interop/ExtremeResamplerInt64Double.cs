/*
 * Resamples series with long X and double Y values through a native resampler object that this
 * wrapper may own. ResampleInternal runs three steps in order. It picks the actual mode from the
 * args, lets UpdateIndices fill the index vector and return a count that sizes the outputs, then
 * lets Execute write the chosen points as doubles. MergeXyyInternal merges two index sets and
 * copies X, Y and Y1 through them with the static CopyValuesByIndices.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerInt64Double : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<long, double> , IDisposable {
  /// <summary>
  /// Pointer to the native object. HandleRef keeps this wrapper reachable until a native call using
  /// it returns, and the pointer becomes zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; it is cleared before the delete so
  /// deletion happens at most once.
  /// </summary>
  protected bool swigCMemOwn;
  
  internal ExtremeResamplerInt64Double(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt64Double obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer instead of a
    // NullReferenceException being raised here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerInt64Double() {
    Dispose();
  }

  virtual public void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt64Double(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerInt64Double() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt64Double(), true) {
    // A native failure is left pending instead of thrown; Retrieve hands it back so it surfaces
    // here as a managed exception.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public unsafe int UpdateIndices(IntVector indices, long[] xInput, double[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    // Pinning stops the garbage collector moving the arrays while native code reads them; a null
    // or empty array yields a null pointer.
    fixed (long* xInputPtr = xInput)
    fixed (double* yInputPtr = yInput)
    {
      int ret = SciChartCorePINVOKE.ExtremeResamplerInt64Double_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public unsafe void Execute(long[] xInput, double[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (long* xInputPtr = xInput)
    fixed (double* yInputPtr = yInput)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut)
    {
      // No lengths are passed, so xOut and yOut must already be large enough for everything the
      // native side writes.
      SciChartCorePINVOKE.ExtremeResamplerInt64Double_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Static, so it needs no native instance; the outputs are double arrays whatever the input
  /// element types are.
  /// </summary>
  public static unsafe void CopyValuesByIndices(long[] xInput, double[] yInput, double[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (long* xInputPtr = xInput)
    fixed (double* yInputPtr = yInput)
    fixed (double* y1InputPtr = y1Input)
    fixed (int* indicesPtr = indices)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut)
    fixed (double* y1OutPtr = y1Out)
    {
      SciChartCorePINVOKE.ExtremeResamplerInt64Double_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  static ExtremeResamplerInt64Double() {
    // Runs before the type is first used, so loading the native library is attempted before any
    // native entry point is called.
    CoreDllLoader.TryLoadCoreLibrary();
  }

protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, long[] xValues, double[] yValues, ResamplingArgs args)
        {
            ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

            // Fills resampledIndices and returns the count that sizes both outputs; a return of 4,
            // for example, sets both capacities to 4.
            var resampleCount = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);

            resampledXValues.Capacity = resampleCount;
            resampledYValues.Capacity = resampleCount;

            // Must come after the capacity step, since Items goes across as raw pointers with no
            // lengths.
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);

            var capacity = resampledIndices.Count;

            resampledXValues.Count = capacity;
            resampledYValues.Count = capacity;
}

protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, long[] xValues, double[] yValues, double[] y1Values)
        { 
            resampledIndices.Capacity = indices.Count;

            // MergeIndices writes into Items, sized just above. Its returned count becomes the
            // length of all four outputs and the number of values copied.
            int capacity = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = capacity;
            resampledXValues.Count = capacity;
            resampledYValues.Count = capacity;
            resampledY1Values.Count = capacity;

            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, capacity, inputSize, inputBaseIndex, isCategoryData);
}
}

}
