/*
 * Wraps a native extreme-value resampler for byte X values and unsigned 64-bit Y values, producing
 * double X and Y outputs. A resample pass calls UpdateIndices for a point count, grows the output
 * buffers to it, and then calls Execute, which writes through pinned pointers. MergeXyyInternal
 * merges two index sets and copies X, Y and Y1 at the merged indices. After each native call any
 * pending native exception is rethrown, and an owned native object is deleted by Dispose or,
 * failing that, the finalizer.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Core.Cpp.Interop
{
    internal class ExtremeResamplerByteUInt64 : ExtremeResamplerBase<byte, ulong>, IDisposable
    {
        /// <summary>
        /// Native object address in a HandleRef, which keeps this wrapper reachable for the
        /// duration of each native call.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// True only for native objects this wrapper must delete.
        /// </summary>
        protected bool swigCMemOwn;

        static ExtremeResamplerByteUInt64()
        {
            // Runs once per type, loading the native library before any native call is made.
            CoreDllLoader.TryLoadCoreLibrary();
        }

        /// <summary>
        /// Adopts an existing native pointer; cMemoryOwn controls whether Dispose frees it.
        /// </summary>
        internal ExtremeResamplerByteUInt64(IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// Creates and owns a new native resampler.
        /// </summary>
        public ExtremeResamplerByteUInt64() : this(SciChartCorePINVOKE.new_ExtremeResamplerByteUInt64(), true)
        {
            // A native construction error is rethrown here as a managed exception.
            if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Releases the native object if the owner never disposed it.
        /// </summary>
        ~ExtremeResamplerByteUInt64()
        {
            Dispose();
        }

        /// <summary>
        /// Produces the count used to size Execute outputs and fills the native index vector
        /// Execute reads.
        /// </summary>
        public unsafe int UpdateIndices(IntVector indices, byte[] xInput, ulong[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args)
        {
            // Pins byte and ulong arrays for the call; their addresses are only valid inside this
            // block.
            fixed (byte* xInputPtr = xInput)
            fixed (ulong* yInputPtr = yInput)
            {
                int result = SciChartCorePINVOKE.ExtremeResamplerByteUInt64_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                    throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return result;
            }
        }

        /// <summary>
        /// xOut and yOut must already be sized from the UpdateIndices count before this runs.
        /// </summary>
        public unsafe void Execute(byte[] xInput, ulong[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args)
        {
            fixed (byte* xInputPtr = xInput)
            fixed (ulong* yInputPtr = yInput)
            fixed (double* xOutPtr = xOut)
            fixed (double* yOutPtr = yOut)
            {
                SciChartCorePINVOKE.ExtremeResamplerByteUInt64_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                    throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Needs no instance; copies byte X and ulong Y/Y1 values at the given indices into double
        /// outputs.
        /// </summary>
        public static unsafe void CopyValuesByIndices(byte[] xInput, ulong[] yInput, ulong[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData)
        {
            fixed (byte* xInputPtr = xInput)
            fixed (ulong* yInputPtr = yInput)
            fixed (ulong* y1InputPtr = y1Input)
            fixed (int* indicesPtr = indices)
            fixed (double* xOutPtr = xOut)
            fixed (double* yOutPtr = yOut)
            fixed (double* y1OutPtr = y1Out)
            {
                SciChartCorePINVOKE.ExtremeResamplerByteUInt64_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                    throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, byte[] xValues, ulong[] yValues, ResamplingArgs args)
        {
            // Resolved once so the index pass and fill pass use the same mode.
            ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
            int count = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
            // Grown before Execute since native code writes through a raw pointer; a count of 300
            // sets each capacity to 300 first.
            resampledXValues.Capacity = count;
            resampledYValues.Capacity = count;
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
            // Final lengths follow the index vector after Execute, not the earlier count.
            int resampledIndicesCount = resampledIndices.Count;
            resampledXValues.Count = resampledIndicesCount;
            resampledYValues.Count = resampledIndicesCount;
        }

        protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, byte[] xValues, ulong[] yValues, ulong[] y1Values)
        {
            // Gives the merge helper one slot per input index before it writes into Items.
            resampledIndices.Capacity = indices.Count;
            // The merged count returned here sets all output lengths and is passed to the copy.
            int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
            resampledY1Values.Count = count;
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
        }

        internal static HandleRef getCPtr(ExtremeResamplerByteUInt64 obj)
        {
            // A null wrapper maps to a zero handle, i.e. a null native pointer.
            return obj != null ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
        }

        public virtual void Dispose()
        {
            // Serializes release so the native delete happens at most once.
            lock (this)
            {
                if (swigCPtr.Handle != IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        // Cleared first, so a second Dispose cannot delete again.
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerByteUInt64(swigCPtr);
                    }
                    // Zeroed regardless of ownership, so no stale address outlives release.
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                // No native resource remains, so the finalizer is not needed.
                GC.SuppressFinalize(this);
            }
        }
    }
}
