/*
 * Resamples TimeSpan X values with ulong Y values by passing pinned arrays to a native resampler
 * and reading back reduced double arrays. Each instance owns a native object through a handle that
 * Dispose or the finalizer frees once. ResampleInternal gets the output size from UpdateIndices,
 * grows the output buffers to it, then has Execute fill them. MergeXyyInternal merges two index
 * sets and copies the selected X, Y and Y1 values with the static CopyValuesByIndices. A pending
 * native exception is rethrown after every native call.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Core.Cpp.Interop
{
	internal class ExtremeResamplerTimeSpanUInt64 : ExtremeResamplerBase<System.TimeSpan, ulong> , IDisposable {
	  /// <summary>
	  /// HandleRef stops this wrapper being collected while a native call using the handle is still
	  /// running.
	  /// </summary>
	  private HandleRef swigCPtr;
	  /// <summary>
	  /// Only an owning wrapper deletes its native object; the parameterless constructor always
	  /// owns.
	  /// </summary>
	  protected bool swigCMemOwn;

	  internal ExtremeResamplerTimeSpanUInt64(IntPtr cPtr, bool cMemoryOwn) {
		swigCMemOwn = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
	  }

	  /// <summary>
	  /// Null gives a zero handle, so a missing wrapper reaches native code as a null pointer.
	  /// </summary>
	  internal static HandleRef getCPtr(ExtremeResamplerTimeSpanUInt64 obj) {
		return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	  }

	  ~ExtremeResamplerTimeSpanUInt64() {
		 Dispose();
	  }

	  public virtual void Dispose() {
			lock(this) {
				// Zeroing the handle afterwards makes every later Dispose call, including the
				// finalizer's, a no-op.
				if(swigCPtr.Handle != IntPtr.Zero) {
			  if (swigCMemOwn) {
				swigCMemOwn = false;
				SciChartCorePINVOKE.delete_ExtremeResamplerTimeSpanUInt64(swigCPtr);
			  }
			  swigCPtr = new HandleRef(null, IntPtr.Zero);
				}
				GC.SuppressFinalize(this);
			}
	   }

	  /// <summary>
	  /// The handle is stored and owned by the chained constructor before this check runs.
	  /// </summary>
	  public ExtremeResamplerTimeSpanUInt64() : this(SciChartCorePINVOKE.new_ExtremeResamplerTimeSpanUInt64(), true) {
		if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
	  }

	  public unsafe int UpdateIndices(IntVector indices, System.TimeSpan[] xInput, ulong[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
		// Pinning prevents the collector moving the arrays during the native call; null or empty
		// arrays pin as null pointers.
		fixed (System.TimeSpan* __deref_xInput = xInput)
		{
			fixed (ulong* __deref_yInput = yInput)
			{
				int ret = SciChartCorePINVOKE.ExtremeResamplerTimeSpanUInt64_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr) __deref_xInput, (IntPtr) __deref_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
			if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}
		}
	  }

	  /// <summary>
	  /// Output goes straight into xOut and yOut, which must already be big enough.
	  /// </summary>
	  public unsafe void Execute(System.TimeSpan[] xInput, ulong[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
		fixed (System.TimeSpan* __deref_xInput = xInput)
		{
			fixed (ulong* __deref_yInput = yInput)
			{
				fixed (double* __deref_xOut = xOut)
				{
					fixed (double* __deref_yOut = yOut)
					{
						SciChartCorePINVOKE.ExtremeResamplerTimeSpanUInt64_Execute(swigCPtr, (IntPtr) __deref_xInput, (IntPtr) __deref_yInput, (IntPtr) __deref_xOut, (IntPtr) __deref_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
			if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
		}
				}
			}
		}
	  }

	  /// <summary>
	  /// Static: reads count indices and the passed arrays without any native resampler instance.
	  /// </summary>
	  public unsafe static void CopyValuesByIndices(System.TimeSpan[] xInput, ulong[] yInput, ulong[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
		fixed (System.TimeSpan* __deref_xInput = xInput)
		{
			fixed (ulong* __deref_yInput = yInput)
			{
				fixed (ulong* __deref_y1Input = y1Input)
				{
					fixed (int* __deref_indices = indices)
					{
						fixed (double* __deref_xOut = xOut)
						{
							fixed (double* __deref_yOut = yOut)
							{
								fixed (double* __deref_y1Out = y1Out)
								{
									SciChartCorePINVOKE.ExtremeResamplerTimeSpanUInt64_CopyValuesByIndices((IntPtr) __deref_xInput, (IntPtr) __deref_yInput, (IntPtr) __deref_y1Input, (IntPtr) __deref_indices, (IntPtr) __deref_xOut, (IntPtr) __deref_yOut, (IntPtr) __deref_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
			if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
		}
							}
						}
					}
				}
			}
		}
	  }
	  /// <summary>
	  /// Runs before the type is first used, so loading is attempted before any native entry point.
	  /// </summary>
	  static ExtremeResamplerTimeSpanUInt64()
	  {
		  CoreDllLoader.TryLoadCoreLibrary();
	  }

	protected override void ResampleInternal(Data.Model.Values<double> resampledXValues, Data.Model.Values<double> resampledYValues, IntVector resampledIndices, System.TimeSpan[] xValues, ulong[] yValues, ResamplingArgs args)
	{
		var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
		// Size comes first so the buffers can be grown before Execute writes into Items.
		var size = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
		resampledXValues.Capacity = size;
		resampledYValues.Capacity = size;
		Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
		// Count follows the index vector after Execute rather than size, as the two need not
		// match.
		var count = resampledIndices.Count;
		resampledXValues.Count = count;
		resampledYValues.Count = count;
	}
	protected override void MergeXyyInternal(Data.Model.Values<double> resampledXValues, Data.Model.Values<double> resampledYValues, Data.Model.Values<double> resampledY1Values, Data.Model.Values<int> resampledIndices, IntVector indices,
		int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData,
		System.TimeSpan[] xValues, ulong[] yValues, ulong[] y1Values)
	{
		resampledIndices.Capacity = indices.Count;
		// For example, 6 indices merging to 4 set each output Count to 4 and pass 4 as count.
		var size = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
		resampledIndices.Count = size;
		resampledXValues.Count = size;
		resampledYValues.Count = size;
		resampledY1Values.Count = size;
		CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, size, inputSize, inputBaseIndex, isCategoryData);
	}
	}
}
