/*
 * Wraps a native extreme-value resampler for ushort X and ulong Y data, holding its handle in
 * swigCPtr and releasing it on Dispose or finalization. ResampleInternal settles the mode, calls
 * UpdateIndices for a result size, sizes the output buffers to it, and then calls Execute, which
 * fills the X/Y outputs and the index vector natively. MergeXyyInternal merges two index sets
 * through ExtremeResamplingHelpersWrapper and then copies the chosen X, Y and Y1 values with
 * CopyValuesByIndices. Each native call pins its managed arrays first and afterwards rethrows any
 * exception the native side left pending.
 */
using System.Runtime.InteropServices;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Core.Cpp.Interop {

	/// <summary>
	/// Outputs are Values&lt;double&gt;, so the native side converts ushort X and ulong Y into
	/// doubles; ulong values above 2^53 cannot all be held exactly as double.
	/// </summary>
	class ExtremeResamplerUInt16UInt64 : ExtremeResamplerBase<ushort,ulong>, global::System.IDisposable {
			/// <summary>
			/// Adopts an existing native pointer; cMemoryOwn decides whether Dispose deletes it, so
			/// pass false for a pointer owned elsewhere.
			/// </summary>
			internal ExtremeResamplerUInt16UInt64(global::System.IntPtr cPtr, bool cMemoryOwn) {
				swigCMemOwn = cMemoryOwn;
				swigCPtr = new HandleRef(this, cPtr);
			}

			/// <summary>
			/// A null wrapper becomes a zero handle, so native calls receive no managed exception
			/// for it.
			/// </summary>
			internal static HandleRef getCPtr(ExtremeResamplerUInt16UInt64 obj) {
				return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
			}

			/// <summary>
			/// Calls Dispose so an owned native object is freed even when nobody disposes
			/// explicitly.
			/// </summary>
			~ExtremeResamplerUInt16UInt64() {
				Dispose();
			}

			/// <summary>
			/// A second call finds the handle zero and only suppresses finalization. The lock keeps
			/// an explicit Dispose and the finalizer from both deleting the native object.
			/// </summary>
			public virtual void Dispose() {
				lock(this) {
					if(swigCPtr.Handle != global::System.IntPtr.Zero) {
						// Ownership is cleared before deleting, so the native delete runs at most
						// once through this wrapper.
						if (swigCMemOwn) {
							swigCMemOwn = false;
							SciChartCorePINVOKE.delete_ExtremeResamplerUInt16UInt64(swigCPtr);
						}
						swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
					}
					global::System.GC.SuppressFinalize(this);
				}
			}

			/// <summary>
			/// Creates a native resampler owned by this wrapper; an error from the native
			/// constructor is thrown here.
			/// </summary>
			public  ExtremeResamplerUInt16UInt64() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt16UInt64(), true) {
				if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
			}

			/// <summary>
			/// Index pass: native code reads the pinned X and ulong Y arrays and fills indices; the
			/// result is the capacity ResampleInternal reserves in each output.
			/// </summary>
			public int UpdateIndices(IntVector indices, ushort[] xInput, ulong[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
				unsafe {
					// Pinning holds the arrays in place for the native call; null or empty arrays
					// give null pointers.
					fixed (ushort* p_xInput = xInput) {
						fixed (ulong* p_yInput = yInput) {
							int ret = SciChartCorePINVOKE.ExtremeResamplerUInt16UInt64_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (global::System.IntPtr)p_xInput, (global::System.IntPtr)p_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
							if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
							return ret;
						}
					}
				}
			}

			/// <summary>
			/// Writes resampled points into xOut and yOut and updates indicesOut; ResampleInternal
			/// sizes these from UpdateIndices first.
			/// </summary>
			public void Execute(ushort[] xInput, ulong[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
				unsafe {
					fixed (ushort* p_xInput = xInput) {
						fixed (ulong* p_yInput = yInput) {
							fixed (double* p_xOut = xOut) {
								fixed (double* p_yOut = yOut) {
									SciChartCorePINVOKE.ExtremeResamplerUInt16UInt64_Execute(swigCPtr, (global::System.IntPtr)p_xInput, (global::System.IntPtr)p_yInput, (global::System.IntPtr)p_xOut, (global::System.IntPtr)p_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
									if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Static, needing no native instance. Copies count entries chosen by indices from the
			/// X, ulong Y and ulong Y1 inputs into double outputs; inputSize, inputBaseIndex and
			/// isCategoryData go through unchanged.
			/// </summary>
			public static void CopyValuesByIndices(ushort[] xInput, ulong[] yInput, ulong[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
				unsafe {
					fixed (ushort* p_xInput = xInput) {
						fixed (ulong* p_yInput = yInput) {
							fixed (ulong* p_y1Input = y1Input) {
								fixed (int* p_indices = indices) {
									fixed (double* p_xOut = xOut) {
										fixed (double* p_yOut = yOut) {
											fixed (double* p_y1Out = y1Out) {
												SciChartCorePINVOKE.ExtremeResamplerUInt16UInt64_CopyValuesByIndices((global::System.IntPtr)p_xInput, (global::System.IntPtr)p_yInput, (global::System.IntPtr)p_y1Input, (global::System.IntPtr)p_indices, (global::System.IntPtr)p_xOut, (global::System.IntPtr)p_yOut, (global::System.IntPtr)p_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
												if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
											}
										}
									}
								}
							}
						}
					}
				}
			}
			
			/// <summary>
			/// Loads the core native library before the type is first used, so P/Invoke calls find
			/// it.
			/// </summary>
			static ExtremeResamplerUInt16UInt64()
			{
				CoreDllLoader.TryLoadCoreLibrary();
			}

			protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, ushort[] xValues,
																			 ulong[] yValues, ResamplingArgs args)
			{
				// The applied mode can differ from the requested one; both native passes get the
				// same value so they agree.
				var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

				int resSize = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

				// Set from resSize before Items reaches Execute, which writes into these arrays;
				// resSize 300 reserves 300 slots in each.
				resampledXValues.Capacity = resSize;
				resampledYValues.Capacity = resSize;
				Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);

				// The count is taken from the indices Execute left, not from resSize: 297 indices
				// mean both outputs report 297.
				int resultCount = resampledIndices.Count;
				resampledXValues.Count = resultCount;
				resampledYValues.Count = resultCount;
			}
			
			protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, 
				Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData,
			                                    ushort[] xValues, ulong[] yValues, ulong[] y1Values)
			{
				// Reserves a slot for each incoming index, as MergeIndices writes into Items
				// directly.
				resampledIndices.Capacity = indices.Count;
				int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
				
				// Every output gets the merged count before the copy, keeping X, Y, Y1 and indices
				// aligned.
				resampledIndices.Count = count;
				resampledXValues.Count = count;
				resampledYValues.Count = count;
				resampledY1Values.Count = count;
			
				CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
			}
				

    /// <summary>
    /// Native object handle; reset to zero by Dispose.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True while this wrapper is responsible for deleting the native object.
    /// </summary>
    protected bool swigCMemOwn;
  }
}
