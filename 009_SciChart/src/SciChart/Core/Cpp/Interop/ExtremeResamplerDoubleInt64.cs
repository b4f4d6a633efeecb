/*
 * Wraps a native resampler for double X values and long Y values and connects it to the managed
 * resampling base class. In ResampleInternal, UpdateIndices returns a count that sizes the X and Y
 * output buffers. Execute then fills those buffers, and the final length comes from the index
 * vector Execute produced. MergeXyyInternal combines two index sets and copies X, Y and Y1 at
 * those positions through the static CopyValuesByIndices. Every native call pins the managed
 * arrays with fixed and throws whatever exception the native side left pending.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;


namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerDoubleInt64 : ExtremeResamplerBase<double, long>, IDisposable {
  /// <summary>
  /// Handle to the native resampler. Dispose sets it to zero, which makes repeat disposals no-ops.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper owns the native object. It is set false before deletion so the object
  /// is freed at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts a native pointer; only when cMemoryOwn is true will Dispose delete it.
  /// </summary>
  internal ExtremeResamplerDoubleInt64(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for a null wrapper so that the native side sees a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerDoubleInt64 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// If Dispose was never called, the finalizer releases the native object.
  /// </summary>
  ~ExtremeResamplerDoubleInt64() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking stops the finalizer and an explicit Dispose from both reaching the native delete.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerDoubleInt64(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // After disposal, nothing is left for the finalizer, so finalization is suppressed even when
      // the handle was already zero.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Allocates a native resampler owned by this wrapper and throws if native construction reported
  /// an error.
  /// </summary>
  public ExtremeResamplerDoubleInt64() : this(SciChartCorePINVOKE.new_ExtremeResamplerDoubleInt64(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned count becomes the output capacity that ResampleInternal sets before Execute runs.
  /// </summary>
  public unsafe int UpdateIndices(IntVector indices, double[] xInput, long[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (double* xPtr = xInput)
    fixed (long* yPtr = yInput) {
      int ret = SciChartCorePINVOKE.ExtremeResamplerDoubleInt64_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xPtr, (IntPtr)yPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The output arrays are written through raw pointers and must already have room;
  /// ResampleInternal sizes them from UpdateIndices first.
  /// </summary>
  public unsafe void Execute(double[] xInput, long[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (double* xPtr = xInput)
    fixed (long* yPtr = yInput)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut) {
      SciChartCorePINVOKE.ExtremeResamplerDoubleInt64_Execute(swigCPtr, (IntPtr)xPtr, (IntPtr)yPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// This static method uses no native instance. It copies count entries selected by indices from
  /// the long inputs into double outputs and passes inputSize, inputBaseIndex and isCategoryData to
  /// the native copy as given.
  /// </summary>
  public static unsafe void CopyValuesByIndices(double[] xInput, long[] yInput, long[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (double* xPtr = xInput)
    fixed (long* yPtr = yInput)
    fixed (long* y1Ptr = y1Input)
    fixed (int* indicesPtr = indices)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut)
    fixed (double* y1OutPtr = y1Out) {
      SciChartCorePINVOKE.ExtremeResamplerDoubleInt64_CopyValuesByIndices((IntPtr)xPtr, (IntPtr)yPtr, (IntPtr)y1Ptr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }
	
	/// <summary>
	/// The static constructor runs before the type is first used, so the core library load is
	/// attempted before any native entry point is called.
	/// </summary>
	static ExtremeResamplerDoubleInt64(){
	    CoreDllLoader.TryLoadCoreLibrary();
	}

    protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, double[] xValues, long[] yValues, ResamplingArgs args)
    {
        // Both native calls receive this one resolved mode so that the count and the filled points
        // match.
        var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

        var updateCount = this.UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

        // The buffers are grown before Execute so that their Items arrays can take updateCount
        // points.
        resampledXValues.Capacity = updateCount;
        resampledYValues.Capacity = updateCount;

        this.Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);

        // The final length is taken from the indices Execute wrote; updateCount only served to
        // size the buffers.
        var size = resampledIndices.Count;
        resampledXValues.Count = size;
        resampledYValues.Count = size;
    }
    
    protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, 
        int inputSize, int inputBaseIndex, bool isCategoryData, double[] xValues, long[] yValues, long[] y1Values)
    {
        // The capacity is raised to the unmerged index count so that MergeIndices has room in
        // resampledIndices.Items.
        resampledIndices.Capacity = indices.Count;
        var mergedSize = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
        // Every length is set to mergedSize before the copy, which writes mergedSize entries into
        // each Items array.
        resampledIndices.Count = mergedSize;
        resampledXValues.Count = mergedSize;
        resampledYValues.Count = mergedSize;
        resampledY1Values.Count = mergedSize;            
        CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, mergedSize, inputSize, inputBaseIndex, isCategoryData);
    }
}

}
