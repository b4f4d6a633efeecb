/*
 * Resamples a series with ushort X and short Y values through a native resampler, handing it
 * pinned arrays and handles and getting double-precision output back. ResampleInternal resolves
 * the actual mode, uses UpdateIndices to size the X and Y outputs, and then has Execute fill them.
 * MergeXyyInternal merges two index sets and copies X, Y and Y1 by the merged indices through
 * CopyValuesByIndices. Each native call is followed by a check that rethrows any pending
 * exception.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerUInt16Int16 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<ushort, short>, IDisposable
{
  /// <summary>
  /// While a call taking this HandleRef runs, the wrapper stays reachable, so finalization cannot
  /// free the object in the middle of the call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the object behind swigCPtr or just forgets the pointer.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerUInt16Int16(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for a null wrapper instead of throwing.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerUInt16Int16 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerUInt16Int16() {
    Dispose();
  }

  /// <summary>
  /// Ownership is cleared before the delete and the handle zeroed after, all under the lock, so
  /// repeated or concurrent calls delete once and later calls only suppress finalization.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerUInt16Int16(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates a new object owned by this wrapper.
  /// </summary>
  public ExtremeResamplerUInt16Int16() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt16Int16(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Null or empty arrays are pinned as null pointers; ResampleInternal uses the returned int as
  /// the output capacity.
  /// </summary>
  public int UpdateIndices(IntVector indices, ushort[] xInput, short[] yInput, SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe{
      fixed(ushort* xInput_ = xInput)
      {
        fixed(short* yInput_ = yInput)
        {
          int ret = SciChartCorePINVOKE.ExtremeResamplerUInt16Int16_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInput_, (IntPtr)yInput_, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
          if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }
      }
    }
  }

  /// <summary>
  /// The output arrays reach the call as pointers without lengths, so they have to be sized
  /// beforehand.
  /// </summary>
  public void Execute(ushort[] xInput, short[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe{
      fixed(ushort* xInput_ = xInput)
      {
        fixed(short* yInput_ = yInput)
        {
          fixed(double* xOut_ = xOut)
          {
            fixed(double* yOut_ = yOut)
            {
              SciChartCorePINVOKE.ExtremeResamplerUInt16Int16_Execute(swigCPtr, (IntPtr)xInput_, (IntPtr)yInput_, (IntPtr)xOut_, (IntPtr)yOut_, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
              if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Takes no instance handle; the seven arrays remain pinned only for the duration of this one
  /// call.
  /// </summary>
  public static void CopyValuesByIndices(ushort[] xInput, short[] yInput, short[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe{
      fixed(ushort* xInput_ = xInput)
      {
        fixed(short* yInput_ = yInput)
        {
          fixed(short* y1Input_ = y1Input)
          {
            fixed(int* indices_ = indices)
            {
              fixed(double* xOut_ = xOut)
              {
                fixed(double* yOut_ = yOut)
                {
                  fixed(double* y1Out_ = y1Out)
                  {
                    SciChartCorePINVOKE.ExtremeResamplerUInt16Int16_CopyValuesByIndices((IntPtr)xInput_, (IntPtr)yInput_, (IntPtr)y1Input_, (IntPtr)indices_, (IntPtr)xOut_, (IntPtr)yOut_, (IntPtr)y1Out_, count, inputSize, inputBaseIndex, isCategoryData);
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
   /// CoreDllLoader.TryLoadCoreLibrary runs once, before the class is first used, so it comes ahead
   /// of every SciChartCorePINVOKE call made here.
   /// </summary>
   static ExtremeResamplerUInt16Int16() {
      CoreDllLoader.TryLoadCoreLibrary();
    }
  protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, ushort[] xValues, short[] yValues, ResamplingArgs args) {
    var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
    int updatedSize = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
    // Capacity must be set before Execute pins Items; Count is set later from the index vector, so
    // for example 300 from UpdateIndices with 250 final indices gives capacity 300 and count 250.
    resampledXValues.Capacity = updatedSize;
    resampledYValues.Capacity = updatedSize;
    Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
    int count = resampledIndices.Count;
    resampledXValues.Count = count;
    resampledYValues.Count = count;
  }
  protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, ushort[] xValues, short[] yValues, short[] y1Values) {
    // resampledIndices.Items is the target MergeIndices writes into, hence it is sized to
    // indices.Count; capactly holds the merged length.
    resampledIndices.Capacity = indices.Count;
    int capactly = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
    resampledIndices.Count = capactly;
    // All outputs take capactly as their Count before the copy, and the copy is given the same
    // number as its count.
    resampledXValues.Count = capactly;
    resampledYValues.Count = capactly;
    resampledY1Values.Count = capactly;

    CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, capactly, inputSize, inputBaseIndex, isCategoryData);
  }
}
}
