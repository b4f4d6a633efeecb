/*
 * Wraps a native resampler for series with float X values and int Y values, converting both into
 * double output arrays. ResampleInternal takes its output size from UpdateIndices, grows the X and
 * Y buffers to that size, fills them with Execute and then sets both counts from the index vector.
 * MergeXyyInternal merges indices and pulls X, Y and Y1 at the merged positions through the static
 * CopyValuesByIndices. The wrapper owns the native object through swigCPtr, and Dispose releases
 * it.
 */
namespace SciChart.Core.Cpp.Interop {
    
    using System;
    using System.Runtime.InteropServices;
    using SciChart.Data.Model;
    using SciChart.Data.Numerics.PointResamplers;
    
    /// <summary>
    /// Supplies the float/int native calls to the shared flow in ExtremeResamplerBase.
    /// </summary>
    internal class ExtremeResamplerSingleInt32 : ExtremeResamplerBase<float, int>, IDisposable {
        private HandleRef swigCPtr;
        /// <summary>
        /// Ownership flag; Dispose deletes the native object only while this is true, and clears it
        /// first.
        /// </summary>
        protected bool swigCMemOwn;
        
        internal ExtremeResamplerSingleInt32(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        /// <summary>
        /// Returns the stored handle, or a zero handle for null, for use as a native argument.
        /// </summary>
        internal static HandleRef getCPtr(ExtremeResamplerSingleInt32 obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// Safety net that releases the native object when the wrapper was never disposed.
        /// </summary>
        ~ExtremeResamplerSingleInt32() {
            Dispose();
        }
        
        public virtual void Dispose() {
            lock(this) {
                // A zero handle marks an object that has already been released, which makes
                // further Dispose calls no-ops.
                if ((swigCPtr.Handle != IntPtr.Zero)) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerSingleInt32(swigCPtr);
                    }
                    // Zeroed whether or not this wrapper owned the object, so later native calls
                    // get a null pointer instead of a stale address.
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                // With the native side gone, the finalizer has nothing left to do.
                System.GC.SuppressFinalize(this);
            }
        }
        
        /// <summary>
        /// Creates a fresh native resampler and takes ownership of it.
        /// </summary>
        public ExtremeResamplerSingleInt32() : 
                this(SciChartCorePINVOKE.new_ExtremeResamplerSingleInt32(), true) {
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Returns the size that ResampleInternal uses as the output capacity; indices is handed to
        /// Execute again afterwards.
        /// </summary>
        public int UpdateIndices(IntVector indices, float[] xInput, int[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
            unsafe {
                fixed(float* __xInputPtr = xInput ) {
                  fixed(int* __yInputPtr = yInput ) {
                    int ret = SciChartCorePINVOKE.ExtremeResamplerSingleInt32_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)__xInputPtr, (IntPtr)__yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                    // Native errors are queued as a pending exception and are rethrown here before
                    // the result is used.
                    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                    return ret;
                  }
                }
            }
        }
        
        /// <summary>
        /// Both output arrays must be pinned along with the inputs because native code writes
        /// through their pointers.
        /// </summary>
        public void Execute(float[] xInput, int[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
            unsafe {
                fixed(float* __xInputPtr = xInput ) {
                  fixed(int* __yInputPtr = yInput ) {
                    fixed(double* __xOutPtr = xOut ) {
                      fixed(double* __yOutPtr = yOut ) {
                        SciChartCorePINVOKE.ExtremeResamplerSingleInt32_Execute(swigCPtr, (IntPtr)__xInputPtr, (IntPtr)__yInputPtr, (IntPtr)__xOutPtr, (IntPtr)__yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                      }
                    }
                  }
                }
            }
        }
        
        /// <summary>
        /// Pins the int Y and Y1 inputs and the double outputs; MergeXyyInternal supplies count as
        /// the merged index count.
        /// </summary>
        public static void CopyValuesByIndices(float[] xInput, int[] yInput, int[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
            unsafe {
                fixed(float* __xInputPtr = xInput ) {
                  fixed(int* __yInputPtr = yInput ) {
                    fixed(int* __y1InputPtr = y1Input ) {
                      fixed(int* __indicesPtr = indices ) {
                        fixed(double* __xOutPtr = xOut ) {
                          fixed(double* __yOutPtr = yOut ) {
                            fixed(double* __y1OutPtr = y1Out ) {
                              SciChartCorePINVOKE.ExtremeResamplerSingleInt32_CopyValuesByIndices((IntPtr)__xInputPtr, (IntPtr)__yInputPtr, (IntPtr)__y1InputPtr, (IntPtr)__indicesPtr, (IntPtr)__xOutPtr, (IntPtr)__yOutPtr, (IntPtr)__y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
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
        /// Attempts to load the core library once per type, before any native call can run.
        /// </summary>
        static ExtremeResamplerSingleInt32() 
        {
            CoreDllLoader.TryLoadCoreLibrary();
        }

        protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, float[] xValues, int[] yValues, ResamplingArgs args) 
        { 
            // One mode derived from args is passed to both native calls so that sizing and filling
            // agree.
            var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
            var size = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);            
            // This must be set before Items is passed to Execute; a size of 200 gives both buffers
            // room for 200 values.
            resampledXValues.Capacity = size;
            resampledYValues.Capacity = size;
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);  
            // If Execute leaves 150 entries in resampledIndices, both series report 150 values,
            // even with capacity 200.
            var count = resampledIndices.Count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
        }

        protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, float[] xValues, int[] yValues, int[] y1Values)
        {
            // Gives MergeIndices a destination array of indices.Count entries.
            resampledIndices.Capacity = indices.Count;
            var count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            // Counts are set from the merge result before the copy, so each output reports exactly
            // the merged length.
            resampledIndices.Count = count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
            resampledY1Values.Count = count;
            // Copies at the merged positions held in resampledIndices.Items, so this step depends
            // on MergeIndices having run first.
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
        }
    }
}
