/*
 * Wraps a native extreme-value resampler for byte X values and 64-bit integer Y values, with
 * double X and Y outputs. A resample pass asks UpdateIndices for a point count, grows the output
 * buffers to it, then lets Execute write into them through pinned pointers. MergeXyyInternal
 * merges two index sets with a helper and copies X, Y and Y1 by those indices. Each native call is
 * checked for a pending native exception, and the native object lives until Dispose or the
 * finalizer deletes it, if owned.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Core.Cpp.Interop
{
    internal class ExtremeResamplerByteInt64 : ExtremeResamplerBase<byte, long>, IDisposable
    {
        /// <summary>
        /// Native object address; the HandleRef keeps this wrapper reachable while a native call
        /// uses it.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// Set only for native objects this wrapper must delete itself.
        /// </summary>
        protected bool swigCMemOwn;

        static ExtremeResamplerByteInt64()
        {
            // Makes sure the native library is loaded before any native entry point is reached
            // through this type.
            CoreDllLoader.TryLoadCoreLibrary();
        }

        /// <summary>
        /// Wraps a native pointer made elsewhere; cMemoryOwn decides whether Dispose deletes it.
        /// </summary>
        internal ExtremeResamplerByteInt64(IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        public ExtremeResamplerByteInt64() : this(SciChartCorePINVOKE.new_ExtremeResamplerByteInt64(), true)
        {
            // Turns a native construction error into a managed exception.
            if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Fallback release when the owner never calls Dispose.
        /// </summary>
        ~ExtremeResamplerByteInt64()
        {
            Dispose();
        }

        /// <summary>
        /// Returns the resampled point count and fills the native index vector; Execute depends on
        /// both.
        /// </summary>
        public unsafe int UpdateIndices(IntVector indices, byte[] xInput, long[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args)
        {
            // Pins the byte and long arrays so their addresses stay fixed while native code reads
            // them; null or empty arrays give null pointers.
            fixed (byte* xInputPtr = xInput)
            fixed (long* yInputPtr = yInput)
            {
                int result = SciChartCorePINVOKE.ExtremeResamplerByteInt64_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                    throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return result;
            }
        }

        /// <summary>
        /// Writes resampled points into xOut and yOut, which must already be sized from the
        /// UpdateIndices count.
        /// </summary>
        public unsafe void Execute(byte[] xInput, long[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args)
        {
            fixed (byte* xInputPtr = xInput)
            fixed (long* yInputPtr = yInput)
            fixed (double* xOutPtr = xOut)
            fixed (double* yOutPtr = yOut)
            {
                SciChartCorePINVOKE.ExtremeResamplerByteInt64_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                    throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Needs no instance; reads byte X and long Y/Y1 and writes double outputs at the given
        /// indices.
        /// </summary>
        public static unsafe void CopyValuesByIndices(byte[] xInput, long[] yInput, long[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData)
        {
            fixed (byte* xInputPtr = xInput)
            fixed (long* yInputPtr = yInput)
            fixed (long* y1InputPtr = y1Input)
            fixed (int* indicesPtr = indices)
            fixed (double* xOutPtr = xOut)
            fixed (double* yOutPtr = yOut)
            fixed (double* y1OutPtr = y1Out)
            {
                SciChartCorePINVOKE.ExtremeResamplerByteInt64_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                    throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, byte[] xValues, long[] yValues, ResamplingArgs args)
        {
            // One mode, resolved once, governs both native passes.
            ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
            int count = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
            // Set before Execute because native code writes through a raw pointer with no length;
            // a count of 1000 sets each capacity to 1000 first.
            resampledXValues.Capacity = count;
            resampledYValues.Capacity = count;
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
            // Visible lengths come from the index vector after Execute, not from the earlier
            // count.
            int resampledIndicesCount = resampledIndices.Count;
            resampledXValues.Count = resampledIndicesCount;
            resampledYValues.Count = resampledIndicesCount;
        }

        protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, byte[] xValues, long[] yValues, long[] y1Values)
        {
            // Gives the merge helper one slot per input index before it writes into Items.
            resampledIndices.Capacity = indices.Count;
            // The returned count sets all four output lengths and bounds the copy below.
            int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
            resampledY1Values.Count = count;
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
        }

        internal static HandleRef getCPtr(ExtremeResamplerByteInt64 obj)
        {
            // Null maps to a zero handle, seen natively as a null pointer.
            return obj != null ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
        }

        public virtual void Dispose()
        {
            // Guards the ownership flag and handle so concurrent release deletes once.
            lock (this)
            {
                if (swigCPtr.Handle != IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        // Cleared first, so repeated calls never delete twice.
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerByteInt64(swigCPtr);
                    }
                    // Dropped even when not owned, so no stale address is reused.
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                // The finalizer would only repeat this work.
                GC.SuppressFinalize(this);
            }
        }
    }
}
