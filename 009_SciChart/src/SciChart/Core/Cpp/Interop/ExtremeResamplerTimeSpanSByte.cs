/*
 * Wraps a native extreme-value resampler for TimeSpan X values and sbyte Y values behind the
 * ExtremeResamplerBase overrides. The public constructor creates the native object and owns it, so
 * Dispose or the finalizer deletes it once. Resampling runs in two native steps: UpdateIndices
 * returns a count that sizes the double output buffers, and then Execute fills them.
 * MergeXyyInternal merges index sets and copies the X, Y and Y1 values at those indices into
 * double buffers.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerTimeSpanSByte : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<TimeSpan, System.SByte>, IDisposable {
  /// <summary>
  /// Native object pointer; the HandleRef names this as its wrapper, so the managed object stays
  /// reachable for the length of each native call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native object; the internal constructor can set it false
  /// for a borrowed pointer.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerTimeSpanSByte(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerTimeSpanSByte obj) {
    // A null wrapper becomes a zero handle, so the native side receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerTimeSpanSByte() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // The flag is cleared before the delete and the handle is zeroed after it, so a repeated
        // Dispose, including one from the finalizer, deletes nothing.
        if(swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerTimeSpanSByte(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Called whether or not anything was freed, which keeps the finalizer from running after an
      // explicit Dispose.
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerTimeSpanSByte() : this(SciChartCorePINVOKE.new_ExtremeResamplerTimeSpanSByte(), true) {
    // A failure recorded while the native constructor ran surfaces here as a managed exception.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public unsafe int UpdateIndices(IntVector indices, TimeSpan[] xInput, System.SByte[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    // Both arrays are pinned so native code can read them through raw pointers without the garbage
    // collector moving them; a null or empty array gives a null pointer.
    fixed (TimeSpan* xInputPtr = xInput)
    fixed (System.SByte* yInputPtr = yInput) {
      // The count returned here is what ResampleInternal uses as the capacity of the output
      // buffers.
      int count = SciChartCorePINVOKE.ExtremeResamplerTimeSpanSByte_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), new IntPtr(xInputPtr), new IntPtr(yInputPtr), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();

      return count;
    }
  }

  public unsafe void Execute(TimeSpan[] xInput, System.SByte[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (TimeSpan* xInputPtr = xInput)
    fixed (System.SByte* yInputPtr = yInput)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut) {
      // Native code writes resampled values through xOut and yOut and fills indicesOut; the
      // pointers must not be used after the fixed block ends.
      SciChartCorePINVOKE.ExtremeResamplerTimeSpanSByte_Execute(swigCPtr, new IntPtr(xInputPtr), new IntPtr(yInputPtr), new IntPtr(xOutPtr), new IntPtr(yOutPtr), IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }
  /// <summary>
  /// Needs no native resampler instance; the seven arrays are pinned together for one native call.
  /// </summary>
  public static unsafe void CopyValuesByIndices(TimeSpan[] xInput, sbyte[] yInput, sbyte[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (TimeSpan* xInputPtr = xInput)
    fixed (sbyte* yInputPtr = yInput)
    fixed (sbyte* y1InputPtr = y1Input)
    fixed (int* indicesPtr = indices)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut)
    fixed (double* y1OutPtr = y1Out) {
      SciChartCorePINVOKE.ExtremeResamplerTimeSpanSByte_CopyValuesByIndices(new IntPtr(xInputPtr), new IntPtr(yInputPtr), new IntPtr(y1InputPtr), new IntPtr(indicesPtr), new IntPtr(xOutPtr), new IntPtr(yOutPtr), new IntPtr(y1OutPtr), count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  static ExtremeResamplerTimeSpanSByte() {
    // The static constructor runs once before the type is first used, so loading the core library
    // is attempted before any native call here.
    CoreDllLoader.TryLoadCoreLibrary();
  }

protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, Core.Cpp.Interop.IntVector resampledIndices, TimeSpan[] xValues, sbyte[] yValues, ResamplingArgs args)
{
    // One mode is computed from args and passed to both native steps so that they resample the
    // same way.
    var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
    var count = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

    // Both buffers are sized from the UpdateIndices count before Execute writes into Items; a
    // count of 200 gives each a capacity of 200.
    resampledXValues.Capacity = count;
    resampledYValues.Capacity = count;

    Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);

    // Count is taken from the index vector after Execute has filled it, not from the count
    // returned earlier.
    var resampledCount = resampledIndices.Count;
    resampledXValues.Count = resampledCount;
    resampledYValues.Count = resampledCount;
}

protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, TimeSpan[] xValues, sbyte[] yValues, sbyte[] y1Values)
{
    // Room for as many merged entries as the source vector holds is reserved before MergeIndices
    // writes into Items.
    resampledIndices.Capacity = indices.Count;

    // Writes merged entries into resampledIndices.Items from indices, using xySize and xy1Size,
    // and returns how many it wrote.
    var count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

    // The four buffers share one Count; a merge result of 4 makes each report 4, and
    // CopyValuesByIndices receives count 4.
    resampledIndices.Count = count;
    resampledXValues.Count = count;
    resampledYValues.Count = count;
    resampledY1Values.Count = count;

    // Copies the typed input values at the merged indices into the double buffers, passing
    // inputSize, inputBaseIndex and isCategoryData straight through.
    CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
}
}

}
