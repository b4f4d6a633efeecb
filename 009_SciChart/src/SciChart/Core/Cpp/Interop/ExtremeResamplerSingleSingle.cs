/*
 * Wraps a native resampler for series whose X and Y values are both float, writing double X and Y
 * output. ResampleInternal gets a size from UpdateIndices, sets the output capacities, lets
 * Execute write the values and the index vector, then sets the series counts from that vector.
 * MergeXyyInternal merges indices and copies X, Y and Y1 at the merged positions through the
 * static CopyValuesByIndices. The native object behind swigCPtr is deleted only by Dispose or the
 * finalizer, and only when this wrapper owns it.
 */
namespace SciChart.Core.Cpp.Interop {
    
    using System;
    using System.Runtime.InteropServices;
    using SciChart.Data.Model;
    using SciChart.Data.Numerics.PointResamplers;
    
    /// <summary>
    /// Supplies the float/float native calls to the resampling flow in ExtremeResamplerBase.
    /// </summary>
    internal class ExtremeResamplerSingleSingle : ExtremeResamplerBase<float, float>, IDisposable {
        private HandleRef swigCPtr;
        /// <summary>
        /// Set when this wrapper created the native object or was handed its ownership; Dispose
        /// deletes only in that case.
        /// </summary>
        protected bool swigCMemOwn;
        
        /// <summary>
        /// Stores the raw pointer together with this wrapper in a HandleRef, which keeps the
        /// wrapper alive during native calls.
        /// </summary>
        internal ExtremeResamplerSingleSingle(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        internal static HandleRef getCPtr(ExtremeResamplerSingleSingle obj) {
            // A zero handle stands in for a null wrapper when a native argument is built.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        ~ExtremeResamplerSingleSingle() {
            // Releases the native object for wrappers that were never disposed explicitly.
            Dispose();
        }
        
        public virtual void Dispose() {
            // The lock stops two concurrent Dispose calls from both seeing a non-zero handle.
            lock(this) {
                if ((swigCPtr.Handle != IntPtr.Zero)) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerSingleSingle(swigCPtr);
                    }
                    // After this, any native call through this wrapper gets a null pointer instead
                    // of a released address.
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                // Skips the finalizer, since there is nothing left to release.
                System.GC.SuppressFinalize(this);
            }
        }
        
        public ExtremeResamplerSingleSingle() : 
                this(SciChartCorePINVOKE.new_ExtremeResamplerSingleSingle(), true) {
            // Native constructor failures surface here as a managed exception.
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// The return value becomes the output capacity in ResampleInternal.
        /// </summary>
        public int UpdateIndices(IntVector indices, float[] xInput, float[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
            unsafe {
                // Both float arrays stay pinned for the whole native call, and null or empty
                // arrays pass as null pointers.
                fixed(float* __xInputPtr = xInput ) {
                  fixed(float* __yInputPtr = yInput ) {
                    int ret = SciChartCorePINVOKE.ExtremeResamplerSingleSingle_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)__xInputPtr, (IntPtr)__yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                    return ret;
                  }
                }
            }
        }
        
        /// <summary>
        /// Writes into four pinned arrays and into indicesOut, whose final count ResampleInternal
        /// reads.
        /// </summary>
        public void Execute(float[] xInput, float[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
            unsafe {
                fixed(float* __xInputPtr = xInput ) {
                  fixed(float* __yInputPtr = yInput ) {
                    fixed(double* __xOutPtr = xOut ) {
                      fixed(double* __yOutPtr = yOut ) {
                        SciChartCorePINVOKE.ExtremeResamplerSingleSingle_Execute(swigCPtr, (IntPtr)__xInputPtr, (IntPtr)__yInputPtr, (IntPtr)__xOutPtr, (IntPtr)__yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                      }
                    }
                  }
                }
            }
        }
        
        /// <summary>
        /// Needs no native instance; the float inputs and double outputs are pinned together for a
        /// single native copy.
        /// </summary>
        public static void CopyValuesByIndices(float[] xInput, float[] yInput, float[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
            unsafe {
                fixed(float* __xInputPtr = xInput ) {
                  fixed(float* __yInputPtr = yInput ) {
                    fixed(float* __y1InputPtr = y1Input ) {
                      fixed(int* __indicesPtr = indices ) {
                        fixed(double* __xOutPtr = xOut ) {
                          fixed(double* __yOutPtr = yOut ) {
                            fixed(double* __y1OutPtr = y1Out ) {
                              SciChartCorePINVOKE.ExtremeResamplerSingleSingle_CopyValuesByIndices((IntPtr)__xInputPtr, (IntPtr)__yInputPtr, (IntPtr)__y1InputPtr, (IntPtr)__indicesPtr, (IntPtr)__xOutPtr, (IntPtr)__yOutPtr, (IntPtr)__y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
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
        /// Attempts the core library load once, before this type first reaches native code.
        /// </summary>
        static ExtremeResamplerSingleSingle() 
        {
            CoreDllLoader.TryLoadCoreLibrary();
        }

        protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, float[] xValues, float[] yValues, ResamplingArgs args) 
        { 
            // The mode derived here is shared by both native passes so that they agree.
            var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
            var size = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);            
            // Must precede reading Items; a size of 64 gives both buffers room for 64 values.
            resampledXValues.Capacity = size;
            resampledYValues.Capacity = size;
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);  
            // If Execute keeps 60 indices, the series counts become 60, not the capacity of 64.
            var count = resampledIndices.Count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
        }

        protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, float[] xValues, float[] yValues, float[] y1Values)
        {
            // Sizes the merge destination to the number of entries in indices.
            resampledIndices.Capacity = indices.Count;
            // A merge result of 3 gives three entries in each output and three copies per array.
            var count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
            resampledY1Values.Count = count;
            // Reads positions from resampledIndices.Items, so it relies on MergeIndices having
            // filled that array.
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
        }
    }
}
