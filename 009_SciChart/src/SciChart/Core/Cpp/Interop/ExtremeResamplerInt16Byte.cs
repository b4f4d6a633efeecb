/*
 * Reduces a series of short X and byte Y values to fewer points by passing pinned managed arrays
 * to a native resampler through SciChartCorePINVOKE. ResampleInternal calls UpdateIndices to learn
 * how many indices are needed, sizes the double output buffers to that, then calls Execute, which
 * writes the points and their indices. MergeXyyInternal merges index runs and copies X, Y and Y1
 * values at those indices. After each native call, any exception the native side left pending is
 * rethrown.
 */
using System;
using System.Runtime.InteropServices;

using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Core.Cpp.Interop
{
    internal class ExtremeResamplerInt16Byte : ExtremeResamplerBase<short, byte>, IDisposable
    {
        private HandleRef swigCPtr;
        /// <summary>
        /// True only while this wrapper must delete the native object. It is cleared before
        /// deletion, so a second Dispose never deletes it again.
        /// </summary>
        protected bool swigCMemOwn;

        internal ExtremeResamplerInt16Byte(IntPtr cPtr, bool cMemoryOwn)
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(ExtremeResamplerInt16Byte obj)
        {
            // A null wrapper maps to a zero handle, so native code receives a null pointer instead
            // of this call throwing.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~ExtremeResamplerInt16Byte()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            lock(this)
            {
                // A zero handle means the object is already disposed, so repeated Dispose calls,
                // including the finalizer's, only suppress finalization.
                if(swigCPtr.Handle != IntPtr.Zero)
                {
                    if(swigCMemOwn)
                    {
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerInt16Byte(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                GC.SuppressFinalize(this);
            }
        }

        public ExtremeResamplerInt16Byte() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt16Byte(), true)
        {
            // Native failures are recorded instead of crossing the boundary, so each wrapper
            // checks for them and rethrows them in managed code.
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }

        public int UpdateIndices(IntVector indices, short[] xInput, byte[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args)
        {
          unsafe {
            // fixed pins each array so the garbage collector cannot move it while native code
            // reads it. A null or empty array yields a null pointer.
            fixed (short* swig_ptrTo_xInput = xInput) {
              fixed (byte* swig_ptrTo_yInput = yInput) {
            // The returned count is what ResampleInternal uses to size xOut and yOut before
            // Execute writes into them.
            int ret = SciChartCorePINVOKE.ExtremeResamplerInt16Byte_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)swig_ptrTo_xInput, (IntPtr)swig_ptrTo_yInput, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            return ret;
          }}}
        }

        public void Execute(short[] xInput, byte[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args)
        {
          unsafe {
            fixed (short* swig_ptrTo_xInput = xInput) {
              fixed (byte* swig_ptrTo_yInput = yInput) {
              fixed (double* swig_ptrTo_xOut = xOut, swig_ptrTo_yOut = yOut) {
                SciChartCorePINVOKE.ExtremeResamplerInt16Byte_Execute(swigCPtr, (IntPtr)swig_ptrTo_xInput, (IntPtr)swig_ptrTo_yInput, (IntPtr)swig_ptrTo_xOut, (IntPtr)swig_ptrTo_yOut, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }}}}
        }

        public static void CopyValuesByIndices(short[] xInput, byte[] yInput, byte[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData)
        {
          unsafe {
            fixed (short* swig_ptrTo_xInput = xInput) {
              fixed (byte* swig_ptrTo_yInput = yInput, swig_ptrTo_y1Input = y1Input) {
              fixed (int* swig_ptrTo_indices = indices) {
              fixed (double* swig_ptrTo_xOut = xOut, swig_ptrTo_yOut = yOut, swig_ptrTo_y1Out = y1Out) {
                SciChartCorePINVOKE.ExtremeResamplerInt16Byte_CopyValuesByIndices((IntPtr)swig_ptrTo_xInput, (IntPtr)swig_ptrTo_yInput, (IntPtr)swig_ptrTo_y1Input, (IntPtr)swig_ptrTo_indices, (IntPtr)swig_ptrTo_xOut, (IntPtr)swig_ptrTo_yOut, (IntPtr)swig_ptrTo_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }}}}}
        }

        /// <summary>
        /// The static constructor runs before the type is first used, so the core library loader is
        /// invoked before any native call through this class.
        /// </summary>
        static ExtremeResamplerInt16Byte()
        {
            CoreDllLoader.TryLoadCoreLibrary();
        }

        protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, short[] xValues, byte[] yValues, ResamplingArgs args)
        {
            var actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
            var indicesCount = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);
            // For example, if UpdateIndices returns 200 for a 10,000-point series, both buffers
            // get capacity 200 before Execute writes into their Items.
            resampledXValues.Capacity = indicesCount;
            resampledYValues.Capacity = indicesCount;
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);
            // Counts are taken from the index vector Execute filled rather than from indicesCount.
            // If 200 slots are reserved and 150 are written, Count is 150.
            var count = resampledIndices.Count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
        }

        protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, short[] xValues, byte[] yValues, byte[] y1Values)
        {
            // Room for every input index is reserved before MergeIndices writes into Items,
            // because the merged count is known only after it returns.
            resampledIndices.Capacity = indices.Count;
            var count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            resampledIndices.Count = count;
            resampledXValues.Count = count;
            resampledYValues.Count = count;
            resampledY1Values.Count = count;

            // This runs last because it reads the merged indices just stored. For example, 300
            // indices merged to 280 copy 280 values into each output.
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
        }
    }
}
