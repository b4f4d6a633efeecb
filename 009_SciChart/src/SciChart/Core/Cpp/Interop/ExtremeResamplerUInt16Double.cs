/*
 * Wraps a native extreme-value resampler for ushort X and double Y data, keeping its handle in
 * swigCPtr and releasing it on Dispose or finalization. ResampleInternal gets the mode to use,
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
	/// Outputs are Values&lt;double&gt; whatever the input element types, so the native side turns
	/// ushort X and double Y into double buffers.
	/// </summary>
	class ExtremeResamplerUInt16Double : ExtremeResamplerBase<ushort,double>, global::System.IDisposable {
			/// <summary>
			/// Adopts an existing native pointer; cMemoryOwn decides whether Dispose deletes it, so
			/// pass false for a pointer owned elsewhere.
			/// </summary>
			internal ExtremeResamplerUInt16Double(global::System.IntPtr cPtr, bool cMemoryOwn) {
				swigCMemOwn = cMemoryOwn;
				swigCPtr = new HandleRef(this, cPtr);
			}

			/// <summary>
			/// Gives native calls a zero handle for a null wrapper instead of throwing.
			/// </summary>
			internal static HandleRef getCPtr(ExtremeResamplerUInt16Double obj) {
				return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
			}

			/// <summary>
			/// Runs Dispose so an owned native object is freed even if the caller never disposes.
			/// </summary>
			~ExtremeResamplerUInt16Double() {
				Dispose();
			}

			/// <summary>
			/// A second call does nothing more, because the first resets the handle to zero. The
			/// lock keeps an explicit Dispose and the finalizer from both deleting the native
			/// object.
			/// </summary>
			public virtual void Dispose() {
				lock(this) {
					if(swigCPtr.Handle != global::System.IntPtr.Zero) {
						// Ownership is cleared before the delete, so the native object is deleted
						// at most once through this wrapper.
						if (swigCMemOwn) {
							swigCMemOwn = false;
							SciChartCorePINVOKE.delete_ExtremeResamplerUInt16Double(swigCPtr);
						}
						swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
					}
					global::System.GC.SuppressFinalize(this);
				}
			}

			/// <summary>
			/// Creates a native resampler that this wrapper owns; an error reported by the native
			/// constructor is thrown here.
			/// </summary>
			public  ExtremeResamplerUInt16Double() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt16Double(), true) {
				if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
			}

			/// <summary>
			/// Index pass: native code reads the pinned X and Y arrays and fills indices; the
			/// returned int is the size ResampleInternal uses for the output buffers.
			/// </summary>
			public int UpdateIndices(IntVector indices, ushort[] xInput, double[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
				unsafe {
					// fixed pins the arrays so the GC cannot move them while native code reads
					// them; a null or empty array pins as a null pointer.
					fixed (ushort* p_xInput = xInput) {
						fixed (double* p_yInput = yInput) {
							int ret = SciChartCorePINVOKE.ExtremeResamplerUInt16Double_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (global::System.IntPtr)p_xInput, (global::System.IntPtr)p_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
							if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
							return ret;
						}
					}
				}
			}

			/// <summary>
			/// Writes resampled values into xOut and yOut and updates indicesOut; ResampleInternal
			/// sizes both outputs from UpdateIndices before calling this.
			/// </summary>
			public void Execute(ushort[] xInput, double[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
				unsafe {
					fixed (ushort* p_xInput = xInput) {
						fixed (double* p_yInput = yInput) {
							fixed (double* p_xOut = xOut) {
								fixed (double* p_yOut = yOut) {
									SciChartCorePINVOKE.ExtremeResamplerUInt16Double_Execute(swigCPtr, (global::System.IntPtr)p_xInput, (global::System.IntPtr)p_yInput, (global::System.IntPtr)p_xOut, (global::System.IntPtr)p_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
									if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Static, so it needs no native instance. Copies count entries picked by indices from
			/// the X, Y and Y1 inputs into the double outputs; inputSize, inputBaseIndex and
			/// isCategoryData go to the native routine unchanged.
			/// </summary>
			public static void CopyValuesByIndices(ushort[] xInput, double[] yInput, double[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
				unsafe {
					fixed (ushort* p_xInput = xInput) {
						fixed (double* p_yInput = yInput) {
							fixed (double* p_y1Input = y1Input) {
								fixed (int* p_indices = indices) {
									fixed (double* p_xOut = xOut) {
										fixed (double* p_yOut = yOut) {
											fixed (double* p_y1Out = y1Out) {
												SciChartCorePINVOKE.ExtremeResamplerUInt16Double_CopyValuesByIndices((global::System.IntPtr)p_xInput, (global::System.IntPtr)p_yInput, (global::System.IntPtr)p_y1Input, (global::System.IntPtr)p_indices, (global::System.IntPtr)p_xOut, (global::System.IntPtr)p_yOut, (global::System.IntPtr)p_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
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
			/// Runs before the type is first used, so the core native library is loaded before any
			/// P/Invoke call through it.
			/// </summary>
			static ExtremeResamplerUInt16Double()
			{
				CoreDllLoader.TryLoadCoreLibrary();
			}

			protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, ushort[] xValues,
																			 double[] yValues, ResamplingArgs args)
			{
				// The mode used can differ from the one requested in args; the same value goes to
				// both native passes so they agree.
				var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

				int resSize = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

				// Sized from resSize before Items is handed to Execute, which writes into those
				// arrays directly; for example, resSize 200 reserves 200 slots in each.
				resampledXValues.Capacity = resSize;
				resampledYValues.Capacity = resSize;
				Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);

				// The visible count comes from the index vector Execute left, not from resSize: if
				// it holds 198 entries, both outputs report 198.
				int resultCount = resampledIndices.Count;
				resampledXValues.Count = resultCount;
				resampledYValues.Count = resultCount;
			}
			
			protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, 
				Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData,
			                                    ushort[] xValues, double[] yValues, double[] y1Values)
			{
				// Room for as many indices as the input vector holds, since MergeIndices writes
				// straight into Items.
				resampledIndices.Capacity = indices.Count;
				int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
				
				// All four counts take the merged count before copying, so the outputs line up
				// index by index.
				resampledIndices.Count = count;
				resampledXValues.Count = count;
				resampledYValues.Count = count;
				resampledY1Values.Count = count;
			
				CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
			}
				

    /// <summary>
    /// Handle to the native object; zero after Dispose.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True while this wrapper is responsible for deleting the native object.
    /// </summary>
    protected bool swigCMemOwn;
  }
}
