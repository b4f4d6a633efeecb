/*
 * Wraps a native extreme-value resampler for ushort X and int Y data, keeping its handle in
 * swigCPtr and releasing it on Dispose or finalization. ResampleInternal picks the mode to use,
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
	/// Outputs are Values&lt;double&gt; although X is ushort and Y is int, so the native side
	/// converts both into double buffers.
	/// </summary>
	class ExtremeResamplerUInt16Int32 : ExtremeResamplerBase<ushort,int>, global::System.IDisposable {
			/// <summary>
			/// Takes an existing native pointer; cMemoryOwn decides whether Dispose deletes it, so
			/// pass false when something else owns it.
			/// </summary>
			internal ExtremeResamplerUInt16Int32(global::System.IntPtr cPtr, bool cMemoryOwn) {
				swigCMemOwn = cMemoryOwn;
				swigCPtr = new HandleRef(this, cPtr);
			}

			/// <summary>
			/// A null wrapper maps to a zero handle, so native calls get no managed exception for
			/// it.
			/// </summary>
			internal static HandleRef getCPtr(ExtremeResamplerUInt16Int32 obj) {
				return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
			}

			/// <summary>
			/// Frees an owned native object through Dispose even when the caller never disposes.
			/// </summary>
			~ExtremeResamplerUInt16Int32() {
				Dispose();
			}

			/// <summary>
			/// Repeated calls do nothing more once the handle is zero. The lock stops an explicit
			/// Dispose and the finalizer from both deleting the native object.
			/// </summary>
			public virtual void Dispose() {
				lock(this) {
					if(swigCPtr.Handle != global::System.IntPtr.Zero) {
						// Ownership is dropped before the delete, so this wrapper deletes the
						// native object at most once.
						if (swigCMemOwn) {
							swigCMemOwn = false;
							SciChartCorePINVOKE.delete_ExtremeResamplerUInt16Int32(swigCPtr);
						}
						swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
					}
					global::System.GC.SuppressFinalize(this);
				}
			}

			/// <summary>
			/// Creates a native resampler owned by this wrapper; an error raised by the native
			/// constructor is thrown here.
			/// </summary>
			public  ExtremeResamplerUInt16Int32() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt16Int32(), true) {
				if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
			}

			/// <summary>
			/// Index pass: native code reads the pinned X and Y arrays and fills indices; the
			/// returned size is what ResampleInternal reserves in each output.
			/// </summary>
			public int UpdateIndices(IntVector indices, ushort[] xInput, int[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
				unsafe {
					// Pinning stops the GC from moving the arrays during the native call; a null
					// or empty array yields a null pointer.
					fixed (ushort* p_xInput = xInput) {
						fixed (int* p_yInput = yInput) {
							int ret = SciChartCorePINVOKE.ExtremeResamplerUInt16Int32_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (global::System.IntPtr)p_xInput, (global::System.IntPtr)p_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
							if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
							return ret;
						}
					}
				}
			}

			/// <summary>
			/// Fills xOut and yOut and updates indicesOut; ResampleInternal sets the output
			/// capacity from UpdateIndices before this call.
			/// </summary>
			public void Execute(ushort[] xInput, int[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
				unsafe {
					fixed (ushort* p_xInput = xInput) {
						fixed (int* p_yInput = yInput) {
							fixed (double* p_xOut = xOut) {
								fixed (double* p_yOut = yOut) {
									SciChartCorePINVOKE.ExtremeResamplerUInt16Int32_Execute(swigCPtr, (global::System.IntPtr)p_xInput, (global::System.IntPtr)p_yInput, (global::System.IntPtr)p_xOut, (global::System.IntPtr)p_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
									if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Static and instance-free. Copies count entries chosen by indices from the int Y and
			/// Y1 inputs and the ushort X input into double outputs; inputSize, inputBaseIndex and
			/// isCategoryData are passed through unchanged.
			/// </summary>
			public static void CopyValuesByIndices(ushort[] xInput, int[] yInput, int[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
				unsafe {
					fixed (ushort* p_xInput = xInput) {
						fixed (int* p_yInput = yInput) {
							fixed (int* p_y1Input = y1Input) {
								fixed (int* p_indices = indices) {
									fixed (double* p_xOut = xOut) {
										fixed (double* p_yOut = yOut) {
											fixed (double* p_y1Out = y1Out) {
												SciChartCorePINVOKE.ExtremeResamplerUInt16Int32_CopyValuesByIndices((global::System.IntPtr)p_xInput, (global::System.IntPtr)p_yInput, (global::System.IntPtr)p_y1Input, (global::System.IntPtr)p_indices, (global::System.IntPtr)p_xOut, (global::System.IntPtr)p_yOut, (global::System.IntPtr)p_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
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
			/// Runs before the type's first use, loading the core native library ahead of any
			/// P/Invoke call.
			/// </summary>
			static ExtremeResamplerUInt16Int32()
			{
				CoreDllLoader.TryLoadCoreLibrary();
			}

			protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, ushort[] xValues,
																			 int[] yValues, ResamplingArgs args)
			{
				// The mode actually used can differ from the requested one; both native passes get
				// the same value so their results match.
				var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

				int resSize = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

				// Capacity is set from resSize before Items goes to Execute, which writes into
				// these arrays; resSize 500 reserves 500 slots in each.
				resampledXValues.Capacity = resSize;
				resampledYValues.Capacity = resSize;
				Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);

				// The final count is read from the index vector after Execute, not taken from
				// resSize: 480 indices give both outputs a count of 480.
				int resultCount = resampledIndices.Count;
				resampledXValues.Count = resultCount;
				resampledYValues.Count = resultCount;
			}
			
			protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, 
				Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData,
			                                    ushort[] xValues, int[] yValues, int[] y1Values)
			{
				// Reserves one slot per incoming index, as MergeIndices writes directly into
				// Items.
				resampledIndices.Capacity = indices.Count;
				int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
				
				// Each count is set to the merged count before copying, keeping the four outputs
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
    /// Set while this wrapper must delete the native object.
    /// </summary>
    protected bool swigCMemOwn;
  }
}
