/*
 * Binds a native extreme-value resampler for int X and float Y data to ExtremeResamplerBase<int,
 * float>. The wrapper creates and owns a native object, and Dispose or the finalizer frees it
 * once. ResampleInternal runs a sizing pass, UpdateIndices, and then a filling pass, Execute, that
 * writes double X and Y results into the outputs. MergeXyyInternal merges index sets and gathers
 * X, Y and Y1 values through the static CopyValuesByIndices. Each native call pins its arrays and
 * afterwards throws any exception the native side left pending.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerInt32Single : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<int, float>, IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag, cleared before the native delete so that deletion happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerInt32Single(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt32Single obj) {
    // Passing null gives a zero handle, which native code receives as a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerInt32Single() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking on the instance serializes Dispose calls, and any later call sees a zero handle and
    // deletes nothing.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt32Single(swigCPtr);
        }
        // Zeroing the handle also covers wrappers that never owned the object, so no stale pointer
        // remains.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerInt32Single() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt32Single(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pins xInput and yInput against relocation by the collector during the native call, and returns
  /// the capacity that ResampleInternal applies.
  /// </summary>
  public unsafe int UpdateIndices(IntVector indices, int[] xInput, float[] yInput, SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
    fixed (int* xInputPtr = xInput)
    fixed (float* yInputPtr = yInput) {
      int ret = SciChartCorePINVOKE.ExtremeResamplerInt32Single_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs.getCPtr(args));
      // A recorded native error is thrown after the call returns, so no value is returned in that
      // case.
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public unsafe void Execute(int[] xInput, float[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
    fixed (int* xInputPtr = xInput)
    fixed (float* yInputPtr = yInput)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut) {
      // The float Y values are written as double, a conversion that is exact for every float.
      SciChartCorePINVOKE.ExtremeResamplerInt32Single_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  public static unsafe void CopyValuesByIndices(int[] xInput, float[] yInput, float[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (int* xInputPtr = xInput)
    fixed (float* yInputPtr = yInput)
    fixed (float* y1InputPtr = y1Input)
    fixed (int* indicesPtr = indices)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut)
    fixed (double* y1OutPtr = y1Out) {
      SciChartCorePINVOKE.ExtremeResamplerInt32Single_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Attempts to load the core library before the first instance or static member of this type is
  /// used.
  /// </summary>
  static ExtremeResamplerInt32Single() {
    CoreDllLoader.TryLoadCoreLibrary();
  }

  protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, int[] xValues, float[] yValues, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
    SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
    int capacity = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
    // Capacity is applied before Items is read, so Execute writes into buffers sized by
    // UpdateIndices. Their lengths are not checked here.
    resampledXValues.Capacity = capacity;
    resampledYValues.Capacity = capacity;
    Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
    // Counts follow resampledIndices after Execute. For example, capacity 64 with 50 indices left
    // gives both outputs a count of 50.
    int count = resampledIndices.Count;
    resampledXValues.Count = count;
    resampledYValues.Count = count;
  }

  protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, int[] xValues, float[] yValues, float[] y1Values) {
    // resampledIndices is sized to indices.Count before MergeIndices uses its Items array as the
    // output buffer.
    resampledIndices.Capacity = indices.Count;
    int mergedCount = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
    resampledIndices.Count = mergedCount;
    // With a mergedCount of 7, every output reports 7 entries and CopyValuesByIndices is called
    // with count 7.
    resampledXValues.Count = mergedCount;
    resampledYValues.Count = mergedCount;
    resampledY1Values.Count = mergedCount;
    CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, mergedCount, inputSize, inputBaseIndex, isCategoryData);
  }

}

}
