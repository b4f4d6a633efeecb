/*
 * Wraps a native extreme-value resampler for byte X values and single-precision Y values, writing
 * double X and Y outputs. ResampleInternal drives two ordered native steps: UpdateIndices yields a
 * count, the outputs are sized to it, then Execute fills them. MergeXyyInternal merges two index
 * sets and copies X, Y and Y1 values at those indices via the static CopyValuesByIndices. Every
 * native call is followed by rethrowing any exception the native side left pending, and the native
 * object is deleted by Dispose or the finalizer when owned.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Core.Cpp.Interop
{
    internal class ExtremeResamplerByteSingle : ExtremeResamplerBase<byte, float>, IDisposable
    {
        /// <summary>
        /// Native resampler address; wrapping it in a HandleRef keeps this object alive through
        /// each native call.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// Whether Dispose deletes the native object or only drops the handle.
        /// </summary>
        protected bool swigCMemOwn;

        static ExtremeResamplerByteSingle()
        {
            // Loads the native library before this type makes any native call.
            CoreDllLoader.TryLoadCoreLibrary();
        }

        /// <summary>
        /// Wraps an existing native pointer, taking ownership only when cMemoryOwn is true.
        /// </summary>
        internal ExtremeResamplerByteSingle(IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// Allocates a new native resampler owned by this wrapper.
        /// </summary>
        public ExtremeResamplerByteSingle() : this(SciChartCorePINVOKE.new_ExtremeResamplerByteSingle(), true)
        {
            // Rethrows a native construction error as a managed exception.
            if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Frees the native object if Dispose was skipped.
        /// </summary>
        ~ExtremeResamplerByteSingle()
        {
            Dispose();
        }

        /// <summary>
        /// Returns the point count the output buffers are sized to, and leaves indices for Execute
        /// to use.
        /// </summary>
        public unsafe int UpdateIndices(IntVector indices, byte[] xInput, float[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args)
        {
            // Pinned for the call only; a null or empty array is passed as a null pointer.
            fixed (byte* xInputPtr = xInput)
            fixed (float* yInputPtr = yInput)
            {
                int result = SciChartCorePINVOKE.ExtremeResamplerByteSingle_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                    throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return result;
            }
        }

        /// <summary>
        /// Must run after UpdateIndices so xOut and yOut already hold room for the reported points.
        /// </summary>
        public unsafe void Execute(byte[] xInput, float[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args)
        {
            fixed (byte* xInputPtr = xInput)
            fixed (float* yInputPtr = yInput)
            fixed (double* xOutPtr = xOut)
            fixed (double* yOutPtr = yOut)
            {
                SciChartCorePINVOKE.ExtremeResamplerByteSingle_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                    throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Static gather from byte X and float Y/Y1 at the given indices into double outputs; the
        /// other arguments pass through unchanged.
        /// </summary>
        public static unsafe void CopyValuesByIndices(byte[] xInput, float[] yInput, float[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData)
        {
            fixed (byte* xInputPtr = xInput)
            fixed (float* yInputPtr = yInput)
            fixed (float* y1InputPtr = y1Input)
            fixed (int* indicesPtr = indices)
            fixed (double* xOutPtr = xOut)
            fixed (double* yOutPtr = yOut)
            fixed (double* y1OutPtr = y1Out)
            {
                SciChartCorePINVOKE.ExtremeResamplerByteSingle_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                    throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, byte[] xValues, float[] yValues, ResamplingArgs args)
        {
            // Computed once so both native passes resample with the same mode.
            ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
            int count = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
            // The raw pointer carries no length, so room is made first; a count of 64 sets both
            // capacities to 64 before writing.
            resampledXValues.Capacity = count;
            resampledYValues.Capacity = count;
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
            // Lengths are taken from the index vector after Execute, not from the earlier count.
            int resampledIndicesCount = resampledIndices.Count;
            resampledXValues.Count = resampledIndicesCount;
            resampledYValues.Count = resampledIndicesCount;
        }

        protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, byte[] xValues, float[] yValues, float[] y1Values)
        {
            // Gives the merge helper one slot per input index, since it writes into Items
            // directly.
            resampledIndices.Capacity = indices.Count;
            // The returned merged count sets every output length and is passed to the copy.
            int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
            resampledY1Values.Count = count;
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
        }

        internal static HandleRef getCPtr(ExtremeResamplerByteSingle obj)
        {
            // A null wrapper becomes a zero handle, read natively as a null pointer.
            return obj != null ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
        }

        public virtual void Dispose()
        {
            // Locks so concurrent release cannot delete the native object twice.
            lock (this)
            {
                if (swigCPtr.Handle != IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        // Cleared before deleting so a repeated Dispose is a no-op on the native
                        // side.
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerByteSingle(swigCPtr);
                    }
                    // Zeroed even for non-owned objects, so no stale address is passed later.
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                // Nothing native remains for the finalizer to free.
                GC.SuppressFinalize(this);
            }
        }
    }
}
