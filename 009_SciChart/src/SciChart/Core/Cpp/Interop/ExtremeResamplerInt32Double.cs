/*
 * Wraps a native extreme-value resampler for int X and double Y data behind
 * ExtremeResamplerBase<int, double>. The parameterless constructor creates a native object that
 * the wrapper owns, and Dispose or the finalizer deletes it once. ResampleInternal runs
 * UpdateIndices and then Execute, and sizes the outputs from the first pass before the second pass
 * writes into them. MergeXyyInternal merges two index sets and copies X, Y and Y1 values through
 * the static CopyValuesByIndices. Each native call pins its arrays and rethrows any pending native
 * exception afterwards.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerInt32Double : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<int, double>, IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag, cleared before the native delete so the object is deleted at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerInt32Double(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt32Double obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerInt32Double() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking on the instance serializes Dispose calls, so a later call finds a zero handle and
    // only suppresses finalization.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt32Double(swigCPtr);
        }
        // The handle is zeroed even when this wrapper does not own the object, so it no longer
        // refers to native memory it did not delete.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerInt32Double() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt32Double(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pins xInput and yInput so the collector cannot move them during the native call, and returns
  /// the capacity that ResampleInternal applies to the outputs.
  /// </summary>
  public unsafe int UpdateIndices(IntVector indices, int[] xInput, double[] yInput, SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
    fixed (int* xInputPtr = xInput)
    fixed (double* yInputPtr = yInput) {
      int ret = SciChartCorePINVOKE.ExtremeResamplerInt32Double_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs.getCPtr(args));
      // A native error is thrown here after the call returns, so ret is not returned in that case.
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public unsafe void Execute(int[] xInput, double[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
    fixed (int* xInputPtr = xInput)
    fixed (double* yInputPtr = yInput)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut) {
      SciChartCorePINVOKE.ExtremeResamplerInt32Double_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  public static unsafe void CopyValuesByIndices(int[] xInput, double[] yInput, double[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (int* xInputPtr = xInput)
    fixed (double* yInputPtr = yInput)
    fixed (double* y1InputPtr = y1Input)
    fixed (int* indicesPtr = indices)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut)
    fixed (double* y1OutPtr = y1Out) {
      SciChartCorePINVOKE.ExtremeResamplerInt32Double_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Runs before the type is first used, so the core library load is attempted before any native
  /// entry point is reached.
  /// </summary>
  static ExtremeResamplerInt32Double() {
    CoreDllLoader.TryLoadCoreLibrary();
  }

  protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, int[] xValues, double[] yValues, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
    SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
    int capacity = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
    // Capacity is applied before Items is read, so Execute writes into buffers sized by
    // UpdateIndices. Nothing on this side checks their lengths.
    resampledXValues.Capacity = capacity;
    resampledYValues.Capacity = capacity;
    Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
    // The point count comes from resampledIndices after Execute. For example, a capacity of 200
    // with 150 indices left gives both outputs a count of 150.
    int count = resampledIndices.Count;
    resampledXValues.Count = count;
    resampledYValues.Count = count;
  }

  protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, int[] xValues, double[] yValues, double[] y1Values) {
    // resampledIndices is sized to indices.Count before its Items array becomes the buffer that
    // MergeIndices writes into.
    resampledIndices.Capacity = indices.Count;
    int mergedCount = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
    resampledIndices.Count = mergedCount;
    // With a mergedCount of 7, all four outputs report 7 entries and CopyValuesByIndices is called
    // with count 7.
    resampledXValues.Count = mergedCount;
    resampledYValues.Count = mergedCount;
    resampledY1Values.Count = mergedCount;
    CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, mergedCount, inputSize, inputBaseIndex, isCategoryData);
  }

}

}
