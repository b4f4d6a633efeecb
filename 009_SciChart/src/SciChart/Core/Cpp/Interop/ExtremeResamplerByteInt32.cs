/*
 * Wraps a native extreme-value resampler for byte X values and 32-bit integer Y values, always
 * producing double X and Y outputs. ResampleInternal runs two native steps in order: UpdateIndices
 * returns a count, the output buffers are sized to it, and Execute writes the points.
 * MergeXyyInternal merges two index sets and gathers X, Y and Y1 at those indices through the
 * static CopyValuesByIndices. After each native call a pending native exception, if any, is
 * rethrown, and the native object is released by Dispose or the finalizer when this wrapper owns
 * it.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Core.Cpp.Interop
{
    internal class ExtremeResamplerByteInt32 : ExtremeResamplerBase<byte, int>, IDisposable
    {
        /// <summary>
        /// Address of the native resampler, held in a HandleRef so this wrapper stays alive for the
        /// length of every native call that uses it.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// Ownership flag: only an owned native object is deleted on Dispose.
        /// </summary>
        protected bool swigCMemOwn;

        static ExtremeResamplerByteInt32()
        {
            // Loads the native library once, before any member of this type calls into it.
            CoreDllLoader.TryLoadCoreLibrary();
        }

        /// <summary>
        /// Used to wrap a native pointer obtained elsewhere; ownership is taken only if cMemoryOwn
        /// is true.
        /// </summary>
        internal ExtremeResamplerByteInt32(IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// Creates a fresh native resampler and owns it.
        /// </summary>
        public ExtremeResamplerByteInt32() : this(SciChartCorePINVOKE.new_ExtremeResamplerByteInt32(), true)
        {
            // A constructor failure on the native side surfaces here as a managed exception.
            if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// Releases the native object if Dispose was never called.
        /// </summary>
        ~ExtremeResamplerByteInt32()
        {
            Dispose();
        }

        /// <summary>
        /// Index pass: writes into the native vector and returns a count used to size the Execute
        /// outputs.
        /// </summary>
        public unsafe int UpdateIndices(IntVector indices, byte[] xInput, int[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args)
        {
            // Int Y values are pinned alongside the byte X values; the pointers are valid only
            // inside this block.
            fixed (byte* xInputPtr = xInput)
            fixed (int* yInputPtr = yInput)
            {
                int result = SciChartCorePINVOKE.ExtremeResamplerByteInt32_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                    throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return result;
            }
        }

        /// <summary>
        /// Fill pass; must follow UpdateIndices so xOut and yOut already have room for the reported
        /// count.
        /// </summary>
        public unsafe void Execute(byte[] xInput, int[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args)
        {
            fixed (byte* xInputPtr = xInput)
            fixed (int* yInputPtr = yInput)
            fixed (double* xOutPtr = xOut)
            fixed (double* yOutPtr = yOut)
            {
                SciChartCorePINVOKE.ExtremeResamplerByteInt32_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                    throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Gathers byte X and int Y/Y1 values at the given indices into double outputs; the
        /// remaining arguments go to native code unchanged.
        /// </summary>
        public static unsafe void CopyValuesByIndices(byte[] xInput, int[] yInput, int[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData)
        {
            fixed (byte* xInputPtr = xInput)
            fixed (int* yInputPtr = yInput)
            fixed (int* y1InputPtr = y1Input)
            fixed (int* indicesPtr = indices)
            fixed (double* xOutPtr = xOut)
            fixed (double* yOutPtr = yOut)
            fixed (double* y1OutPtr = y1Out)
            {
                SciChartCorePINVOKE.ExtremeResamplerByteInt32_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending)
                    throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, byte[] xValues, int[] yValues, ResamplingArgs args)
        {
            // The resolved mode feeds both the index pass and the fill pass, keeping them
            // consistent.
            ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
            int count = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
            // Items is passed as a bare pointer, so capacity is grown first; a count of 200 sets
            // each capacity to 200 before writing.
            resampledXValues.Capacity = count;
            resampledYValues.Capacity = count;
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
            // Counts follow the index vector after Execute rather than the UpdateIndices result.
            int resampledIndicesCount = resampledIndices.Count;
            resampledXValues.Count = resampledIndicesCount;
            resampledYValues.Count = resampledIndicesCount;
        }

        protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, byte[] xValues, int[] yValues, int[] y1Values)
        {
            // Gives the merge helper one slot per input index before it writes into Items.
            resampledIndices.Capacity = indices.Count;
            // The helper returns how many merged indices it wrote; that number sets every output
            // count.
            int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
            resampledY1Values.Count = count;
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
        }

        internal static HandleRef getCPtr(ExtremeResamplerByteInt32 obj)
        {
            // A null wrapper becomes a zero handle, passed to native code as a null pointer.
            return obj != null ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
        }

        public virtual void Dispose()
        {
            // Serializes release so the native delete runs at most once.
            lock (this)
            {
                if (swigCPtr.Handle != IntPtr.Zero)
                {
                    if (swigCMemOwn)
                    {
                        // Reset before the delete so a second Dispose skips it.
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerByteInt32(swigCPtr);
                    }
                    // Always zeroed so no stale address is passed after release.
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                // Nothing native is left to free, so finalization is not needed.
                GC.SuppressFinalize(this);
            }
        }
    }
}
