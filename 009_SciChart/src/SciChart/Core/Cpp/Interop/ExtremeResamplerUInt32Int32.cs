/*
 * Exposes a native extreme-value resampler for uint X and int Y data through
 * ExtremeResamplerBase<uint, int>. A handle to the native object is created by the public
 * constructor and released by Dispose or the finalizer. Resampling is a two-step native call
 * sequence: UpdateIndices computes indices and a count, the managed outputs are sized from it, and
 * Execute fills X and Y values. MergeXyyInternal combines two index sets and copies the matching
 * X, Y and Y1 values through the static CopyValuesByIndices.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Data.Model;


namespace SciChart.Core.Cpp.Interop {
  internal class ExtremeResamplerUInt32Int32 : ExtremeResamplerBase<uint, int>
,  global::System.IDisposable {
    /// <summary>
    /// Native pointer wrapped with this object, so the wrapper stays alive for the length of each
    /// native call; zeroed by Dispose.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// Controls whether Dispose deletes the native object or just forgets the pointer.
    /// </summary>
    protected bool swigCMemOwn;

    internal ExtremeResamplerUInt32Int32(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// Returns a zero handle for a null wrapper instead of throwing.
    /// </summary>
    internal static HandleRef getCPtr(ExtremeResamplerUInt32Int32 obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~ExtremeResamplerUInt32Int32() {
      Dispose();
    }

    /// <summary>
    /// Locked against a concurrent finalizer run; the flag is cleared before the delete and the
    /// handle zeroed after, so repeated calls delete at most once.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            SciChartCorePINVOKE.delete_ExtremeResamplerUInt32Int32(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Creates and takes ownership of a native resampler, rethrowing any exception the native
    /// constructor recorded.
    /// </summary>
    public ExtremeResamplerUInt32Int32() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt32Int32(), true) {
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Pins xInput and yInput for the call only; a null or empty array is passed as a zero pointer.
    /// The result sizes the outputs in ResampleInternal.
    /// </summary>
    public unsafe int UpdateIndices(IntVector indices, uint[] xInput, /*SWIGTYPE_p_int*/int[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
      fixed (uint* swig_ptrTo_xInput = xInput)
      fixed (int* swig_ptrTo_yInput = yInput) {
        int ret = (int)SciChartCorePINVOKE.ExtremeResamplerUInt32Int32_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)swig_ptrTo_xInput, (IntPtr)swig_ptrTo_yInput, (int)actualResamplingMode,ResamplingArgs.getCPtr(args));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
    }

    /// <summary>
    /// Native code receives xOut and yOut as bare pointers with no lengths, so the caller must size
    /// them first.
    /// </summary>
    public unsafe void Execute(uint[] xInput, /*SWIGTYPE_p_int*/int[] yInput, /*SWIGTYPE_p_double*/double[] xOut, /*SWIGTYPE_p_double*/double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
      fixed (uint* swig_ptrTo_xInput = xInput)
      fixed (int* swig_ptrTo_yInput = yInput)
      fixed (double* swig_ptrTo_xOut = xOut)
      fixed (double* swig_ptrTo_yOut = yOut) {
        SciChartCorePINVOKE.ExtremeResamplerUInt32Int32_Execute(swigCPtr, (IntPtr)swig_ptrTo_xInput, (IntPtr)swig_ptrTo_yInput, (IntPtr)swig_ptrTo_xOut, (IntPtr)swig_ptrTo_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      }
    }

    /// <summary>
    /// Static helper with no native instance; the int Y inputs are read and written out as doubles,
    /// and the trailing scalar arguments pass through untouched.
    /// </summary>
    public static unsafe void CopyValuesByIndices(uint[] xInput, /*SWIGTYPE_p_int*/int[] yInput, /*SWIGTYPE_p_int*/int[] y1Input, /*SWIGTYPE_p_int*/int[] indices, /*SWIGTYPE_p_double*/double[] xOut, /*SWIGTYPE_p_double*/double[] yOut, /*SWIGTYPE_p_double*/double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
      fixed (uint* swig_ptrTo_xInput = xInput)
      fixed (int* swig_ptrTo_yInput = yInput)
      fixed (int* swig_ptrTo_y1Input = y1Input)
      fixed (int* swig_ptrTo_indices = indices)
      fixed (double* swig_ptrTo_xOut = xOut)
      fixed (double* swig_ptrTo_yOut = yOut)
      fixed (double* swig_ptrTo_y1Out = y1Out) {
        SciChartCorePINVOKE.ExtremeResamplerUInt32Int32_CopyValuesByIndices((IntPtr)swig_ptrTo_xInput, (IntPtr)swig_ptrTo_yInput, (IntPtr)swig_ptrTo_y1Input, (IntPtr)swig_ptrTo_indices, (IntPtr)swig_ptrTo_xOut, (IntPtr)swig_ptrTo_yOut, (IntPtr)swig_ptrTo_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      }
    }


    /// <summary>
    /// Attempts to load the native core library once, before any member of this type runs.
    /// </summary>
    static ExtremeResamplerUInt32Int32() {
        CoreDllLoader.TryLoadCoreLibrary();
    }


	protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, UInt32[] xValues, Int32[] yValues, ResamplingArgs args)
	{
		// Computed once and reused so UpdateIndices and Execute agree on the mode.
		var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

		var resamplesCount = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);

		// Grows the output buffers to the first-pass count before Execute writes through Items.
		resampledXValues.Capacity = resamplesCount;
		resampledYValues.Capacity = resamplesCount;
		Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);

		// Final size is read back from resampledIndices after Execute; e.g. a first-pass count of
		// 500 with 497 indices left gives outputs of 497.
		var actualSize = resampledIndices.Count;
		resampledXValues.Count = actualSize;
		resampledYValues.Count = actualSize;
	}

	protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues,
		Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size,
		int inputSize, int inputBaseIndex, bool isCategoryData, UInt32[] xValues, Int32[] yValues, Int32[] y1Values)
	{
		// Gives Items room for up to indices.Count merged entries before MergeIndices writes them.
		resampledIndices.Capacity = indices.Count;
		// Writes merged indices into resampledIndices.Items and returns their number.
		var resultSize = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
		resampledIndices.Count = resultSize;
		// Each value output is set to the merged size so it holds one value per merged index.
		resampledXValues.Count = resultSize;
		resampledYValues.Count = resultSize;
		resampledY1Values.Count = resultSize;
		// Reads only the first resultSize entries of resampledIndices.Items.
		CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items,
			resampledYValues.Items, resampledY1Values.Items, resultSize, inputSize, inputBaseIndex, isCategoryData);
	}
}
}
