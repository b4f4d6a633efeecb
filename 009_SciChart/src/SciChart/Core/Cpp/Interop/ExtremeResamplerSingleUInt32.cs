namespace SciChart.Core.Cpp.Interop {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Downsamples float X and uint Y data through a native resampler, producing double X and Y
    /// buffers. A handle and an ownership flag tie each wrapper to one native object. Dispose frees
    /// that object once and only if it is owned, and the finalizer calls Dispose as a fallback.
    /// Resampling calls UpdateIndices for a capacity, sizes the outputs, and then calls Execute to
    /// fill them. MergeXyyInternal merges two index runs and copies X, Y and Y1 at those positions
    /// via CopyValuesByIndices.
    /// </summary>
    internal class ExtremeResamplerSingleUInt32 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<float, uint> , IDisposable {
        /// <summary>
        /// With cMemoryOwn false, Dispose only drops the handle and never deletes.
        /// </summary>
        internal ExtremeResamplerSingleUInt32(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// Zero handle for a null wrapper.
        /// </summary>
        internal static HandleRef getCPtr(SciChart.Core.Cpp.Interop.ExtremeResamplerSingleUInt32 obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~ExtremeResamplerSingleUInt32() {
            Dispose();
        }

        public virtual void Dispose() {
            lock(this) {
                // No native call once the handle has been zeroed.
                if(swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        // Flag cleared first so the delete happens at most once.
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerSingleUInt32(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                // Release is complete, so the finalizer is skipped.
                GC.SuppressFinalize(this);
            }
        }

        protected bool swigCMemOwn;
        /// <summary>
        /// HandleRef keeps this wrapper from being collected during a native call.
        /// </summary>
        private HandleRef swigCPtr;

        /// <summary>
        /// Owns the native object it creates.
        /// </summary>
        public ExtremeResamplerSingleUInt32() : this(SciChartCorePINVOKE.new_ExtremeResamplerSingleUInt32(), true) {
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// The returned value sets the X and Y capacity in ResampleInternal.
        /// </summary>
        public unsafe int UpdateIndices(SciChart.Core.Cpp.Interop.IntVector indices, float[] xInput, uint[] yInput, SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
          // Pins arrays for the native read; null or empty gives a null pointer.
          fixed(float* xInputPtr = xInput)
          fixed(uint* yInputPtr = yInput){
            int ret = SciChartCorePINVOKE.ExtremeResamplerSingleUInt32_UpdateIndices(swigCPtr, SciChart.Core.Cpp.Interop.IntVector.getCPtr(indices), (System.IntPtr)xInputPtr, (System.IntPtr)yInputPtr, (int)actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }}

        /// <summary>
        /// Native code gets no lengths, so output sizing happens earlier.
        /// </summary>
        public unsafe void Execute(float[] xInput, uint[] yInput, double[] xOut, double[] yOut, SciChart.Core.Cpp.Interop.IntVector indicesOut, SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
          fixed(float* xInputPtr = xInput)
          fixed(uint* yInputPtr = yInput)
          fixed(double* xOutPtr = xOut)
          fixed(double* yOutPtr = yOut){
            SciChartCorePINVOKE.ExtremeResamplerSingleUInt32_Execute(swigCPtr, (    System.IntPtr)xInputPtr, (System.IntPtr)yInputPtr, (System.IntPtr)xOutPtr, (System.IntPtr)yOutPtr, SciChart.Core.Cpp.Interop.IntVector.getCPtr(indicesOut), (int)actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }}

        /// <summary>
        /// Static; forwards count, inputSize, inputBaseIndex and isCategoryData unchanged.
        /// </summary>
        public static unsafe void CopyValuesByIndices(float[] xInput, uint[] yInput, uint[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
          fixed(float* xInputPtr = xInput)
          fixed(uint* yInputPtr = yInput)
          fixed(uint* y1InputPtr = y1Input)
          fixed(int* indicesPtr = indices)
          fixed(double* xOutPtr = xOut)
          fixed(double* yOutPtr = yOut)
          fixed(double* y1OutPtr = y1Out){
            SciChartCorePINVOKE.ExtremeResamplerSingleUInt32_CopyValuesByIndices((System.IntPtr)xInputPtr, (System.IntPtr)yInputPtr, (System.IntPtr)y1InputPtr, (System.IntPtr)indicesPtr, (System.IntPtr)xOutPtr, (System.IntPtr)yOutPtr, (System.IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }}

        /// <summary>
        /// Tries to load the library before the type is first used.
        /// </summary>
        static ExtremeResamplerSingleUInt32() {
            SciChart.Core.Cpp.Interop.CoreDllLoader.TryLoadCoreLibrary();
        }

        protected override void ResampleInternal(
            SciChart.Data.Model.Values<double> resampledXValues, 
            SciChart.Data.Model.Values<double> resampledYValues, 
            SciChart.Core.Cpp.Interop.IntVector resampledIndices, 
            float[] xValues, 
            uint[] yValues, 
            ResamplingArgs args)
        {
            // One mode is used for both native steps.
            var actualResolution = SciChart.Core.Cpp.Interop.ExtremeResamplingHelpersWrapper.GetActualResampling(args);
            var reservedCapacity = UpdateIndices(resampledIndices, xValues, yValues, actualResolution, args);

            // Sizing before Execute ensures Items can take its writes.
            resampledXValues.Capacity = reservedCapacity;
            resampledYValues.Capacity = reservedCapacity;

            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResolution, args);

            // With capacity 300 and 150 indices after Execute, Count becomes 150.
            var newSize = resampledIndices.Count;
            resampledXValues.Count = newSize;
            resampledYValues.Count = newSize;
        }

        protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, SciChart.Core.Cpp.Interop.IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, float[] xValues, uint[] yValues, uint[] y1Values) {
            // Buffer for MergeIndices, which writes into Items.
            resampledIndices.Capacity = indices.Count;
            
            var mergedCount = SciChart.Core.Cpp.Interop.ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            
            // 8 indices merging to 7 give all outputs Count 7.
            resampledIndices.Count = mergedCount;
            resampledXValues.Count = mergedCount;
            resampledYValues.Count = mergedCount;
            resampledY1Values.Count = mergedCount;

            // Copies exactly mergedCount points.
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, mergedCount, inputSize, inputBaseIndex, isCategoryData);
        }
    }
}
