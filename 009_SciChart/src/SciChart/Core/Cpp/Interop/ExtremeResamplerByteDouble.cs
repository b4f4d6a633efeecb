/*
 * Wraps a native extreme-value resampler that reads byte X values and double Y values and writes
 * double X and Y outputs. A resample pass calls UpdateIndices to get a point count, sizes the
 * output buffers from it, then calls Execute to fill them through pinned pointers.
 * MergeXyyInternal merges two index sets with a helper and copies X, Y and Y1 values at the merged
 * indices. Every native call is followed by a check for an exception the native side left pending,
 * which is rethrown here.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Core.Cpp.Interop
{
    internal class ExtremeResamplerByteDouble : ExtremeResamplerBase<byte, double>, IDisposable
    {
        /// <summary>
        /// Native object address; passing this wrapper as the HandleRef owner keeps it reachable
        /// during each native call, so the finalizer cannot free the object mid-call.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// True only when this wrapper owns the native object; decides whether Dispose deletes it
        /// or just forgets it.
        /// </summary>
        protected bool swigCMemOwn;

        /// <summary>
        /// Runs before the type is first used, so the native library is loaded before any native
        /// call below.
        /// </summary>
        static ExtremeResamplerByteDouble()
        {
            CoreDllLoader.TryLoadCoreLibrary();
        }

        /// <summary>
        /// Wraps an existing native pointer; with cMemoryOwn false, Dispose never deletes the
        /// object.
        /// </summary>
        internal ExtremeResamplerByteDouble(IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        public ExtremeResamplerByteDouble() : this(SciChartCorePINVOKE.new_ExtremeResamplerByteDouble(), true)
        {
            // Native errors are recorded rather than thrown across the boundary, so each call is
            // followed by this check to rethrow them.
            if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }

        ~ExtremeResamplerByteDouble()
        {
            Dispose();
        }

        /// <summary>
        /// Fills the native index vector and returns the count the caller uses to size output
        /// buffers before Execute.
        /// </summary>
        public unsafe int UpdateIndices(IntVector indices, byte[] xInput, double[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args)
        {
            // Pinning stops the garbage collector moving the arrays while native code reads
            // through the pointers; a null or empty array yields a null pointer.
            fixed (byte* xInputPtr = xInput)
            fixed (double* yInputPtr = yInput)
            {
                int result = SciChartCorePINVOKE.ExtremeResamplerByteDouble_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                    throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return result;
            }
        }

        /// <summary>
        /// The output arrays carry no length across the boundary, so the caller sizes them
        /// beforehand from the UpdateIndices count.
        /// </summary>
        public unsafe void Execute(byte[] xInput, double[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args)
        {
            fixed (byte* xInputPtr = xInput)
            fixed (double* yInputPtr = yInput)
            fixed (double* xOutPtr = xOut)
            fixed (double* yOutPtr = yOut)
            {
                SciChartCorePINVOKE.ExtremeResamplerByteDouble_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                    throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Static, so no native resampler instance is needed; the outputs are double arrays
        /// whatever the input element types.
        /// </summary>
        public static unsafe void CopyValuesByIndices(byte[] xInput, double[] yInput, double[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData)
        {
            fixed (byte* xInputPtr = xInput)
            fixed (double* yInputPtr = yInput)
            fixed (double* y1InputPtr = y1Input)
            fixed (int* indicesPtr = indices)
            fixed (double* xOutPtr = xOut)
            fixed (double* yOutPtr = yOut)
            fixed (double* y1OutPtr = y1Out)
            {
                SciChartCorePINVOKE.ExtremeResamplerByteDouble_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                    throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, byte[] xValues, double[] yValues, ResamplingArgs args)
        {
            // Resolved once and passed to both native calls so the index pass and the fill pass
            // use the same mode.
            ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
            int count = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
            // Must happen before Execute because Items is handed over as a raw pointer; a count of
            // 500 sets both capacities to 500 before any value is written.
            resampledXValues.Capacity = count;
            resampledYValues.Capacity = count;
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
            // The visible length comes from the index vector as Execute left it, not from the
            // earlier count.
            int resampledIndicesCount = resampledIndices.Count;
            resampledXValues.Count = resampledIndicesCount;
            resampledYValues.Count = resampledIndicesCount;
        }

        protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, byte[] xValues, double[] yValues, double[] y1Values)
        {
            // Gives the merge helper one slot per input index, since it writes straight into
            // Items.
            resampledIndices.Capacity = indices.Count;
            int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
            resampledY1Values.Count = count;
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
        }

        /// <summary>
        /// A null wrapper maps to a zero handle, which reaches native code as a null pointer.
        /// </summary>
        internal static HandleRef getCPtr(ExtremeResamplerByteDouble obj)
        {
            return obj != null ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
        }

        public virtual void Dispose()
        {
            // Keeps the finalizer and other threads from running the native delete twice.
            lock (this)
            {
                if (swigCPtr.Handle != IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        // Cleared before deleting, so a later Dispose cannot delete again.
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerByteDouble(swigCPtr);
                    }
                    // Zeroed even when not owned, so later calls pass a null handle rather than a
                    // stale address.
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                GC.SuppressFinalize(this);
            }
        }
    }
}
