/*
 * Binds a native extreme-value resampler for uint X and ulong Y data to ExtremeResamplerBase<uint,
 * ulong>. The wrapper owns a native object made in the public constructor and freed by Dispose or
 * the finalizer. ResampleInternal asks UpdateIndices for indices and a count, sizes the outputs
 * from that count, then has Execute write resampled X and Y values. MergeXyyInternal merges two
 * index sets and copies X, Y and Y1 values at those indices via the static CopyValuesByIndices,
 * which needs no native instance.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Data.Model;


namespace SciChart.Core.Cpp.Interop {
  internal class ExtremeResamplerUInt32UInt64 : ExtremeResamplerBase<uint, ulong>
,  global::System.IDisposable {
    /// <summary>
    /// Native pointer held alongside this wrapper, keeping the wrapper alive while a native call
    /// uses it; Dispose zeroes it.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// When false, Dispose releases only the pointer and leaves the native object to its other
    /// owner.
    /// </summary>
    protected bool swigCMemOwn;

    internal ExtremeResamplerUInt32UInt64(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// Returns a zero handle for null, so a missing wrapper can still be passed to native code.
    /// </summary>
    internal static HandleRef getCPtr(ExtremeResamplerUInt32UInt64 obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~ExtremeResamplerUInt32UInt64() {
      Dispose();
    }

    /// <summary>
    /// The lock prevents the finalizer and an explicit call from overlapping, and clearing
    /// ownership before the delete means the native object is deleted once at most.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            SciChartCorePINVOKE.delete_ExtremeResamplerUInt32UInt64(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Allocates an owned native resampler and rethrows any exception the native constructor left
    /// pending.
    /// </summary>
    public ExtremeResamplerUInt32UInt64() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt32UInt64(), true) {
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Pins both inputs only for the native call; a null or empty array is sent as a zero pointer.
    /// The count returned sizes the outputs in ResampleInternal.
    /// </summary>
    public unsafe int UpdateIndices(IntVector indices, uint[] xInput, /*SWIGTYPE_p_unsigned_long_long*/ulong[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
      fixed (uint* swig_ptrTo_xInput = xInput)
      fixed (ulong* swig_ptrTo_yInput = yInput) {
        int ret = (int)SciChartCorePINVOKE.ExtremeResamplerUInt32UInt64_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)swig_ptrTo_xInput, (IntPtr)swig_ptrTo_yInput, (int)actualResamplingMode,ResamplingArgs.getCPtr(args));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
    }

    /// <summary>
    /// xOut and yOut reach native code without lengths, so their capacity must already fit the
    /// output.
    /// </summary>
    public unsafe void Execute(uint[] xInput, /*SWIGTYPE_p_unsigned_long_long*/ulong[] yInput, /*SWIGTYPE_p_double*/double[] xOut, /*SWIGTYPE_p_double*/double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
      fixed (uint* swig_ptrTo_xInput = xInput)
      fixed (ulong* swig_ptrTo_yInput = yInput)
      fixed (double* swig_ptrTo_xOut = xOut)
      fixed (double* swig_ptrTo_yOut = yOut) {
        SciChartCorePINVOKE.ExtremeResamplerUInt32UInt64_Execute(swigCPtr, (IntPtr)swig_ptrTo_xInput, (IntPtr)swig_ptrTo_yInput, (IntPtr)swig_ptrTo_xOut, (IntPtr)swig_ptrTo_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      }
    }

    /// <summary>
    /// ulong Y inputs are converted into double outputs; count, inputSize, inputBaseIndex and
    /// isCategoryData go to native code unchanged.
    /// </summary>
    public static unsafe void CopyValuesByIndices(uint[] xInput, /*SWIGTYPE_p_unsigned_long_long*/ulong[] yInput, /*SWIGTYPE_p_unsigned_long_long*/ulong[] y1Input, /*SWIGTYPE_p_int*/int[] indices, /*SWIGTYPE_p_double*/double[] xOut, /*SWIGTYPE_p_double*/double[] yOut, /*SWIGTYPE_p_double*/double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
      fixed (uint* swig_ptrTo_xInput = xInput)
      fixed (ulong* swig_ptrTo_yInput = yInput)
      fixed (ulong* swig_ptrTo_y1Input = y1Input)
      fixed (int* swig_ptrTo_indices = indices)
      fixed (double* swig_ptrTo_xOut = xOut)
      fixed (double* swig_ptrTo_yOut = yOut)
      fixed (double* swig_ptrTo_y1Out = y1Out) {
        SciChartCorePINVOKE.ExtremeResamplerUInt32UInt64_CopyValuesByIndices((IntPtr)swig_ptrTo_xInput, (IntPtr)swig_ptrTo_yInput, (IntPtr)swig_ptrTo_y1Input, (IntPtr)swig_ptrTo_indices, (IntPtr)swig_ptrTo_xOut, (IntPtr)swig_ptrTo_yOut, (IntPtr)swig_ptrTo_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      }
    }


    /// <summary>
    /// Attempts to load the native core library once, before any other member runs.
    /// </summary>
    static ExtremeResamplerUInt32UInt64() {
        CoreDllLoader.TryLoadCoreLibrary();
    }


	protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, UInt32[] xValues, UInt64[] yValues, ResamplingArgs args)
	{
		// Computed a single time and handed to both passes so they use the same mode.
		var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

		var resamplesCount = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);

		// Outputs are grown to the first-pass count before Execute writes into Items.
		resampledXValues.Capacity = resamplesCount;
		resampledYValues.Capacity = resamplesCount;
		Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);

		// Takes the size from resampledIndices after Execute; with a first-pass count of 200 and
		// 196 indices left, each output holds 196 values.
		var actualSize = resampledIndices.Count;
		resampledXValues.Count = actualSize;
		resampledYValues.Count = actualSize;
	}

	protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues,
		Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size,
		int inputSize, int inputBaseIndex, bool isCategoryData, UInt32[] xValues, UInt64[] yValues, UInt64[] y1Values)
	{
		// Items gets room for every input index before the merge writes into it.
		resampledIndices.Capacity = indices.Count;
		// Returns the number of merged indices written.
		var resultSize = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
		resampledIndices.Count = resultSize;
		// X, Y and Y1 outputs are each given the merged size before the copy fills them.
		resampledXValues.Count = resultSize;
		resampledYValues.Count = resultSize;
		resampledY1Values.Count = resultSize;
		// Reads just the first resultSize entries of resampledIndices.Items.
		CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items,
			resampledYValues.Items, resampledY1Values.Items, resultSize, inputSize, inputBaseIndex, isCategoryData);
	}
}
}
