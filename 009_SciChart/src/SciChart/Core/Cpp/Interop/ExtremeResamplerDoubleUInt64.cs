/*
 * Wraps a native resampler for double X values and ulong Y values for the managed resampling base
 * class. ResampleInternal first calls UpdateIndices, whose count sizes the X and Y output buffers.
 * Execute then fills those buffers, and their Count is set from the index vector Execute produced.
 * MergeXyyInternal merges two index sets and copies X, Y and Y1 at the merged positions through
 * the static CopyValuesByIndices. Each native call pins its arrays with fixed while it runs and
 * throws any exception the native layer left pending.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;


namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerDoubleUInt64 : ExtremeResamplerBase<double, ulong>, IDisposable {
  /// <summary>
  /// Native resampler handle; it is set to zero on disposal so that a second Dispose does nothing.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Marks whether this wrapper must free the native object. It is cleared before the delete so the
  /// object is freed at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps a given native pointer; cMemoryOwn controls whether Dispose deletes it.
  /// </summary>
  internal ExtremeResamplerDoubleUInt64(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null becomes a zero handle, so native calls receive a null pointer instead of failing here.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerDoubleUInt64 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer releases the native object if Dispose was skipped.
  /// </summary>
  ~ExtremeResamplerDoubleUInt64() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock serializes the finalizer and an explicit Dispose so the native delete cannot run
    // twice.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerDoubleUInt64(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // This is reached even when the handle was already zero; a disposed object needs no
      // finalization.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates an owned native resampler and throws if native construction left an exception pending.
  /// </summary>
  public ExtremeResamplerDoubleUInt64() : this(SciChartCorePINVOKE.new_ExtremeResamplerDoubleUInt64(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// ResampleInternal uses the returned count as the capacity of the outputs before Execute runs.
  /// </summary>
  public unsafe int UpdateIndices(IntVector indices, double[] xInput, ulong[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (double* xPtr = xInput)
    fixed (ulong* yPtr = yInput) {
      int ret = SciChartCorePINVOKE.ExtremeResamplerDoubleUInt64_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xPtr, (IntPtr)yPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// xOut and yOut are written through raw pointers, so they must be large enough beforehand;
  /// ResampleInternal sizes them from UpdateIndices.
  /// </summary>
  public unsafe void Execute(double[] xInput, ulong[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (double* xPtr = xInput)
    fixed (ulong* yPtr = yInput)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut) {
      SciChartCorePINVOKE.ExtremeResamplerDoubleUInt64_Execute(swigCPtr, (IntPtr)xPtr, (IntPtr)yPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// This is static and uses no native instance. It copies count entries at the given indices from
  /// the ulong inputs into double outputs; inputSize, inputBaseIndex and isCategoryData go to the
  /// native copy unchanged.
  /// </summary>
  public static unsafe void CopyValuesByIndices(double[] xInput, ulong[] yInput, ulong[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (double* xPtr = xInput)
    fixed (ulong* yPtr = yInput)
    fixed (ulong* y1Ptr = y1Input)
    fixed (int* indicesPtr = indices)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut)
    fixed (double* y1OutPtr = y1Out) {
      SciChartCorePINVOKE.ExtremeResamplerDoubleUInt64_CopyValuesByIndices((IntPtr)xPtr, (IntPtr)yPtr, (IntPtr)y1Ptr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }
	
	/// <summary>
	/// The static constructor runs before the type's first use, so the core library load is
	/// attempted before any P/Invoke.
	/// </summary>
	static ExtremeResamplerDoubleUInt64(){
	    CoreDllLoader.TryLoadCoreLibrary();
	}

    protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, double[] xValues, ulong[] yValues, ResamplingArgs args)
    {
        // One resolved mode feeds both native calls, so the count and the filled data are
        // consistent.
        var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

        var updateCount = this.UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

        // Capacity is raised before Execute so that the Items arrays passed to native code can
        // hold updateCount points.
        resampledXValues.Capacity = updateCount;
        resampledYValues.Capacity = updateCount;

        this.Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);

        // The length comes from the indices Execute wrote; updateCount only sized the buffers.
        var size = resampledIndices.Count;
        resampledXValues.Count = size;
        resampledYValues.Count = size;
    }
    
    protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, 
        int inputSize, int inputBaseIndex, bool isCategoryData, double[] xValues, ulong[] yValues, ulong[] y1Values)
    {
        // MergeIndices writes into resampledIndices.Items, so its capacity is first set to the
        // unmerged index count.
        resampledIndices.Capacity = indices.Count;
        var mergedSize = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
        // All four lengths are set to mergedSize before the copy, which fills that many entries in
        // each Items array.
        resampledIndices.Count = mergedSize;
        resampledXValues.Count = mergedSize;
        resampledYValues.Count = mergedSize;
        resampledY1Values.Count = mergedSize;            
        CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, mergedSize, inputSize, inputBaseIndex, isCategoryData);
    }
}

}
