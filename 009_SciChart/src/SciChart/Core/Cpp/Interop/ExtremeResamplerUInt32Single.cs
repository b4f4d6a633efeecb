/*
 * Puts a native extreme-value resampler for uint X and float Y data behind
 * ExtremeResamplerBase<uint, float>. Construction allocates an owned native object; Dispose or the
 * finalizer frees it. ResampleInternal runs UpdateIndices to get indices and a count, sizes the X
 * and Y outputs from that count, and runs Execute to write the values. MergeXyyInternal merges two
 * index lists, then fills X, Y and Y1 outputs from the merged indices through the static
 * CopyValuesByIndices.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Data.Model;


namespace SciChart.Core.Cpp.Interop {
  internal class ExtremeResamplerUInt32Single : ExtremeResamplerBase<uint, float>
,  global::System.IDisposable {
    /// <summary>
    /// Pointer to the native object, held with this wrapper so the wrapper stays reachable during
    /// each call; zeroed on dispose.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// Decides whether disposal deletes the native object or merely forgets it.
    /// </summary>
    protected bool swigCMemOwn;

    internal ExtremeResamplerUInt32Single(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// A null argument yields a zero handle rather than an exception.
    /// </summary>
    internal static HandleRef getCPtr(ExtremeResamplerUInt32Single obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~ExtremeResamplerUInt32Single() {
      Dispose();
    }

    /// <summary>
    /// Serialised with the finalizer by the lock; ownership is dropped before the delete and the
    /// handle zeroed afterwards, so later calls never delete again.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            SciChartCorePINVOKE.delete_ExtremeResamplerUInt32Single(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Allocates an owned native resampler; a native error during construction is rethrown here.
    /// </summary>
    public ExtremeResamplerUInt32Single() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt32Single(), true) {
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Pins xInput and yInput for this call only, passing a zero pointer for a null or empty array.
    /// The count returned drives output sizing in ResampleInternal.
    /// </summary>
    public unsafe int UpdateIndices(IntVector indices, uint[] xInput, /*SWIGTYPE_p_float*/float[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
      fixed (uint* swig_ptrTo_xInput = xInput)
      fixed (float* swig_ptrTo_yInput = yInput) {
        int ret = (int)SciChartCorePINVOKE.ExtremeResamplerUInt32Single_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)swig_ptrTo_xInput, (IntPtr)swig_ptrTo_yInput, (int)actualResamplingMode,ResamplingArgs.getCPtr(args));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
    }

    /// <summary>
    /// Native code gets xOut and yOut as raw pointers with no bounds, so they must be sized first.
    /// </summary>
    public unsafe void Execute(uint[] xInput, /*SWIGTYPE_p_float*/float[] yInput, /*SWIGTYPE_p_double*/double[] xOut, /*SWIGTYPE_p_double*/double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
      fixed (uint* swig_ptrTo_xInput = xInput)
      fixed (float* swig_ptrTo_yInput = yInput)
      fixed (double* swig_ptrTo_xOut = xOut)
      fixed (double* swig_ptrTo_yOut = yOut) {
        SciChartCorePINVOKE.ExtremeResamplerUInt32Single_Execute(swigCPtr, (IntPtr)swig_ptrTo_xInput, (IntPtr)swig_ptrTo_yInput, (IntPtr)swig_ptrTo_xOut, (IntPtr)swig_ptrTo_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      }
    }

    /// <summary>
    /// Static, so no native object is needed; float Y inputs end up in double outputs, and the four
    /// trailing arguments are forwarded as given.
    /// </summary>
    public static unsafe void CopyValuesByIndices(uint[] xInput, /*SWIGTYPE_p_float*/float[] yInput, /*SWIGTYPE_p_float*/float[] y1Input, /*SWIGTYPE_p_int*/int[] indices, /*SWIGTYPE_p_double*/double[] xOut, /*SWIGTYPE_p_double*/double[] yOut, /*SWIGTYPE_p_double*/double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
      fixed (uint* swig_ptrTo_xInput = xInput)
      fixed (float* swig_ptrTo_yInput = yInput)
      fixed (float* swig_ptrTo_y1Input = y1Input)
      fixed (int* swig_ptrTo_indices = indices)
      fixed (double* swig_ptrTo_xOut = xOut)
      fixed (double* swig_ptrTo_yOut = yOut)
      fixed (double* swig_ptrTo_y1Out = y1Out) {
        SciChartCorePINVOKE.ExtremeResamplerUInt32Single_CopyValuesByIndices((IntPtr)swig_ptrTo_xInput, (IntPtr)swig_ptrTo_yInput, (IntPtr)swig_ptrTo_y1Input, (IntPtr)swig_ptrTo_indices, (IntPtr)swig_ptrTo_xOut, (IntPtr)swig_ptrTo_yOut, (IntPtr)swig_ptrTo_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      }
    }


    /// <summary>
    /// Makes one attempt to load the native core library before the type is first used.
    /// </summary>
    static ExtremeResamplerUInt32Single() {
        CoreDllLoader.TryLoadCoreLibrary();
    }


	protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, UInt32[] xValues, float[] yValues, ResamplingArgs args)
	{
		// Resolved once so both native passes share one mode.
		var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

		var resamplesCount = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);

		// Capacity follows the first-pass count since Execute writes straight into Items.
		resampledXValues.Capacity = resamplesCount;
		resampledYValues.Capacity = resamplesCount;
		Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);

		// Final counts follow resampledIndices after Execute; a first-pass count of 10 with 9
		// indices remaining gives 9 values in each output.
		var actualSize = resampledIndices.Count;
		resampledXValues.Count = actualSize;
		resampledYValues.Count = actualSize;
	}

	protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues,
		Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size,
		int inputSize, int inputBaseIndex, bool isCategoryData, UInt32[] xValues, float[] yValues, float[] y1Values)
	{
		// Reserves space for all input indices ahead of MergeIndices.
		resampledIndices.Capacity = indices.Count;
		// Stores merged indices in resampledIndices.Items and returns their count.
		var resultSize = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
		resampledIndices.Count = resultSize;
		// Each value output is set to the merged size, one slot per merged index.
		resampledXValues.Count = resultSize;
		resampledYValues.Count = resultSize;
		resampledY1Values.Count = resultSize;
		// Only the first resultSize merged indices are used.
		CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items,
			resampledYValues.Items, resampledY1Values.Items, resultSize, inputSize, inputBaseIndex, isCategoryData);
	}
}
}
