/*
 * Wraps a native extreme-value resampler for DateTime X and UInt16 Y data behind
 * ExtremeResamplerBase, producing double X and Y outputs. The public constructor creates and owns
 * the native object, and Dispose or the finalizer deletes it at most once. ResampleInternal
 * obtains an output size from UpdateIndices, sizes the X and Y buffers, runs Execute with them and
 * the index vector, and sets counts from that vector. MergeXyyInternal merges indices and copies
 * X, Y and Y1 values at the merged positions into double buffers. Each native call is followed by
 * rethrowing any exception the native layer left pending.
 */
namespace SciChart.Core.Cpp.Interop {
    using SciChart.Data.Model;
    using SciChart.Data.Numerics.PointResamplers;
    using System;
    using System.Windows;
    using System.Runtime.InteropServices;
    
    
    internal class ExtremeResamplerDateTimeUInt16 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<System.DateTime, UInt16>, System.IDisposable {
        
        /// <summary>
        /// Native address tied to this wrapper so it stays reachable during P/Invoke calls that
        /// receive the handle; zeroed by Dispose.
        /// </summary>
        private System.Runtime.InteropServices.HandleRef swigCPtr;
        
        /// <summary>
        /// Marks ownership of the native object; cleared before the delete, so the delete happens
        /// at most once.
        /// </summary>
        protected bool swigCMemOwn;
        
        /// <summary>
        /// With cMemoryOwn false, Dispose only detaches the handle and never deletes the native
        /// object.
        /// </summary>
        internal ExtremeResamplerDateTimeUInt16(global::System.IntPtr cPtr, bool cMemoryOwn) {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
        }
        
        /// <summary>
        /// A null wrapper maps to a zero handle, so native callers receive a null pointer instead
        /// of an exception here.
        /// </summary>
        internal static System.Runtime.InteropServices.HandleRef getCPtr(ExtremeResamplerDateTimeUInt16 obj) {
            return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
        }
        
        /// <summary>
        /// Calls Dispose when it was skipped, so an owned native object is freed on collection.
        /// </summary>
        ~ExtremeResamplerDateTimeUInt16() {
            this.Dispose();
        }
        
        /// <summary>
        /// Deletes only for a non-zero, owned handle and then zeroes the handle; repeat calls fall
        /// through to suppressing finalization. The lock serializes concurrent calls on one
        /// instance.
        /// </summary>
        public virtual void Dispose() {
            lock(this) {
                if ((this.swigCPtr.Handle != global::System.IntPtr.Zero)) {
                    if (this.swigCMemOwn) {
                        this.swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerDateTimeUInt16(this.swigCPtr);
                    }
                    this.swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
                }
                // Executed even for an already zero handle, so no finalizer follows a completed
                // Dispose.
                global::System.GC.SuppressFinalize(this);
            }
        }
        
        /// <summary>
        /// If creation left an exception pending, it is thrown after this wrapper already owns the
        /// new pointer.
        /// </summary>
        public ExtremeResamplerDateTimeUInt16() : 
                this(SciChartCorePINVOKE.new_ExtremeResamplerDateTimeUInt16(), true) {
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }
        
        /// <summary>
        /// Pins the DateTime and ushort inputs and passes their addresses, the index vector and
        /// args to native code; ResampleInternal treats the int result as output capacity. Null or
        /// empty arrays pin to a null pointer, and no lengths are passed.
        /// </summary>
        public int UpdateIndices(SciChart.Core.Cpp.Interop.IntVector indices, System.DateTime[] xInput, ushort[] yInput, SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
            unsafe {
                fixed (DateTime* pxInput = xInput) {
                    fixed (ushort* pyInput = yInput) {
                        
                        // The mode is passed as its underlying integer.
                        int retVal = SciChartCorePINVOKE.ExtremeResamplerDateTimeUInt16_UpdateIndices(swigCPtr, SciChart.Core.Cpp.Interop.IntVector.getCPtr(indices), (System.IntPtr)pxInput, (System.IntPtr)pyInput, (int)actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs.getCPtr(args));
                        // A pending native exception is thrown instead of returning retVal.
                        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                        return retVal;
                    }
                }
            }
        }
        
