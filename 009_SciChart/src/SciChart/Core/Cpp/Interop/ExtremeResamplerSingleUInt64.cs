/*
 * Wraps a native resampler for series with float X values and ulong Y values, producing double X
 * and Y arrays. ResampleInternal calls UpdateIndices to size the output buffers, then Execute to
 * fill them and the index vector, and it trims both counts to the index count. MergeXyyInternal
 * merges an index set and copies X, Y and Y1 at those positions through the static
 * CopyValuesByIndices. Dispose, or the finalizer as a fallback, releases the native object behind
 * swigCPtr when this wrapper owns it.
 */
namespace SciChart.Core.Cpp.Interop {
    
    using System;
    using System.Runtime.InteropServices;
    using SciChart.Data.Model;
    using SciChart.Data.Numerics.PointResamplers;
    
    /// <summary>
    /// Connects the float/ulong native entry points to the ExtremeResamplerBase workflow.
    /// </summary>
    internal class ExtremeResamplerSingleUInt64 : ExtremeResamplerBase<float, ulong>, IDisposable {
        /// <summary>
        /// Native object address, held in a HandleRef so that this wrapper stays alive across each
        /// native call that uses it.
        /// </summary>
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;
        
        /// <summary>
        /// Takes an existing pointer; when cMemoryOwn is false, the wrapper never deletes it.
        /// </summary>
        internal ExtremeResamplerSingleUInt64(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        internal static HandleRef getCPtr(ExtremeResamplerSingleUInt64 obj) {
            // A null wrapper becomes a zero handle when it is passed to native code.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        ~ExtremeResamplerSingleUInt64() {
            // Fallback release when Dispose was never called.
            Dispose();
        }
        
        public virtual void Dispose() {
            lock(this) {
                // A zero handle means the object was already released, so repeated Dispose calls
                // stop here.
                if ((swigCPtr.Handle != IntPtr.Zero)) {
                    if (swigCMemOwn) {
                        // Cleared before the delete so that the native object can be deleted only
                        // once.
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerSingleUInt64(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                // Finalization is suppressed even when nothing was deleted.
                System.GC.SuppressFinalize(this);
            }
        }
        
        public ExtremeResamplerSingleUInt64() : 
                this(SciChartCorePINVOKE.new_ExtremeResamplerSingleUInt64(), true) {
            // A pending native error from construction is rethrown before the object can be used.
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Its result sizes the X and Y output buffers, and indices flows on to Execute.
        /// </summary>
        public int UpdateIndices(IntVector indices, float[] xInput, ulong[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
            unsafe {
                fixed(float* __xInputPtr = xInput ) {
                  // Pins the ulong Y array alongside X; an empty array becomes a null pointer.
                  fixed(ulong* __yInputPtr = yInput ) {
                    int ret = SciChartCorePINVOKE.ExtremeResamplerSingleUInt64_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)__xInputPtr, (IntPtr)__yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                    return ret;
                  }
                }
            }
        }
        
        /// <summary>
        /// ResampleInternal calls this only after the output capacities have been set from
        /// UpdateIndices.
        /// </summary>
        public void Execute(float[] xInput, ulong[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
            unsafe {
                fixed(float* __xInputPtr = xInput ) {
                  fixed(ulong* __yInputPtr = yInput ) {
                    fixed(double* __xOutPtr = xOut ) {
                      fixed(double* __yOutPtr = yOut ) {
                        SciChartCorePINVOKE.ExtremeResamplerSingleUInt64_Execute(swigCPtr, (IntPtr)__xInputPtr, (IntPtr)__yInputPtr, (IntPtr)__xOutPtr, (IntPtr)__yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                      }
                    }
                  }
                }
            }
        }
        
        /// <summary>
        /// Static native copy; count, inputSize, inputBaseIndex and isCategoryData are forwarded as
        /// they are.
        /// </summary>
        public static void CopyValuesByIndices(float[] xInput, ulong[] yInput, ulong[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
            unsafe {
                fixed(float* __xInputPtr = xInput ) {
                  fixed(ulong* __yInputPtr = yInput ) {
                    fixed(ulong* __y1InputPtr = y1Input ) {
                      fixed(int* __indicesPtr = indices ) {
                        fixed(double* __xOutPtr = xOut ) {
                          fixed(double* __yOutPtr = yOut ) {
                            fixed(double* __y1OutPtr = y1Out ) {
                              SciChartCorePINVOKE.ExtremeResamplerSingleUInt64_CopyValuesByIndices((IntPtr)__xInputPtr, (IntPtr)__yInputPtr, (IntPtr)__y1InputPtr, (IntPtr)__indicesPtr, (IntPtr)__xOutPtr, (IntPtr)__yOutPtr, (IntPtr)__y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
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
        /// Runs before any member of the type is used, so the core library load comes first.
        /// </summary>
        static ExtremeResamplerSingleUInt64() 
        {
            CoreDllLoader.TryLoadCoreLibrary();
        }

        protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, float[] xValues, ulong[] yValues, ResamplingArgs args) 
        { 
            // The same derived mode goes to both passes so that sizing and filling match.
            var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
            var size = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);            
            // Set before Items is read: a size of 320 gives both buffers room for 320 values.
            resampledXValues.Capacity = size;
            resampledYValues.Capacity = size;
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);  
            // Lengths follow the index vector: 300 indices after Execute gives 300 values per
            // series.
            var count = resampledIndices.Count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
        }

        protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, float[] xValues, ulong[] yValues, ulong[] y1Values)
        {
            // Gives MergeIndices a destination with capacity indices.Count.
            resampledIndices.Capacity = indices.Count;
            // The returned merged count sets every output length, so 4 means four values in each.
            var count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
            resampledY1Values.Count = count;
            // Copies the ulong inputs at the merged positions after the counts are set, using the
            // array filled by MergeIndices.
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
        }
    }
}
