/*
 * Wraps a native extreme-value resampler for DateTime X and float Y data behind
 * ExtremeResamplerBase, producing double X and Y outputs. The public constructor creates and owns
 * the native object, and Dispose or the finalizer deletes it at most once. ResampleInternal gets
 * an output size from UpdateIndices, sizes the X and Y buffers, calls Execute with them and the
 * index vector, then sets counts from that vector. MergeXyyInternal merges indices and copies X, Y
 * and Y1 values at the merged positions. Each native call is followed by rethrowing any exception
 * the native layer left pending.
 */
namespace SciChart.Core.Cpp.Interop {
    using SciChart.Data.Model;
    using SciChart.Data.Numerics.PointResamplers;
    using System;
    using System.Windows;
    using System.Runtime.InteropServices;
    
    
    internal class ExtremeResamplerDateTimeSingle : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<System.DateTime, float>, System.IDisposable {
        
        /// <summary>
        /// Native address tied to this wrapper, so the wrapper stays reachable while a P/Invoke
        /// call holding the handle runs; reset to zero by Dispose.
        /// </summary>
        private System.Runtime.InteropServices.HandleRef swigCPtr;
        
        /// <summary>
        /// True only while this wrapper must delete the native object; Dispose clears it first, so
        /// the delete runs at most once.
        /// </summary>
        protected bool swigCMemOwn;
        
        /// <summary>
        /// With cMemoryOwn false, Dispose detaches the handle without deleting the native object.
        /// </summary>
        internal ExtremeResamplerDateTimeSingle(global::System.IntPtr cPtr, bool cMemoryOwn) {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
        }
        