        /// <summary>
        /// The ushort Y input pairs with double outputs sent as bare addresses, so ResampleInternal
        /// sets their Capacity before passing Items.
        /// </summary>
        public void Execute(System.DateTime[] xInput, ushort[] yInput, double[] xOut, double[] yOut, SciChart.Core.Cpp.Interop.IntVector indicesOut, SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
            unsafe {
                fixed (DateTime* pxInput = xInput) {
                    fixed (ushort* pyInput = yInput) {
                        fixed (double* pxOut = xOut) {
                            fixed (double* pyOut = yOut) {
                                SciChartCorePINVOKE.ExtremeResamplerDateTimeUInt16_Execute(swigCPtr, (System.IntPtr)pxInput, (System.IntPtr)pyInput, (System.IntPtr)pxOut, (System.IntPtr)pyOut, SciChart.Core.Cpp.Interop.IntVector.getCPtr(indicesOut), (int)actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs.getCPtr(args)); 
                                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Static and instance-free: ushort Y and Y1 inputs are pinned with the index array and
        /// three double outputs, and count, inputSize, inputBaseIndex and isCategoryData pass
        /// through unchanged.
        /// </summary>
        public static void CopyValuesByIndices(System.DateTime[] xInput, ushort[] yInput, ushort[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
            unsafe {
                fixed (DateTime* pxInput = xInput) {
                    fixed (ushort* pyInput = yInput) {
                        fixed (ushort* py1Input = y1Input) {
                            fixed (int* pindices = indices) {
                                fixed (double* pxOut = xOut) {
                                    fixed (double* pyOut = yOut) {
                                        fixed (double* py1Out = y1Out) {
                                            
                                            SciChartCorePINVOKE.ExtremeResamplerDateTimeUInt16_CopyValuesByIndices((System.IntPtr)pxInput, (System.IntPtr)pyInput, (System.IntPtr)py1Input, (System.IntPtr)pindices, (System.IntPtr)pxOut, (System.IntPtr)pyOut, (System.IntPtr)py1Out, count, inputSize, inputBaseIndex, isCategoryData);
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
        /// Runs before the first instance or static member use, so loading the core library is
        /// tried before any native entry point.
        /// </summary>
        static ExtremeResamplerDateTimeUInt16()
        {
            CoreDllLoader.TryLoadCoreLibrary();
        }

        protected override void ResampleInternal(Values<Double> resampledXValues, Values<Double> resampledYValues, IntVector resampledIndices, DateTime[] xValues, UInt16[] yValues, ResamplingArgs args)
        {
            // A single mode derived from args feeds both UpdateIndices and Execute so the two
            // native steps agree.
            var actualResampleMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
            // The result sizes both outputs; a return of 600 gives both a capacity of 600 before
            // Execute.
            var newCapacity = UpdateIndices(resampledIndices, xValues, yValues, actualResampleMode, args);
            resampledXValues.Capacity = newCapacity;
            resampledYValues.Capacity = newCapacity;
            // Items is read only after both Capacity setters, so Execute gets the buffers at their
            // new capacity.
            Execute(xValues,
                    yValues,
                    resampledXValues.Items,
                    resampledYValues.Items,
                    resampledIndices,
                    actualResampleMode,
                    args);
            // Counts follow the index vector after Execute, not newCapacity: capacity 600 with 594
            // entries leaves both outputs at 594.
            var count = resampledIndices.Count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
        }

        protected override void MergeXyyInternal(
             Values<Double> resampledXValues, Values<Double> resampledYValues,
             Values<Double> resampledY1Values, Values<int> resampledIndices,
            IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData,
             DateTime[] xValues,
             UInt16[] yValues,
             UInt16[] y1Values)
        {
            // Room for every incoming index, since MergeIndices receives Items as its destination
            // with no length.
            resampledIndices.Capacity = indices.Count;
            // Returns the number of merged indices written into resampledIndices.Items, based on
            // xySize and xy1Size.
            var count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = count;

            // The three value buffers share the merged count; 10 incoming indices merging to 6
            // gives Count 6 on all four Values.
            resampledXValues.Count = count;
            resampledYValues.Count = count;
            resampledY1Values.Count = count;

            // count, not Capacity, bounds the copy of indexed ushort values into the three double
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
