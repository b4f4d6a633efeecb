/*
 * Wraps a native extreme-value resampler for ushort X and long Y data, holding its handle in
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
	/// Outputs are Values&lt;double&gt;, so the native side turns ushort X and long Y into doubles;
	/// very large long values cannot all be represented exactly as double.
	/// </summary>
	class ExtremeResamplerUInt16Int64 : ExtremeResamplerBase<ushort,long>, global::System.IDisposable {
			/// <summary>
			/// Adopts an existing native pointer; cMemoryOwn says whether Dispose deletes it, so
			/// pass false for a pointer owned elsewhere.
			/// </summary>
			internal ExtremeResamplerUInt16Int64(global::System.IntPtr cPtr, bool cMemoryOwn) {
				swigCMemOwn = cMemoryOwn;
				swigCPtr = new HandleRef(this, cPtr);
			}

			/// <summary>
			/// Returns a zero handle for a null wrapper rather than throwing.
			/// </summary>
			internal static HandleRef getCPtr(ExtremeResamplerUInt16Int64 obj) {
				return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
			}

			/// <summary>
			/// Finalizer: calls Dispose so an owned native object is still freed without an
			/// explicit Dispose.
			/// </summary>
			~ExtremeResamplerUInt16Int64() {
				Dispose();
			}

			/// <summary>
			/// Once the handle is zero, further calls only suppress finalization. The lock keeps
			/// Dispose and the finalizer from both deleting the native object.
			/// </summary>
			public virtual void Dispose() {
				lock(this) {
					if(swigCPtr.Handle != global::System.IntPtr.Zero) {
						// Ownership is cleared first, so the native delete happens at most once
						// through this wrapper.
						if (swigCMemOwn) {
							swigCMemOwn = false;
							SciChartCorePINVOKE.delete_ExtremeResamplerUInt16Int64(swigCPtr);
						}
						swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
					}
					global::System.GC.SuppressFinalize(this);
				}
			}

			/// <summary>
			/// Creates a native resampler that this wrapper owns; an error the native constructor
			/// reports is thrown here.
			/// </summary>
			public  ExtremeResamplerUInt16Int64() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt16Int64(), true) {
				if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
			}

			/// <summary>
			/// Index pass: native code reads the pinned X and long Y arrays and fills indices; the
			/// returned int sets the capacity ResampleInternal reserves.
			/// </summary>
			public int UpdateIndices(IntVector indices, ushort[] xInput, long[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
				unsafe {
					// Pinned so the GC cannot move the arrays while native code uses them; null or
					// empty arrays give null pointers.
					fixed (ushort* p_xInput = xInput) {
						fixed (long* p_yInput = yInput) {
							int ret = SciChartCorePINVOKE.ExtremeResamplerUInt16Int64_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (global::System.IntPtr)p_xInput, (global::System.IntPtr)p_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
							if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
							return ret;
						}
					}
				}
			}

			/// <summary>
			/// Writes resampled points into xOut and yOut and updates indicesOut; both outputs are
			/// sized from UpdateIndices beforehand.
			/// </summary>
			public void Execute(ushort[] xInput, long[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
				unsafe {
					fixed (ushort* p_xInput = xInput) {
						fixed (long* p_yInput = yInput) {
							fixed (double* p_xOut = xOut) {
								fixed (double* p_yOut = yOut) {
									SciChartCorePINVOKE.ExtremeResamplerUInt16Int64_Execute(swigCPtr, (global::System.IntPtr)p_xInput, (global::System.IntPtr)p_yInput, (global::System.IntPtr)p_xOut, (global::System.IntPtr)p_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
									if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Static, so it needs no instance. Copies count indexed entries from the X, long Y and
			/// long Y1 inputs into double outputs; inputSize, inputBaseIndex and isCategoryData are
			/// passed on unchanged.
			/// </summary>
			public static void CopyValuesByIndices(ushort[] xInput, long[] yInput, long[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
				unsafe {
					fixed (ushort* p_xInput = xInput) {
						fixed (long* p_yInput = yInput) {
							fixed (long* p_y1Input = y1Input) {
								fixed (int* p_indices = indices) {
									fixed (double* p_xOut = xOut) {
										fixed (double* p_yOut = yOut) {
											fixed (double* p_y1Out = y1Out) {
												SciChartCorePINVOKE.ExtremeResamplerUInt16Int64_CopyValuesByIndices((global::System.IntPtr)p_xInput, (global::System.IntPtr)p_yInput, (global::System.IntPtr)p_y1Input, (global::System.IntPtr)p_indices, (global::System.IntPtr)p_xOut, (global::System.IntPtr)p_yOut, (global::System.IntPtr)p_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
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
			/// Loads the core native library before the type is first used, ahead of any P/Invoke
			/// call.
			/// </summary>
			static ExtremeResamplerUInt16Int64()
			{
				CoreDllLoader.TryLoadCoreLibrary();
			}

			protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, ushort[] xValues,
																			 long[] yValues, ResamplingArgs args)
			{
				// The mode actually applied may differ from the requested one; passing the same
				// value to both native passes keeps them consistent.
				var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

				int resSize = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

				// Set from resSize before Items goes to Execute, which writes into these arrays;
				// resSize 64 reserves 64 slots in each.
				resampledXValues.Capacity = resSize;
				resampledYValues.Capacity = resSize;
				Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);

				// The count comes from the indices Execute produced, not from resSize: 60 indices
				// make both counts 60.
				int resultCount = resampledIndices.Count;
				resampledXValues.Count = resultCount;
				resampledYValues.Count = resultCount;
			}
			
			protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, 
				Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData,
			                                    ushort[] xValues, long[] yValues, long[] y1Values)
			{
				// Makes room for every incoming index, because MergeIndices writes into Items
				// directly.
				resampledIndices.Capacity = indices.Count;
				int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
				
				// All four counts take the merged count before the copy, so entries at the same
				// position belong together.
				resampledIndices.Count = count;
				resampledXValues.Count = count;
				resampledYValues.Count = count;
				resampledY1Values.Count = count;
			
				CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
			}
				

    /// <summary>
    /// Native object handle; zero after Dispose.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True while this wrapper owns, and must delete, the native object.
    /// </summary>
    protected bool swigCMemOwn;
  }
}
