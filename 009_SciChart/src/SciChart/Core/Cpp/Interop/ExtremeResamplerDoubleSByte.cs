/*
 * Connects a native extreme-value resampler to series whose X values are double and whose Y values
 * are sbyte. The resample path resolves a mode, calls UpdateIndices to fill an index vector and
 * get a size, grows the X and Y buffers to that size, and calls Execute to write double values
 * into them. The merge path combines two index ranges with MergeIndices, then CopyValuesByIndices
 * gathers X, Y and Y1 values at those indices. A pending native error after any call is thrown as
 * a managed exception. Ownership of the native object decides whether Dispose deletes it.
 */
using System;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Data.Model;

namespace SciChart.Core.Cpp.Interop
{

using System;
using System.Runtime.InteropServices;

/// <summary>
/// One managed wrapper per native resampler; instance methods pass its handle, and
/// CopyValuesByIndices is static and needs none.
/// </summary>
internal class ExtremeResamplerDoubleSByte : ExtremeResamplerBase<double, sbyte>, System.IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Set when this wrapper created the native object; Dispose clears it before deleting, so
  /// deletion happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerDoubleSByte(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null argument yields a zero handle rather than an exception, passing a null pointer through
  /// to native code.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerDoubleSByte obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerDoubleSByte() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locked on the instance so a race between Dispose and the finalizer cannot delete the native
    // object twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerDoubleSByte(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerDoubleSByte() : this(SciChartCorePINVOKE.new_ExtremeResamplerDoubleSByte(), true) {
    // Turns a native constructor failure into a managed exception before the new wrapper is
    // returned.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Fills indices for the given mode and returns the size that ResampleInternal uses as its output
  /// capacity.
  /// </summary>
  public int UpdateIndices(IntVector indices, double[] xInput, sbyte[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (double* swig_ptrTo_xInput = xInput) { fixed (sbyte* swig_ptrTo_yInput = yInput) {
          {
            int ret = SciChartCorePINVOKE.ExtremeResamplerDoubleSByte_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (global::System.IntPtr)swig_ptrTo_xInput, (global::System.IntPtr)swig_ptrTo_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            return ret;
          }
        }}}
  }

  public void Execute(double[] xInput, sbyte[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      // Four arrays are pinned for one call; signed byte Y input is read natively, while the X and
      // Y outputs are doubles.
      fixed (double* swig_ptrTo_xInput = xInput) { fixed (sbyte* swig_ptrTo_yInput = yInput) { fixed (double* swig_ptrTo_xOut = xOut) { fixed (double* swig_ptrTo_yOut = yOut) {
            SciChartCorePINVOKE.ExtremeResamplerDoubleSByte_Execute(swigCPtr, (global::System.IntPtr)swig_ptrTo_xInput, (global::System.IntPtr)swig_ptrTo_yInput, (global::System.IntPtr)swig_ptrTo_xOut, (global::System.IntPtr)swig_ptrTo_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          }}}}}
  }

  /// <summary>
  /// Gathers count entries of X, Y and Y1 through the index array; sbyte inputs end up in double
  /// outputs.
  /// </summary>
  public static void CopyValuesByIndices(double[] xInput, sbyte[] yInput, sbyte[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe {
      fixed (double* swig_ptrTo_xInput = xInput) { fixed (sbyte* swig_ptrTo_yInput = yInput) { fixed (sbyte* swig_ptrTo_y1Input = y1Input) { fixed (int* swig_ptrTo_indices = indices) { fixed (double* swig_ptrTo_xOut = xOut) { fixed (double* swig_ptrTo_yOut = yOut) { fixed (double* swig_ptrTo_y1Out = y1Out) {
                  SciChartCorePINVOKE.ExtremeResamplerDoubleSByte_CopyValuesByIndices((global::System.IntPtr)swig_ptrTo_xInput, (global::System.IntPtr)swig_ptrTo_yInput, (global::System.IntPtr)swig_ptrTo_y1Input, (global::System.IntPtr)swig_ptrTo_indices, (global::System.IntPtr)swig_ptrTo_xOut, (global::System.IntPtr)swig_ptrTo_yOut, (global::System.IntPtr)swig_ptrTo_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
                  if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                }}}}}}}}
  }

    static ExtremeResamplerDoubleSByte()
    {
        // Tries to load the core library before any member runs, since every method here calls
        // into it.
        CoreDllLoader.TryLoadCoreLibrary();
    }

    protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, double[] xValues, sbyte[] yValues,
        ResamplingArgs args)
    {
        var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

        // The returned size only sets capacity; the final lengths are read from resampledIndices
        // after Execute.
        int size = this.UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

        resampledXValues.Capacity = size;
        resampledYValues.Capacity = size;

        // Execute needs the indices filled by UpdateIndices together with the same mode and args.
        this.Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);

        int count = resampledIndices.Count;
        resampledXValues.Count = count;
        resampledYValues.Count = count;
    }

    protected override void MergeXyyInternal(
        Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values,
        Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData,
        double[] xValues, sbyte[] yValues, sbyte[] y1Values)
    {
        resampledIndices.Capacity = indices.Count;
        // The merged count written into resampledIndices.Items can be smaller than indices.Count,
        // the capacity set just before.
        var size = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            
        resampledIndices.Count = size;
        resampledXValues.Count = size;
        resampledYValues.Count = size;
        resampledY1Values.Count = size;
        // Runs after the counts are set and reads the first size merged indices to fill the X, Y
        // and Y1 outputs.
        CopyValuesByIndices(
            xValues, yValues, y1Values, resampledIndices.Items,
            resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, size, inputSize, inputBaseIndex, isCategoryData);
    }
}

}
