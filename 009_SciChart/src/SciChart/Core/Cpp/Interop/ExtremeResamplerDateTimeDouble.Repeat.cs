/*
 * Wraps a native extreme-value resampler for DateTime X and double Y data behind the managed
 * ExtremeResamplerBase contract. The public constructor creates the native object and owns it, and
 * Dispose or the finalizer deletes it at most once. ResampleInternal asks native code for an
 * output size through UpdateIndices, sizes the X and Y output buffers, then calls Execute with
 * those buffers and the index vector, and sets the counts from that vector. MergeXyyInternal
 * merges indices and copies X, Y and Y1 values at the merged positions. Every native call is
 * followed by a check that rethrows an exception left pending by the native layer.
 */
namespace SciChart.Core.Cpp.Interop {
    using SciChart.Data.Model;
    using SciChart.Data.Numerics.PointResamplers;
    using System;
    using System.Windows;
    using System.Runtime.InteropServices;
    
    
    internal class ExtremeResamplerDateTimeDouble : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<System.DateTime, double>, System.IDisposable {
        
        /// <summary>
        /// Native address tied to this wrapper, so the wrapper stays reachable while a P/Invoke
        /// call holding the handle runs; reset to a zero handle by Dispose.
        /// </summary>
        private System.Runtime.InteropServices.HandleRef swigCPtr;
        
        /// <summary>
        /// True only when this wrapper must delete the native object; Dispose clears it before
        /// deleting, so the delete runs at most once.
        /// </summary>
        protected bool swigCMemOwn;
        
        /// <summary>
        /// With cMemoryOwn false, Dispose only detaches the handle and never deletes the native
        /// object.
        /// </summary>
        internal ExtremeResamplerDateTimeDouble(global::System.IntPtr cPtr, bool cMemoryOwn) {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
        }
        
