/*
 * Wraps a native resampler that reduces TimeSpan X and Int16 Y series to double output buffers,
 * passing pinned managed arrays as raw pointers through SciChartCorePINVOKE. The static
 * constructor tries to load the core library before any member is used. ResampleInternal calls
 * UpdateIndices to get a size, sizes the outputs from it, then calls Execute to fill them.
 * MergeXyyInternal merges index sets and copies X, Y and Y1 values by the merged indices. After
 * each native call, a pending native exception is retrieved and rethrown in managed code.
 */
using SciChart.Core.Cpp;
using SciChart.Core.Cpp.Interop;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;
using System;
using System.Runtime.InteropServices;

namespace SciChart.Core.Cpp.Interop
{
	internal class ExtremeResamplerTimeSpanInt16 : ExtremeResamplerBase<TimeSpan, Int16>, IDisposable
	{
		/// <summary>
		/// Handle to the native object; it is reset to zero once disposed, and the HandleRef keeps
		/// this wrapper reachable for the length of each native call.
		/// </summary>
		private HandleRef swigCPtr;

		/// <summary>
		/// Cleared before the native delete runs, so a later Dispose or finalizer call never
		/// deletes the same object twice.
		/// </summary>
		protected bool swigCMemOwn;

		internal ExtremeResamplerTimeSpanInt16(IntPtr cPtr, bool cMemoryOwn)
		{
			this.swigCMemOwn = cMemoryOwn;
			this.swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// A null wrapper maps to a zero handle, so callers can pass null without a separate check.
		/// </summary>
		internal static HandleRef getCPtr(ExtremeResamplerTimeSpanInt16 obj)
		{
			HandleRef result;
			if (obj != null)
			{
				result = obj.swigCPtr;
			}
			else
			{
				result = new HandleRef(null, IntPtr.Zero);
			}
			return result;
		}

		/// <summary>
		/// Releases the native object if Dispose was never called explicitly.
		/// </summary>
		~ExtremeResamplerTimeSpanInt16()
		{
			this.Dispose();
		}

		public virtual void Dispose()
		{
			// Locking keeps an explicit Dispose and the finalizer from both reaching the delete;
			// the zero-handle check makes repeated calls do nothing.
			lock (this)
			{
				if (this.swigCPtr.Handle != IntPtr.Zero)
				{
					if (this.swigCMemOwn)
					{
						this.swigCMemOwn = false;
						SciChartCorePINVOKE.delete_ExtremeResamplerTimeSpanInt16(this.swigCPtr);
					}
					this.swigCPtr = new HandleRef(null, IntPtr.Zero);
				}
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// The new native object is owned by this wrapper, so Dispose will delete it.
		/// </summary>
		public ExtremeResamplerTimeSpanInt16()
			: this(SciChartCorePINVOKE.new_ExtremeResamplerTimeSpanInt16(), true)
		{
			if (SciChartCorePINVOKE.SWIGPendingException.Pending)
			{
				throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
			}
		}

		public int UpdateIndices(IntVector indices, TimeSpan[] xInput, short[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args)
		{
			unsafe
			{
				// Pinning stops the garbage collector from moving the arrays while native code
				// reads them; the pointers are valid only inside these fixed blocks.
				fixed (TimeSpan* ptr = xInput)
				{
					TimeSpan* intPtrX = ptr;
					fixed (short* ptr2 = yInput)
					{
						short* intPtrY = ptr2;
						// ResampleInternal uses this return value as the capacity of both output
						// buffers.
						int result = SciChartCorePINVOKE.ExtremeResamplerTimeSpanInt16_UpdateIndices(this.swigCPtr, IntVector.getCPtr(indices), (IntPtr)intPtrX, (IntPtr)intPtrY, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
						if (SciChartCorePINVOKE.SWIGPendingException.Pending)
						{
							throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
						}
						return result;
					}
				}
			}
		}

		public void Execute(TimeSpan[] xInput, short[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args)
		{
			unsafe
			{
				fixed (TimeSpan* ptr = xInput)
				{
					TimeSpan* intPtrX = ptr;
					fixed (short* ptr2 = yInput)
					{
						short* intPtrY = ptr2;
						// Native code writes straight into these arrays, so they must already hold
						// enough elements; ResampleInternal sizes them before this call.
						fixed (double* ptr3 = xOut)
						{
							double* intPtrXOut = ptr3;
							fixed (double* ptr4 = yOut)
							{
								double* intPtrYOut = ptr4;
								SciChartCorePINVOKE.ExtremeResamplerTimeSpanInt16_Execute(this.swigCPtr, (IntPtr)intPtrX, (IntPtr)intPtrY, (IntPtr)intPtrXOut, (IntPtr)intPtrYOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
								if (SciChartCorePINVOKE.SWIGPendingException.Pending)
								{
									throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
								}
							}
						}
					}
				}
			}
		}

		public static void CopyValuesByIndices(TimeSpan[] xInput, short[] yInput, short[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData)
		{
			unsafe
			{
				fixed (TimeSpan* ptr = xInput)
				{
					TimeSpan* intPtrX = ptr;
					fixed (short* ptr2 = yInput)
					{
						short* intPtrY = ptr2;
						fixed (short* ptr3 = y1Input)
						{
							short* intPtrY2 = ptr3;
							fixed (int* ptr4 = indices)
							{
								int* intPtrIndices = ptr4;
								fixed (double* ptr5 = xOut)
								{
									double* intPtrXOut = ptr5;
									fixed (double* ptr6 = yOut)
									{
										double* intPtrYOut = ptr6;
										fixed (double* ptr7 = y1Out)
										{
											double* intPtrY1Out = ptr7;
											// The scalar arguments pass through unchanged; count
											// limits how many indexed values are copied.
											SciChartCorePINVOKE.ExtremeResamplerTimeSpanInt16_CopyValuesByIndices((IntPtr)intPtrX, (IntPtr)intPtrY, (IntPtr)intPtrY2, (IntPtr)intPtrIndices, (IntPtr)intPtrXOut, (IntPtr)intPtrYOut, (IntPtr)intPtrY1Out, count, inputSize, inputBaseIndex, isCategoryData);
											if (SciChartCorePINVOKE.SWIGPendingException.Pending)
											{
												throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		static ExtremeResamplerTimeSpanInt16()
		{
			CoreDllLoader.TryLoadCoreLibrary();
		}

		protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, TimeSpan[] xValues, short[] yValues, ResamplingArgs args)
		{
			// Resolved once so that UpdateIndices and Execute both work in the same mode.
			ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
			int num = this.UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
			// Capacity is set before Items is read, so Execute gets buffers sized from
			// UpdateIndices.
			resampledXValues.Capacity = num;
			resampledYValues.Capacity = num;
			this.Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
			// The final length comes from the index vector Execute filled, not from the size
			// returned by UpdateIndices.
			int count = resampledIndices.Count;
			resampledXValues.Count = count;
			resampledYValues.Count = count;
		}

		protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, TimeSpan[] xValues, short[] yValues, short[] y1Values)
		{
			// Sized to the incoming index count before MergeIndices writes merged indices into
			// Items.
			resampledIndices.Capacity = indices.Count;
			int num = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
			// If MergeIndices returns 5, all four buffers get Count 5 and the copy below fills
			// five entries in each.
			resampledIndices.Count = num;
			resampledXValues.Count = num;
			resampledYValues.Count = num;
			resampledY1Values.Count = num;
			ExtremeResamplerTimeSpanInt16.CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, num, inputSize, inputBaseIndex, isCategoryData);
		}
	}
}