        /// <summary>
        /// A null wrapper yields a zero handle, so native calls get a null pointer rather than this
        /// throwing.
        /// </summary>
        internal static System.Runtime.InteropServices.HandleRef getCPtr(ExtremeResamplerDateTimeSingle obj) {
            return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// Falls back to Dispose if it was never called, so an owned native object is released on
        /// collection.
        /// </summary>
        ~ExtremeResamplerDateTimeSingle() {
            this.Dispose();
        }
        
        /// <summary>
        /// Deletes only for a non-zero, owned handle, then zeroes it; a second call skips straight
        /// to suppressing finalization. The lock serializes concurrent calls on the same instance.
        /// </summary>
        public virtual void Dispose() {
            lock(this) {
                if ((this.swigCPtr.Handle != global::System.IntPtr.Zero)) {
                    if (this.swigCMemOwn) {
                        this.swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerDateTimeSingle(this.swigCPtr);
                    }
                    this.swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
                }
                // Runs even when the handle was already zero, so no finalizer follows any
                // completed Dispose.
                global::System.GC.SuppressFinalize(this);
            }
        }
        
        /// <summary>
        /// The wrapper already owns the new pointer when a pending creation exception is thrown
        /// here.
        /// </summary>
        public ExtremeResamplerDateTimeSingle() : 
                this(SciChartCorePINVOKE.new_ExtremeResamplerDateTimeSingle(), true) {
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Pins both inputs and passes their addresses, the index vector and args to native code;
        /// the int result is used by ResampleInternal as output capacity. A null or empty array
        /// pins to a null pointer, and no lengths are passed.
        /// </summary>
        public virtual int UpdateIndices(SciChart.Core.Cpp.Interop.IntVector indices, System.DateTime[] xInput, float[] yInput, SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
            unsafe {
                fixed (DateTime* pxInput = xInput) {
                    fixed (float* pyInput = yInput) {
                        
                        // The resampling mode travels as its underlying integer.
                        int retVal = SciChartCorePINVOKE.ExtremeResamplerDateTimeSingle_UpdateIndices(swigCPtr, SciChart.Core.Cpp.Interop.IntVector.getCPtr(indices), (System.IntPtr)pxInput, (System.IntPtr)pyInput, (int)actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs.getCPtr(args));
                        // A pending native exception is thrown instead of returning retVal.
                        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                        return retVal;
                    }
                }
            }
        }
        
        /// <summary>
        /// Float Y input pairs with double outputs sent as bare addresses without lengths;
        /// ResampleInternal sizes them through Capacity before passing Items.
        /// </summary>
        public virtual void Execute(System.DateTime[] xInput, float[] yInput, double[] xOut, double[] yOut, SciChart.Core.Cpp.Interop.IntVector indicesOut, SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
            unsafe {
                fixed (DateTime* pxInput = xInput) {
                    fixed (float* pyInput = yInput) {
                        fixed (double* pxOut = xOut) {
                            fixed (double* pyOut = yOut) {
                                SciChartCorePINVOKE.ExtremeResamplerDateTimeSingle_Execute(swigCPtr, (System.IntPtr)pxInput, (System.IntPtr)pyInput, (System.IntPtr)pxOut, (System.IntPtr)pyOut, SciChart.Core.Cpp.Interop.IntVector.getCPtr(indicesOut), (int)actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs.getCPtr(args)); 
                                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Static, so no native instance is used: float Y and Y1 inputs, the index array and three
        /// double outputs are pinned, and count, inputSize, inputBaseIndex and isCategoryData pass
        /// through unchanged.
        /// </summary>
        public static void CopyValuesByIndices(System.DateTime[] xInput, float[] yInput, float[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
            unsafe {
                fixed (DateTime* pxInput = xInput) {
                    fixed (float* pyInput = yInput) {
                        fixed (float* py1Input = y1Input) {
                            fixed (int* pindices = indices) {
                                fixed (double* pxOut = xOut) {
                                    fixed (double* pyOut = yOut) {
                                        fixed (double* py1Out = y1Out) {
                                            
                                            SciChartCorePINVOKE.ExtremeResamplerDateTimeSingle_CopyValuesByIndices((System.IntPtr)pxInput, (System.IntPtr)pyInput, (System.IntPtr)py1Input, (System.IntPtr)pindices, (System.IntPtr)pxOut, (System.IntPtr)pyOut, (System.IntPtr)py1Out, count, inputSize, inputBaseIndex, isCategoryData);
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
        /// Runs before the first instance is built or a static member is used, so loading the core
        /// library is tried before any native entry point.
        /// </summary>
        static ExtremeResamplerDateTimeSingle()
        {
            CoreDllLoader.TryLoadCoreLibrary();
        }

        protected override void ResampleInternal(Values<Double> resampledXValues, Values<Double> resampledYValues, IntVector resampledIndices, DateTime[] xValues, Single[] yValues, ResamplingArgs args)
        {
            // One mode derived from args is passed to both UpdateIndices and Execute, keeping the
            // two native steps consistent.
            var actualResampleMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
            // The result sizes both outputs; a return of 250 sets both capacities to 250 before
            // Execute.
            var newCapacity = UpdateIndices(resampledIndices, xValues, yValues, actualResampleMode, args);
            resampledXValues.Capacity = newCapacity;
            resampledYValues.Capacity = newCapacity;
            // Items is read only after both Capacity setters ran, so Execute receives the buffers
            // at their new capacity.
            Execute(xValues,
                    yValues,
                    resampledXValues.Items,
                    resampledYValues.Items,
                    resampledIndices,
                    actualResampleMode,
                    args);
            // Counts come from the index vector after Execute, not newCapacity: capacity 250 with
            // 247 entries leaves both outputs at Count 247.
            var count = resampledIndices.Count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
        }

        protected override void MergeXyyInternal(
             Values<Double> resampledXValues, Values<Double> resampledYValues,
             Values<Double> resampledY1Values, Values<int> resampledIndices,
            IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData,
             DateTime[] xValues,
             Single[] yValues,
             Single[] y1Values)
        {
            // Room for every incoming index, since MergeIndices receives Items as its destination
            // without a length.
            resampledIndices.Capacity = indices.Count;
            // Returns how many merged indices were placed in resampledIndices.Items, using xySize
            // and xy1Size.
            var count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = count;

            // All three value buffers share the merged count; 16 incoming indices merging to 11
            // gives Count 11 on all four Values.
            resampledXValues.Count = count;
            resampledYValues.Count = count;
            resampledY1Values.Count = count;

            // count, not Capacity, limits how many indexed float values are copied into the three
            // double outputs.
            CopyValuesByIndices(
                xValues,
                yValues,
                y1Values,
                resampledIndices.Items,
                resampledXValues.Items,
                resampledYValues.Items,
                resampledY1Values.Items,
                count,
                inputSize,
                inputBaseIndex,
                isCategoryData);
        }
    }
}
