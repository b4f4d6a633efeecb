/*
 * Wraps a native extreme-value resampler for series with double X values and byte Y values,
 * pinning managed arrays and passing raw pointers to native entry points. ResampleInternal asks
 * UpdateIndices for the output size, sizes the X and Y buffers, then has Execute fill them.
 * MergeXyyInternal merges two index sets and copies X, Y and Y1 through CopyValuesByIndices. After
 * each native call, a pending native error is rethrown as a managed exception. The native object
 * is deleted at most once, by Dispose or the finalizer, and only if this wrapper owns it.
 */
using System;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Data.Model;

namespace SciChart.Core.Cpp.Interop
{

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerDoubleByte : ExtremeResamplerBase<double, byte>, System.IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object; it is cleared before deletion so a
  /// later Dispose cannot delete it twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerDoubleByte(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code receives a null pointer instead of this
  /// method throwing.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerDoubleByte obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerDoubleByte() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock serialises an explicit Dispose and the finalizer, so only one caller at a time
    // checks and clears the handle.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerDoubleByte(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerDoubleByte() : this(SciChartCorePINVOKE.new_ExtremeResamplerDoubleByte(), true) {
    // A failure in the native constructor is recorded as pending and is rethrown here as a managed
    // exception.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public int UpdateIndices(IntVector indices, double[] xInput, byte[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      // fixed pins both arrays so the collector cannot move them while native code reads them; a
      // null or empty array gives a null pointer.
      fixed (double* swig_ptrTo_xInput = xInput) { fixed (byte* swig_ptrTo_yInput = yInput) {
          {
            int ret = SciChartCorePINVOKE.ExtremeResamplerDoubleByte_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (global::System.IntPtr)swig_ptrTo_xInput, (global::System.IntPtr)swig_ptrTo_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            return ret;
          }
        }}}
  }

  /// <summary>
  /// yOut is double[] while yInput is byte[], and no managed conversion happens, so the widening is
  /// done in native code.
  /// </summary>
  public void Execute(double[] xInput, byte[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (double* swig_ptrTo_xInput = xInput) { fixed (byte* swig_ptrTo_yInput = yInput) { fixed (double* swig_ptrTo_xOut = xOut) { fixed (double* swig_ptrTo_yOut = yOut) {
            SciChartCorePINVOKE.ExtremeResamplerDoubleByte_Execute(swigCPtr, (global::System.IntPtr)swig_ptrTo_xInput, (global::System.IntPtr)swig_ptrTo_yInput, (global::System.IntPtr)swig_ptrTo_xOut, (global::System.IntPtr)swig_ptrTo_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          }}}}}
  }

  public static void CopyValuesByIndices(double[] xInput, byte[] yInput, byte[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe {
      fixed (double* swig_ptrTo_xInput = xInput) { fixed (byte* swig_ptrTo_yInput = yInput) { fixed (byte* swig_ptrTo_y1Input = y1Input) { fixed (int* swig_ptrTo_indices = indices) { fixed (double* swig_ptrTo_xOut = xOut) { fixed (double* swig_ptrTo_yOut = yOut) { fixed (double* swig_ptrTo_y1Out = y1Out) {
                  SciChartCorePINVOKE.ExtremeResamplerDoubleByte_CopyValuesByIndices((global::System.IntPtr)swig_ptrTo_xInput, (global::System.IntPtr)swig_ptrTo_yInput, (global::System.IntPtr)swig_ptrTo_y1Input, (global::System.IntPtr)swig_ptrTo_indices, (global::System.IntPtr)swig_ptrTo_xOut, (global::System.IntPtr)swig_ptrTo_yOut, (global::System.IntPtr)swig_ptrTo_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
                  if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                }}}}}}}}
  }

    /// <summary>
    /// Runs once, before the type is first used, and tries to load the native core library that
    /// every call here depends on.
    /// </summary>
    static ExtremeResamplerDoubleByte()
    {
        CoreDllLoader.TryLoadCoreLibrary();
    }

    protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, double[] xValues, byte[] yValues,
        ResamplingArgs args)
    {
        var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

        // Must come before Execute: it fills the indices and returns the size that becomes the
        // output capacity.
        int size = this.UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

        resampledXValues.Capacity = size;
        resampledYValues.Capacity = size;

        // Items is read only after Capacity is set, so the pinned arrays are those present after
        // the capacity change.
        this.Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);

        // Both lengths come from resampledIndices after Execute, not from size, which keeps X and
        // Y the same length.
        int count = resampledIndices.Count;
        resampledXValues.Count = count;
        resampledYValues.Count = count;
    }

    protected override void MergeXyyInternal(
        Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values,
        Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData,
        double[] xValues, byte[] yValues, byte[] y1Values)
    {
        resampledIndices.Capacity = indices.Count;
        // Returns how many merged indices were written into resampledIndices.Items; that number
        // becomes the length of all four outputs.
        var size = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            
        resampledIndices.Count = size;
        resampledXValues.Count = size;
        resampledYValues.Count = size;
        resampledY1Values.Count = size;
        // Copies the values at the merged indices from the typed inputs into the double outputs,
        // one entry per index.
        CopyValuesByIndices(
            xValues, yValues, y1Values, resampledIndices.Items,
            resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, size, inputSize, inputBaseIndex, isCategoryData);
    }
}

}
