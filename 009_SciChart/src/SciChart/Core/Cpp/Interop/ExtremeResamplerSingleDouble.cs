/*
 * Wraps a native resampler for series with float X values and double Y values, writing double X
 * and Y output. ResampleInternal calls UpdateIndices for an output size, sizes the output buffers
 * from it, then runs Execute and trims both counts to the index count that Execute leaves.
 * MergeXyyInternal merges an index set and copies X, Y and Y1 values at those positions through
 * the static CopyValuesByIndices. The native object sits behind swigCPtr until Dispose or the
 * finalizer releases it.
 */
namespace SciChart.Core.Cpp.Interop {
    
    using System;
    using System.Runtime.InteropServices;
    using SciChart.Data.Model;
    using SciChart.Data.Numerics.PointResamplers;
    
    internal class ExtremeResamplerSingleDouble : ExtremeResamplerBase<float, double>, IDisposable {
        /// <summary>
        /// Native object address; HandleRef keeps this wrapper reachable until a P/Invoke using it
        /// returns, so the finalizer cannot run mid-call.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// True while this wrapper must delete the native object; Dispose clears it so the delete
        /// runs at most once.
        /// </summary>
        protected bool swigCMemOwn;
        
        /// <summary>
        /// Adopts an existing native pointer; with cMemoryOwn false, Dispose only drops the handle
        /// and never deletes the native object.
        /// </summary>
        internal ExtremeResamplerSingleDouble(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        /// <summary>
        /// A null wrapper maps to a zero handle, so callers can pass null through to native code
        /// without a check.
        /// </summary>
        internal static HandleRef getCPtr(ExtremeResamplerSingleDouble obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
        
        ~ExtremeResamplerSingleDouble() {
            Dispose();
        }
        
        public virtual void Dispose() {
            // The lock serialises Dispose against the finalizer and other threads; a repeat call
            // finds a zero handle and does nothing more than suppress finalization.
            lock(this) {
                if ((swigCPtr.Handle != IntPtr.Zero)) {
                    if (swigCMemOwn) {
                        // Cleared before the delete so that a repeated call cannot delete the same
                        // object twice.
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerSingleDouble(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                System.GC.SuppressFinalize(this);
            }
        }
        
        public ExtremeResamplerSingleDouble() : 
                this(SciChartCorePINVOKE.new_ExtremeResamplerSingleDouble(), true) {
            // A failure raised during native construction is left as a pending exception, and
            // rethrowing it here stops a broken wrapper from being returned.
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }
        
        public int UpdateIndices(IntVector indices, float[] xInput, double[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
            unsafe {
                // fixed pins each array so the garbage collector cannot move it while native code
                // reads through the raw pointer; a null or empty array yields a null pointer.
                fixed(float* __xInputPtr = xInput ) {
                  fixed(double* __yInputPtr = yInput ) {
                    int ret = SciChartCorePINVOKE.ExtremeResamplerSingleDouble_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)__xInputPtr, (IntPtr)__yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                    return ret;
                  }
                }
            }
        }
        
        /// <summary>
        /// ResampleInternal sizes xOut and yOut from the UpdateIndices result before it calls this
        /// method, and it uses the same mode for both calls.
        /// </summary>
        public void Execute(float[] xInput, double[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
            unsafe {
                fixed(float* __xInputPtr = xInput ) {
                  fixed(double* __yInputPtr = yInput ) {
                    fixed(double* __xOutPtr = xOut ) {
                      fixed(double* __yOutPtr = yOut ) {
                        SciChartCorePINVOKE.ExtremeResamplerSingleDouble_Execute(swigCPtr, (IntPtr)__xInputPtr, (IntPtr)__yInputPtr, (IntPtr)__xOutPtr, (IntPtr)__yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                      }
                    }
                  }
                }
            }
        }
        
        /// <summary>
        /// Static, so no native instance is needed; all seven pinned arrays and the four scalars
        /// pass unchanged to the native copy.
        /// </summary>
        public static void CopyValuesByIndices(float[] xInput, double[] yInput, double[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
            unsafe {
                fixed(float* __xInputPtr = xInput ) {
                  fixed(double* __yInputPtr = yInput ) {
                    fixed(double* __y1InputPtr = y1Input ) {
                      fixed(int* __indicesPtr = indices ) {
                        fixed(double* __xOutPtr = xOut ) {
                          fixed(double* __yOutPtr = yOut ) {
                            fixed(double* __y1OutPtr = y1Out ) {
                              SciChartCorePINVOKE.ExtremeResamplerSingleDouble_CopyValuesByIndices((IntPtr)__xInputPtr, (IntPtr)__yInputPtr, (IntPtr)__y1InputPtr, (IntPtr)__indicesPtr, (IntPtr)__xOutPtr, (IntPtr)__yOutPtr, (IntPtr)__y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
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
        /// Runs once before the type is first used, so the core library load is attempted before
        /// any native entry point is reached.
        /// </summary>
        static ExtremeResamplerSingleDouble() 
        {
            CoreDllLoader.TryLoadCoreLibrary();
        }

        protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, float[] xValues, double[] yValues, ResamplingArgs args) 
        { 
            var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
            var size = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);            
            // Capacity is set before Items is read below, so the buffers handed to Execute are
            // sized from this result; a size of 500 gives both a capacity of 500.
            resampledXValues.Capacity = size;
            resampledYValues.Capacity = size;
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);  
            // Counts come from the index vector after Execute, not from size: if 480 indices
            // remain, both series report 480 values.
            var count = resampledIndices.Count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
        }

        protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, float[] xValues, double[] yValues, double[] y1Values)
        {
            // Sizes the merged index buffer to indices.Count before MergeIndices writes into its
            // Items.
            resampledIndices.Capacity = indices.Count;
            // MergeIndices returns how many merged indices it wrote; if it returns 5, all four
            // counts become 5 and five values are copied per output.
            var count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
            resampledY1Values.Count = count;
            // Reads resampledIndices.Items, so it has to run after MergeIndices has filled that
            // array.
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
        }
    }
}
