/*
 * Wraps a native resampler for double X values and int Y values, exposing its index-picking and
 * copy steps to the managed resampling base class. ResampleInternal works in three steps. It gets
 * a count from UpdateIndices, sizes the X and Y outputs to that count, then lets Execute fill them
 * and trims each Count to the index vector's size. MergeXyyInternal merges two index sets and
 * copies X, Y and Y1 values at the merged indices through the static CopyValuesByIndices. Every
 * native call pins its arrays with fixed for the call and throws any exception the native layer
 * left pending.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;


namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerDoubleInt32 : ExtremeResamplerBase<double, int>, IDisposable {
  /// <summary>
  /// Native object handle; it is reset to zero on disposal so that later Dispose calls skip the
  /// native delete.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Whether this wrapper must delete the native object. It is cleared before the delete so the
  /// delete runs at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer; cMemoryOwn decides whether Dispose frees it.
  /// </summary>
  internal ExtremeResamplerDoubleInt32(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls get a null pointer instead of a
  /// NullReferenceException here.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerDoubleInt32 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer frees the native object when Dispose was never called.
  /// </summary>
  ~ExtremeResamplerDoubleInt32() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock serializes an explicit Dispose and the finalizer so that both cannot run the
    // delete.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerDoubleInt32(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // This runs even when the handle was already zero, so a disposed object is never finalized
      // again.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates a new native resampler that this wrapper owns, and throws if native construction left
  /// an exception pending.
  /// </summary>
  public ExtremeResamplerDoubleInt32() : this(SciChartCorePINVOKE.new_ExtremeResamplerDoubleInt32(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned count is what ResampleInternal uses as the output capacity before calling
  /// Execute.
  /// </summary>
  public unsafe int UpdateIndices(IntVector indices, double[] xInput, int[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (double* xPtr = xInput)
    fixed (int* yPtr = yInput) {
      int ret = SciChartCorePINVOKE.ExtremeResamplerDoubleInt32_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xPtr, (IntPtr)yPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// xOut and yOut are written through raw pointers, so they must already be large enough;
  /// ResampleInternal sizes them from UpdateIndices first.
  /// </summary>
  public unsafe void Execute(double[] xInput, int[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (double* xPtr = xInput)
    fixed (int* yPtr = yInput)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut) {
      SciChartCorePINVOKE.ExtremeResamplerDoubleInt32_Execute(swigCPtr, (IntPtr)xPtr, (IntPtr)yPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// This method is static and needs no native instance. It copies count entries picked by indices
  /// into three double outputs; inputSize, inputBaseIndex and isCategoryData go to the native copy
  /// unchanged.
  /// </summary>
  public static unsafe void CopyValuesByIndices(double[] xInput, int[] yInput, int[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (double* xPtr = xInput)
    fixed (int* yPtr = yInput)
    fixed (int* y1Ptr = y1Input)
    fixed (int* indicesPtr = indices)
    fixed (double* xOutPtr = xOut)
    fixed (double* yOutPtr = yOut)
    fixed (double* y1OutPtr = y1Out) {
      SciChartCorePINVOKE.ExtremeResamplerDoubleInt32_CopyValuesByIndices((IntPtr)xPtr, (IntPtr)yPtr, (IntPtr)y1Ptr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }
	
	/// <summary>
	/// The static constructor runs before the type's first use, so the core library load is
	/// attempted before any P/Invoke.
	/// </summary>
	static ExtremeResamplerDoubleInt32(){
	    CoreDllLoader.TryLoadCoreLibrary();
	}

    protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, double[] xValues, int[] yValues, ResamplingArgs args)
    {
        // The same resolved mode goes to both UpdateIndices and Execute, so the sizing and the
        // filling agree.
        var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

        var updateCount = this.UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

        // Capacity is set before Execute so that the Items arrays handed to native code have room
        // for updateCount points.
        resampledXValues.Capacity = updateCount;
        resampledYValues.Capacity = updateCount;

        this.Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);

        // Count follows the indices Execute left in resampledIndices; updateCount only sized the
        // buffers.
        var size = resampledIndices.Count;
        resampledXValues.Count = size;
        resampledYValues.Count = size;
    }
    
    protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, 
        int inputSize, int inputBaseIndex, bool isCategoryData, double[] xValues, int[] yValues, int[] y1Values)
    {
        // MergeIndices writes into resampledIndices.Items, so its capacity is first raised to the
        // unmerged index count.
        resampledIndices.Capacity = indices.Count;
        var mergedSize = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
        // All four lengths are set to mergedSize before the copy, which writes that many entries
        // into each Items array.
        resampledIndices.Count = mergedSize;
        resampledXValues.Count = mergedSize;
        resampledYValues.Count = mergedSize;
        resampledY1Values.Count = mergedSize;            
        CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, mergedSize, inputSize, inputBaseIndex, isCategoryData);
    }
}

}
