/*
 * Lets the managed resampler base thin a series of byte X values and ushort Y values through a
 * native extreme-value resampler. ResampleInternal gets an output size from UpdateIndices, grows
 * the double outputs to that capacity, fills them with Execute, then sets their counts from the
 * index vector. MergeXyyInternal merges two index sets and copies the matching values through
 * CopyValuesByIndices. The native object stays behind swigCPtr until Dispose or the finalizer
 * releases it.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerByteUInt16 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<byte, ushort> , IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object itself; false when it only borrows a
  /// pointer owned elsewhere.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerByteUInt16(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerByteUInt16 obj) {
    // A null wrapper maps to a zero handle instead of throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerByteUInt16() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock serializes an explicit Dispose with the finalizer. The flag is cleared before the
    // delete and the handle is zeroed after it, so a second call deletes nothing.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerByteUInt16(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // This runs even when the handle was already zero, so the finalizer never runs after any
      // Dispose.
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerByteUInt16() : this(SciChartCorePINVOKE.new_ExtremeResamplerByteUInt16(), true) {
    // The native side does not throw across the boundary; it stores an error as pending, and the
    // error is rethrown here.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public int UpdateIndices(IntVector indices, byte[] xInput, ushort[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      // Pinning keeps the collector from moving the arrays while native code reads them through
      // raw pointers.
      fixed ( byte* xInput_pinned = xInput ) {
        fixed ( ushort* yInput_pinned = yInput ) {
          int ret = SciChartCorePINVOKE.ExtremeResamplerByteUInt16_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (global::System.IntPtr)xInput_pinned, (global::System.IntPtr)yInput_pinned, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
          if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }
      }
    }
  }

  public void Execute(byte[] xInput, ushort[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed ( byte* xInput_pinned = xInput ) {
        fixed ( ushort* yInput_pinned = yInput ) {
          fixed ( double* xOut_pinned = xOut ) {
            fixed ( double* yOut_pinned = yOut ) {
              // Native code writes straight into xOut and yOut, so they must already hold enough
              // elements.
              SciChartCorePINVOKE.ExtremeResamplerByteUInt16_Execute(swigCPtr, (global::System.IntPtr)xInput_pinned, (global::System.IntPtr)yInput_pinned, (global::System.IntPtr)xOut_pinned, (global::System.IntPtr)yOut_pinned, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
              if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Static and free of any native instance; every array stays pinned for the whole copy.
  /// </summary>
  public static void CopyValuesByIndices(byte[] xInput, ushort[] yInput, ushort[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe {
      fixed ( byte* xInput_pinned = xInput ) {
        fixed ( ushort* yInput_pinned = yInput ) {
          fixed ( ushort* y1Input_pinned = y1Input ) {
            fixed ( int* indices_pinned = indices ) {
              fixed ( double* xOut_pinned = xOut ) {
                fixed ( double* yOut_pinned = yOut ) {
                  fixed ( double* y1Out_pinned = y1Out ) {
                    SciChartCorePINVOKE.ExtremeResamplerByteUInt16_CopyValuesByIndices((global::System.IntPtr)xInput_pinned, (global::System.IntPtr)yInput_pinned, (global::System.IntPtr)y1Input_pinned, (global::System.IntPtr)indices_pinned, (global::System.IntPtr)xOut_pinned, (global::System.IntPtr)yOut_pinned, (global::System.IntPtr)y1Out_pinned, count, inputSize, inputBaseIndex, isCategoryData);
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

  static ExtremeResamplerByteUInt16() {
    // Runs before the first use of this type, so the core library is loaded before any native
    // entry point here is reached.
    CoreDllLoader.TryLoadCoreLibrary();
  }
  protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, byte[] xValues, ushort[] yValues, ResamplingArgs args) {
    var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
    var size = UpdateIndices(resampledIndices, (byte[])xValues, (ushort[])yValues, actualResamplingMode, args);

    // Capacity has to be set before Execute, because Execute writes into the Items arrays
    // directly.
    resampledXValues.Capacity = size;
    resampledYValues.Capacity = size;

    Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);

    // The count is read from the index vector that Execute received as indicesOut, not from size.
    // If size is 200 and the vector holds 180 entries, both lists report Count 180.
    int actualCount = resampledIndices.Count;
    resampledXValues.Count = actualCount;
    resampledYValues.Count = actualCount;
  }
  protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, byte[] xValues, ushort[] yValues, ushort[] y1Values) {
    // The index buffer is sized to the full input index count before MergeIndices writes into its
    // Items.
    resampledIndices.Capacity = indices.Count;
    var mergedCount = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
    resampledIndices.Count = mergedCount;
    resampledXValues.Count = mergedCount;
    resampledYValues.Count = mergedCount;
    resampledY1Values.Count = mergedCount;
    // mergedCount bounds the copy. inputSize, inputBaseIndex and isCategoryData pass to native
    // code unchanged.
    CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, mergedCount, inputSize, inputBaseIndex, isCategoryData);
  }
}

}
