/*
 * Adapts a native extreme-value resampler for int X and int Y data to ExtremeResamplerBase<int,
 * int>. The wrapper holds a handle to a native object that it creates and owns, and Dispose or the
 * finalizer releases that object once. ResampleInternal resolves the resampling mode once, lets
 * UpdateIndices report the output capacity, and then calls Execute to fill the double X and Y
 * buffers. MergeXyyInternal merges index sets and gathers X, Y and Y1 values through the static
 * CopyValuesByIndices. Arrays are pinned for each native call, and any pending native exception is
 * thrown afterwards.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerInt32Int32 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<int, int>, IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper must delete the native object. Dispose clears it first, so a repeated
  /// call cannot delete the object twice.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// With cMemoryOwn false, Dispose only drops the handle and leaves the native object alive.
  /// </summary>
  internal ExtremeResamplerInt32Int32(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt32Int32 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerInt32Int32() {
    // An undisposed instance still frees an owned native object when it is collected.
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt32Int32(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // After release, finalization is suppressed so the finalizer will not call Dispose again.
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerInt32Int32() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt32Int32(), true) {
    // The handle is already stored when a pending native exception is thrown here.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public unsafe int UpdateIndices(IntVector indices, int[] xInput, int[] yInput, SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
    fixed (int* xInputPtr = xInput)
    fixed (int* yInputPtr = yInput) {
      // The mode enum is passed as its int value. A null or empty array pins to a null pointer.
      int ret = SciChartCorePINVOKE.ExtremeResamplerInt32Int32_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public unsafe void Execute(int[] xInput, int[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
    fixed (int* xInputPtr = xInput)
    fixed (int* yInputPtr = yInput)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut) {
      // The int Y values come back as double in yOut, a conversion that is exact for every Int32
      // value.
      SciChartCorePINVOKE.ExtremeResamplerInt32Int32_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  public static unsafe void CopyValuesByIndices(int[] xInput, int[] yInput, int[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (int* xInputPtr = xInput)
    fixed (int* yInputPtr = yInput)
    fixed (int* y1InputPtr = y1Input)
    fixed (int* indicesPtr = indices)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut)
    fixed (double* y1OutPtr = y1Out) {
      SciChartCorePINVOKE.ExtremeResamplerInt32Int32_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  static ExtremeResamplerInt32Int32() {
    // Ensures the core library load is attempted before the first native call made through this
    // type.
    CoreDllLoader.TryLoadCoreLibrary();
  }

  protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, int[] xValues, int[] yValues, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
    // The mode is resolved once and passed to both passes so that UpdateIndices and Execute agree.
    SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
    int capacity = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
    // Both outputs get the capacity reported by the first pass before their Items arrays are
    // handed to Execute.
    resampledXValues.Capacity = capacity;
    resampledYValues.Capacity = capacity;
    Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
    // Count is read from resampledIndices after Execute rather than from capacity. For example,
    // capacity 120 with 90 indices gives counts of 90.
    int count = resampledIndices.Count;
    resampledXValues.Count = count;
    resampledYValues.Count = count;
  }

  protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, int[] xValues, int[] yValues, int[] y1Values) {
    resampledIndices.Capacity = indices.Count;
    // MergeIndices writes into resampledIndices.Items, which was sized to indices.Count just
    // before, and returns how many entries it produced.
    int mergedCount = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
    resampledIndices.Count = mergedCount;
    resampledXValues.Count = mergedCount;
    resampledYValues.Count = mergedCount;
    resampledY1Values.Count = mergedCount;
    // The value gather runs only after every Count is set to mergedCount, and it receives that
    // same count.
    CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, mergedCount, inputSize, inputBaseIndex, isCategoryData);
  }

}

}