        /// <summary>
        /// A null wrapper yields a zero handle, so native calls get a null pointer rather than this
        /// method throwing.
        /// </summary>
        internal static System.Runtime.InteropServices.HandleRef getCPtr(ExtremeResamplerDateTimeDouble obj) {
            return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// Falls back to Dispose when it was never called, so an owned native object is still
        /// released on collection.
        /// </summary>
        ~ExtremeResamplerDateTimeDouble() {
            this.Dispose();
        }
        
        /// <summary>
        /// Deletes only when the handle is non-zero and owned, then zeroes the handle; a second
        /// call finds the zero handle and skips straight to suppressing finalization. The lock
        /// serializes concurrent calls on the same instance.
        /// </summary>
        public virtual void Dispose() {
            lock(this) {
                if ((this.swigCPtr.Handle != global::System.IntPtr.Zero)) {
                    if (this.swigCMemOwn) {
                        this.swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerDateTimeDouble(this.swigCPtr);
                    }
                    this.swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
                }
                // Runs even when the handle was already zero, so no finalizer follows any
                // completed Dispose.
                global::System.GC.SuppressFinalize(this);
            }
        }
        
        /// <summary>
        /// The wrapper already holds and owns the new pointer when a pending creation exception is
        /// thrown here.
        /// </summary>
        public ExtremeResamplerDateTimeDouble() : 
                this(SciChartCorePINVOKE.new_ExtremeResamplerDateTimeDouble(), true) {
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Pins both inputs and passes their addresses, with the index vector and args, to native
        /// code; the int result is what ResampleInternal uses as output capacity. A null or empty
        /// array pins to a null pointer, and no lengths are passed.
        /// </summary>
        public virtual int UpdateIndices(SciChart.Core.Cpp.Interop.IntVector indices, System.DateTime[] xInput, double[] yInput, SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
            unsafe {
                fixed (DateTime* pxInput = xInput) {
                    fixed (double* pyInput = yInput) {
                        
                        // The resampling mode travels as its underlying integer.
                        int retVal = SciChartCorePINVOKE.ExtremeResamplerDateTimeDouble_UpdateIndices(swigCPtr, SciChart.Core.Cpp.Interop.IntVector.getCPtr(indices), (System.IntPtr)pxInput, (System.IntPtr)pyInput, (int)actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs.getCPtr(args));
                        // A pending native exception is thrown instead of returning retVal.
                        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                        return retVal;
                    }
                }
            }
        }
        
        /// <summary>
        /// Output arrays go across as bare addresses without lengths, so the caller sizes them
        /// first; ResampleInternal does this by setting Capacity before passing Items.
        /// </summary>
        public virtual void Execute(System.DateTime[] xInput, double[] yInput, double[] xOut, double[] yOut, SciChart.Core.Cpp.Interop.IntVector indicesOut, SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
            unsafe {
                fixed (DateTime* pxInput = xInput) {
                    fixed (double* pyInput = yInput) {
                        fixed (double* pxOut = xOut) {
                            fixed (double* pyOut = yOut) {
                                SciChartCorePINVOKE.ExtremeResamplerDateTimeDouble_Execute(swigCPtr, (System.IntPtr)pxInput, (System.IntPtr)pyInput, (System.IntPtr)pxOut, (System.IntPtr)pyOut, SciChart.Core.Cpp.Interop.IntVector.getCPtr(indicesOut), (int)actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs.getCPtr(args)); 
                                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Static, so no native instance is involved: three inputs, the index array and three
        /// outputs are pinned, and count, inputSize, inputBaseIndex and isCategoryData pass through
        /// unchanged.
        /// </summary>
        public static void CopyValuesByIndices(System.DateTime[] xInput, double[] yInput, double[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
            unsafe {
                fixed (DateTime* pxInput = xInput) {
                    fixed (double* pyInput = yInput) {
                        fixed (double* py1Input = y1Input) {
                            fixed (int* pindices = indices) {
                                fixed (double* pxOut = xOut) {
                                    fixed (double* pyOut = yOut) {
                                        fixed (double* py1Out = y1Out) {
                                            
                                            SciChartCorePINVOKE.ExtremeResamplerDateTimeDouble_CopyValuesByIndices((System.IntPtr)pxInput, (System.IntPtr)pyInput, (System.IntPtr)py1Input, (System.IntPtr)pindices, (System.IntPtr)pxOut, (System.IntPtr)pyOut, (System.IntPtr)py1Out, count, inputSize, inputBaseIndex, isCategoryData);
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
        /// Runs before the first instance is built or a static member such as CopyValuesByIndices
        /// is used, so loading the core library is tried before any native entry point.
        /// </summary>
        static ExtremeResamplerDateTimeDouble()
        {
            CoreDllLoader.TryLoadCoreLibrary();
        }

        protected override void ResampleInternal(Values<Double> resampledXValues, Values<Double> resampledYValues, IntVector resampledIndices, DateTime[] xValues, Double[] yValues, ResamplingArgs args)
        {
            // One mode is derived from args and used by both UpdateIndices and Execute, keeping
            // the two native steps consistent.
            var actualResampleMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
            // The result sizes both outputs; a return of 500 sets both capacities to 500 before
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
            // Counts come from the index vector after Execute, not from newCapacity: capacity 500
            // with 498 vector entries leaves both outputs at Count 498.
            var count = resampledIndices.Count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
        }

        protected override void MergeXyyInternal(
             Values<Double> resampledXValues, Values<Double> resampledYValues,
             Values<Double> resampledY1Values, Values<int> resampledIndices,
            IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData,
             DateTime[] xValues,
             Double[] yValues,
             Double[] y1Values)
        {
            // Room for every incoming index, since MergeIndices receives Items as its destination
            // without a length.
            resampledIndices.Capacity = indices.Count;
            // Returns how many merged indices were placed in resampledIndices.Items, using xySize
            // and xy1Size.
            var count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = count;

            // All three value buffers share the merged count; 12 incoming indices merging to 9
            // gives Count 9 on all four Values.
            resampledXValues.Count = count;
            resampledYValues.Count = count;
            resampledY1Values.Count = count;

            // count, not Capacity, limits how many indexed values are copied into the three double
            // outputs.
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
