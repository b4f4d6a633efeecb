/*
 * Wraps a native extreme-value resampler for ushort X and float Y data, keeping its handle in
 * swigCPtr and releasing it on Dispose or finalization. ResampleInternal chooses the mode to use,
 * calls UpdateIndices for a result size, sizes the output buffers to it, and then calls Execute,
 * which fills the X/Y outputs and the index vector natively. MergeXyyInternal merges two index
 * sets through ExtremeResamplingHelpersWrapper and then copies the chosen X, Y and Y1 values with
 * CopyValuesByIndices. Each native call pins its managed arrays first and afterwards rethrows any
 * exception the native side left pending.
 */
using System.Runtime.InteropServices;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Core.Cpp.Interop {

	/// <summary>
	/// Outputs are Values&lt;double&gt; even though X is ushort and Y is float, so the native side
	/// widens both to double.
	/// </summary>
	class ExtremeResamplerUInt16Single : ExtremeResamplerBase<ushort,float>, global::System.IDisposable {
			/// <summary>
			/// Wraps an existing native pointer; cMemoryOwn controls whether Dispose deletes it, so
			/// pass false for a pointer owned elsewhere.
			/// </summary>
			internal ExtremeResamplerUInt16Single(global::System.IntPtr cPtr, bool cMemoryOwn) {
				swigCMemOwn = cMemoryOwn;
				swigCPtr = new HandleRef(this, cPtr);
			}

			/// <summary>
			/// Lets a null wrapper reach native code as a zero handle instead of throwing.
			/// </summary>
			internal static HandleRef getCPtr(ExtremeResamplerUInt16Single obj) {
				return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
			}

			/// <summary>
			/// Ensures an owned native object is freed through Dispose even if the caller skips it.
			/// </summary>
			~ExtremeResamplerUInt16Single() {
				Dispose();
			}

			/// <summary>
			/// After the first call the handle is zero, so later calls only suppress finalization.
			/// The lock stops Dispose and the finalizer from both deleting the native object.
			/// </summary>
			public virtual void Dispose() {
				lock(this) {
					if(swigCPtr.Handle != global::System.IntPtr.Zero) {
						// Ownership is dropped before the delete so it cannot happen twice through
						// this wrapper.
						if (swigCMemOwn) {
							swigCMemOwn = false;
							SciChartCorePINVOKE.delete_ExtremeResamplerUInt16Single(swigCPtr);
						}
						swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
					}
					global::System.GC.SuppressFinalize(this);
				}
			}

			/// <summary>
			/// Creates a native resampler this wrapper owns; a native constructor error is thrown
			/// here.
			/// </summary>
			public  ExtremeResamplerUInt16Single() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt16Single(), true) {
				if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
			}

			/// <summary>
			/// Index pass: native code reads the pinned X and float Y arrays and fills indices; the
			/// return value is the capacity ResampleInternal reserves.
			/// </summary>
			public int UpdateIndices(IntVector indices, ushort[] xInput, float[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
				unsafe {
					// Pinning keeps the GC from moving the arrays during the native call; null or
					// empty arrays pin as null pointers.
					fixed (ushort* p_xInput = xInput) {
						fixed (float* p_yInput = yInput) {
							int ret = SciChartCorePINVOKE.ExtremeResamplerUInt16Single_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (global::System.IntPtr)p_xInput, (global::System.IntPtr)p_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
							if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
							return ret;
						}
					}
				}
			}

			/// <summary>
			/// Fills xOut and yOut and updates indicesOut; the outputs were sized from
			/// UpdateIndices just before.
			/// </summary>
			public void Execute(ushort[] xInput, float[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
				unsafe {
					fixed (ushort* p_xInput = xInput) {
						fixed (float* p_yInput = yInput) {
							fixed (double* p_xOut = xOut) {
								fixed (double* p_yOut = yOut) {
									SciChartCorePINVOKE.ExtremeResamplerUInt16Single_Execute(swigCPtr, (global::System.IntPtr)p_xInput, (global::System.IntPtr)p_yInput, (global::System.IntPtr)p_xOut, (global::System.IntPtr)p_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
									if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Static, with no native instance needed. Copies count entries picked by indices from
			/// the X, float Y and float Y1 inputs into double outputs; inputSize, inputBaseIndex
			/// and isCategoryData are passed through unchanged.
			/// </summary>
			public static void CopyValuesByIndices(ushort[] xInput, float[] yInput, float[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
				unsafe {
					fixed (ushort* p_xInput = xInput) {
						fixed (float* p_yInput = yInput) {
							fixed (float* p_y1Input = y1Input) {
								fixed (int* p_indices = indices) {
									fixed (double* p_xOut = xOut) {
										fixed (double* p_yOut = yOut) {
											fixed (double* p_y1Out = y1Out) {
												SciChartCorePINVOKE.ExtremeResamplerUInt16Single_CopyValuesByIndices((global::System.IntPtr)p_xInput, (global::System.IntPtr)p_yInput, (global::System.IntPtr)p_y1Input, (global::System.IntPtr)p_indices, (global::System.IntPtr)p_xOut, (global::System.IntPtr)p_yOut, (global::System.IntPtr)p_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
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
			/// Runs before the first use of the type, so the core native library is loaded before
			/// P/Invoke calls.
			/// </summary>
			static ExtremeResamplerUInt16Single()
			{
				CoreDllLoader.TryLoadCoreLibrary();
			}

			protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, ushort[] xValues,
																			 float[] yValues, ResamplingArgs args)
			{
				// The mode used may not be the one requested; both native passes get the same
				// value so they stay in step.
				var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

				int resSize = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

				// Sized from resSize before Items is given to Execute, which writes into the
				// arrays directly; resSize 1000 reserves 1000 slots in each.
				resampledXValues.Capacity = resSize;
				resampledYValues.Capacity = resSize;
				Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);

				// The count comes from the index vector after Execute, not from resSize: 996
				// indices give both outputs 996.
				int resultCount = resampledIndices.Count;
				resampledXValues.Count = resultCount;
				resampledYValues.Count = resultCount;
			}
			
			protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, 
				Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData,
			                                    ushort[] xValues, float[] yValues, float[] y1Values)
			{
				// One slot per incoming index, since MergeIndices writes into Items directly.
				resampledIndices.Capacity = indices.Count;
				int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
				
				// The merged count is applied to all four outputs before copying, so they stay
				// aligned by position.
				resampledIndices.Count = count;
				resampledXValues.Count = count;
				resampledYValues.Count = count;
				resampledY1Values.Count = count;
			
				CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
			}
				

    /// <summary>
    /// Handle to the native object; zero once disposed.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True while this wrapper is the one that deletes the native object.
    /// </summary>
    protected bool swigCMemOwn;
  }
}
