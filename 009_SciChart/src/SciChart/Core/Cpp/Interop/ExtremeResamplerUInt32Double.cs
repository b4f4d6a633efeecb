/*
 * Wraps a native extreme-value resampler for uint X values and double Y values behind the managed
 * ExtremeResamplerBase<uint, double> contract. The wrapper holds a handle to a native object,
 * created by the public constructor and released by Dispose or the finalizer. ResampleInternal
 * runs two native passes in order: UpdateIndices picks indices and reports a count, the outputs
 * are sized from that count, and Execute writes X and Y values. MergeXyyInternal merges two index
 * sets, then copies X, Y and Y1 values for the merged indices through the static
 * CopyValuesByIndices.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Data.Model;


namespace SciChart.Core.Cpp.Interop {
  internal class ExtremeResamplerUInt32Double : ExtremeResamplerBase<uint, double>
,  global::System.IDisposable {
    /// <summary>
    /// Native object pointer paired with this wrapper; HandleRef keeps the wrapper reachable until
    /// each P/Invoke call that receives it returns. Dispose resets it to a zero handle.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// When false, Dispose drops the pointer without deleting the native object.
    /// </summary>
    protected bool swigCMemOwn;

    internal ExtremeResamplerUInt32Double(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// A null wrapper maps to a zero handle, so callers need no null check before passing it to
    /// native code.
    /// </summary>
    internal static HandleRef getCPtr(ExtremeResamplerUInt32Double obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~ExtremeResamplerUInt32Double() {
      Dispose();
    }

    /// <summary>
    /// The lock serialises explicit calls with the finalizer. Clearing the ownership flag before
    /// the delete and zeroing the handle afterwards mean a second call never deletes the native
    /// object again.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            SciChartCorePINVOKE.delete_ExtremeResamplerUInt32Double(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// The new native object is owned by this wrapper; an exception recorded natively during
    /// construction is rethrown here.
    /// </summary>
    public ExtremeResamplerUInt32Double() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt32Double(), true) {
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Both inputs are pinned only for the call, so native code sees stable addresses; a null or
    /// empty array arrives as a zero pointer. The returned count is what ResampleInternal uses to
    /// size its outputs.
    /// </summary>
    public unsafe int UpdateIndices(IntVector indices, uint[] xInput, /*SWIGTYPE_p_double*/double[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
      fixed (uint* swig_ptrTo_xInput = xInput)
      fixed (double* swig_ptrTo_yInput = yInput) {
        int ret = (int)SciChartCorePINVOKE.ExtremeResamplerUInt32Double_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)swig_ptrTo_xInput, (IntPtr)swig_ptrTo_yInput, (int)actualResamplingMode,ResamplingArgs.getCPtr(args));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
    }

    /// <summary>
    /// Only raw pointers reach native code, not lengths, so xOut and yOut must already be large
    /// enough for what it writes.
    /// </summary>
    public unsafe void Execute(uint[] xInput, /*SWIGTYPE_p_double*/double[] yInput, /*SWIGTYPE_p_double*/double[] xOut, /*SWIGTYPE_p_double*/double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
      fixed (uint* swig_ptrTo_xInput = xInput)
      fixed (double* swig_ptrTo_yInput = yInput)
      fixed (double* swig_ptrTo_xOut = xOut)
      fixed (double* swig_ptrTo_yOut = yOut) {
        SciChartCorePINVOKE.ExtremeResamplerUInt32Double_Execute(swigCPtr, (IntPtr)swig_ptrTo_xInput, (IntPtr)swig_ptrTo_yInput, (IntPtr)swig_ptrTo_xOut, (IntPtr)swig_ptrTo_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      }
    }

    /// <summary>
    /// Static, so no native instance is needed. count, inputSize, inputBaseIndex and isCategoryData
    /// pass through unchanged; outputs are always double arrays.
    /// </summary>
    public static unsafe void CopyValuesByIndices(uint[] xInput, /*SWIGTYPE_p_double*/double[] yInput, /*SWIGTYPE_p_double*/double[] y1Input, /*SWIGTYPE_p_int*/int[] indices, /*SWIGTYPE_p_double*/double[] xOut, /*SWIGTYPE_p_double*/double[] yOut, /*SWIGTYPE_p_double*/double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
      fixed (uint* swig_ptrTo_xInput = xInput)
      fixed (double* swig_ptrTo_yInput = yInput)
      fixed (double* swig_ptrTo_y1Input = y1Input)
      fixed (int* swig_ptrTo_indices = indices)
      fixed (double* swig_ptrTo_xOut = xOut)
      fixed (double* swig_ptrTo_yOut = yOut)
      fixed (double* swig_ptrTo_y1Out = y1Out) {
        SciChartCorePINVOKE.ExtremeResamplerUInt32Double_CopyValuesByIndices((IntPtr)swig_ptrTo_xInput, (IntPtr)swig_ptrTo_yInput, (IntPtr)swig_ptrTo_y1Input, (IntPtr)swig_ptrTo_indices, (IntPtr)swig_ptrTo_xOut, (IntPtr)swig_ptrTo_yOut, (IntPtr)swig_ptrTo_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      }
    }


    /// <summary>
    /// Runs once before first use of this type and tries to load the native core library every call
    /// here depends on.
    /// </summary>
    static ExtremeResamplerUInt32Double() {
        CoreDllLoader.TryLoadCoreLibrary();
    }


	protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, UInt32[] xValues, double[] yValues, ResamplingArgs args)
	{
		// Derived once so both native passes use the same mode.
		var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

		var resamplesCount = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);

		// Output buffers are sized from the first pass before Execute writes into Items by
		// pointer.
		resampledXValues.Capacity = resamplesCount;
		resampledYValues.Capacity = resamplesCount;
		Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);

		// Counts come from resampledIndices after Execute, not from resamplesCount: if
		// UpdateIndices returned 1000 and resampledIndices ends with 998 entries, both outputs
		// report 998.
		var actualSize = resampledIndices.Count;
		resampledXValues.Count = actualSize;
		resampledYValues.Count = actualSize;
	}

	protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues,
		Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size,
		int inputSize, int inputBaseIndex, bool isCategoryData, UInt32[] xValues, double[] yValues, double[] y1Values)
	{
		// Sized to the input index count before MergeIndices writes into Items.
		resampledIndices.Capacity = indices.Count;
		// Returns how many merged indices it wrote into resampledIndices.Items.
		var resultSize = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
		resampledIndices.Count = resultSize;
		// All three outputs take the merged size before CopyValuesByIndices fills them, one value
		// per merged index.
		resampledXValues.Count = resultSize;
		resampledYValues.Count = resultSize;
		resampledY1Values.Count = resultSize;
		// count is resultSize, so only the merged prefix of resampledIndices.Items is read.
		CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items,
			resampledYValues.Items, resampledY1Values.Items, resultSize, inputSize, inputBaseIndex, isCategoryData);
	}
}
}
