/*
 * Wraps a native resampler for series with float X values and long Y values, writing the results
 * into double arrays. Resampling runs in two native passes: UpdateIndices returns a size that sets
 * the buffer capacity, then Execute fills the buffers and the index vector, and its count becomes
 * the series length. MergeXyyInternal merges an index set and copies X, Y and Y1 at those indices
 * through the static CopyValuesByIndices. The lifetime of the native object is tied to swigCPtr
 * and to the ownership flag that Dispose checks.
 */
namespace SciChart.Core.Cpp.Interop {
    
    using System;
    using System.Runtime.InteropServices;
    using SciChart.Data.Model;
    using SciChart.Data.Numerics.PointResamplers;
    
    /// <summary>
    /// Binds the float/long native entry points to the common ExtremeResamplerBase workflow.
    /// </summary>
    internal class ExtremeResamplerSingleInt64 : ExtremeResamplerBase<float, long>, IDisposable {
        /// <summary>
        /// HandleRef holds both this wrapper and the native address, so the wrapper is not
        /// collected while a native call is still using it.
        /// </summary>
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;
        
        /// <summary>
        /// Wraps a pointer created elsewhere; ownership decides whether Dispose deletes it or only
        /// forgets it.
        /// </summary>
        internal ExtremeResamplerSingleInt64(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        internal static HandleRef getCPtr(ExtremeResamplerSingleInt64 obj) {
            // Null maps to a zero handle, which lets a null wrapper be passed to native code.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        ~ExtremeResamplerSingleInt64() {
            Dispose();
        }
        
        public virtual void Dispose() {
            // Guards against Dispose running at the same time from user code and from the
            // finalizer.
            lock(this) {
                if ((swigCPtr.Handle != IntPtr.Zero)) {
                    if (swigCMemOwn) {
                        // Reset before the delete so that a second Dispose cannot delete the
                        // object again.
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerSingleInt64(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                System.GC.SuppressFinalize(this);
            }
        }
        
        /// <summary>
        /// The public constructor always owns the native object it creates.
        /// </summary>
        public ExtremeResamplerSingleInt64() : 
                this(SciChartCorePINVOKE.new_ExtremeResamplerSingleInt64(), true) {
            // Turns a pending native failure into a managed exception before construction
            // completes.
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }
        
        public int UpdateIndices(IntVector indices, float[] xInput, long[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
            unsafe {
                // Pinning keeps both arrays in place for the native read; a null or empty array
                // arrives as a null pointer.
                fixed(float* __xInputPtr = xInput ) {
                  fixed(long* __yInputPtr = yInput ) {
                    int ret = SciChartCorePINVOKE.ExtremeResamplerSingleInt64_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)__xInputPtr, (IntPtr)__yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                    // Checked before the result is returned, so a failed native call never yields
                    // a size.
                    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                    return ret;
                  }
                }
            }
        }
        
        /// <summary>
        /// Fills xOut, yOut and indicesOut, and ResampleInternal pre-sizes the first two from the
        /// UpdateIndices result.
        /// </summary>
        public void Execute(float[] xInput, long[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
            unsafe {
                fixed(float* __xInputPtr = xInput ) {
                  fixed(long* __yInputPtr = yInput ) {
                    fixed(double* __xOutPtr = xOut ) {
                      fixed(double* __yOutPtr = yOut ) {
                        SciChartCorePINVOKE.ExtremeResamplerSingleInt64_Execute(swigCPtr, (IntPtr)__xInputPtr, (IntPtr)__yInputPtr, (IntPtr)__xOutPtr, (IntPtr)__yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                      }
                    }
                  }
                }
            }
        }
        
        /// <summary>
        /// Static copy that needs no resampler instance; inputSize, inputBaseIndex and
        /// isCategoryData go straight to native code.
        /// </summary>
        public static void CopyValuesByIndices(float[] xInput, long[] yInput, long[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
            unsafe {
                fixed(float* __xInputPtr = xInput ) {
                  fixed(long* __yInputPtr = yInput ) {
                    fixed(long* __y1InputPtr = y1Input ) {
                      fixed(int* __indicesPtr = indices ) {
                        fixed(double* __xOutPtr = xOut ) {
                          fixed(double* __yOutPtr = yOut ) {
                            fixed(double* __y1OutPtr = y1Out ) {
                              SciChartCorePINVOKE.ExtremeResamplerSingleInt64_CopyValuesByIndices((IntPtr)__xInputPtr, (IntPtr)__yInputPtr, (IntPtr)__y1InputPtr, (IntPtr)__indicesPtr, (IntPtr)__xOutPtr, (IntPtr)__yOutPtr, (IntPtr)__y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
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
        /// Runs before first use of the type, so the core library load is attempted before any
        /// entry point is needed.
        /// </summary>
        static ExtremeResamplerSingleInt64() 
        {
            CoreDllLoader.TryLoadCoreLibrary();
        }

        protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, float[] xValues, long[] yValues, ResamplingArgs args) 
        { 
            var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
            // First pass: the returned size sizes the outputs, and resampledIndices is passed on
            // to Execute.
            var size = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);            
            resampledXValues.Capacity = size;
            resampledYValues.Capacity = size;
            // Items is passed only after the capacities are set; with size 1000, each buffer holds
            // 1000 doubles.
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);  
            var count = resampledIndices.Count;
            // The length comes from the index vector: 990 indices left by Execute means 990 values
            // in each series.
            resampledXValues.Count = count;
            resampledYValues.Count = count;
        }

        protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, float[] xValues, long[] yValues, long[] y1Values)
        {
            // The merged index array gets capacity indices.Count before MergeIndices writes into
            // it.
            resampledIndices.Capacity = indices.Count;
            // The count returned here sets all four lengths, so a return of 7 makes each output
            // seven values long.
            var count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
            resampledY1Values.Count = count;
            // Uses the merged indices as positions into the long inputs, after every count has
            // been set.
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
        }
    }
}
