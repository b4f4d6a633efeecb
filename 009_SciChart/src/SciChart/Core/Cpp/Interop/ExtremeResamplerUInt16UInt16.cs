/*
 * Resamples a series whose X and Y values are both ushort through a native resampler, passing
 * pinned arrays and handles and reading double results. ResampleInternal resolves the actual mode,
 * sizes the X and Y outputs from the UpdateIndices result, then lets Execute fill them.
 * MergeXyyInternal merges two index sets and copies X, Y and Y1 by those indices through
 * CopyValuesByIndices. Every native call is followed by a check that rethrows any pending
 * exception.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerUInt16UInt16 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<ushort, ushort>, IDisposable
{
  /// <summary>
  /// As a HandleRef, it keeps this wrapper reachable during any call that receives it, so the
  /// object cannot be finalized while in use.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Controls whether Dispose deletes the object behind swigCPtr or only drops the pointer.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerUInt16UInt16(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null argument gives a zero handle instead of a NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerUInt16UInt16 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerUInt16UInt16() {
    Dispose();
  }

  /// <summary>
  /// Under the lock, ownership is cleared before the delete and the handle zeroed after, so the
  /// delete runs at most once and repeat calls only suppress finalization.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerUInt16UInt16(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Allocates a new object that this wrapper owns.
  /// </summary>
  public ExtremeResamplerUInt16UInt16() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt16UInt16(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null or zero-length array pins to a null pointer; the return value is what ResampleInternal
  /// uses as output capacity.
  /// </summary>
  public int UpdateIndices(IntVector indices, ushort[] xInput, ushort[] yInput, SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe{
      fixed(ushort* xInput_ = xInput)
      {
        fixed(ushort* yInput_ = yInput)
        {
          int ret = SciChartCorePINVOKE.ExtremeResamplerUInt16UInt16_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInput_, (IntPtr)yInput_, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
          if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }
      }
    }
  }

  /// <summary>
  /// The output arrays travel as pointers without lengths, so they must be sized before the call.
  /// </summary>
  public void Execute(ushort[] xInput, ushort[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe{
      fixed(ushort* xInput_ = xInput)
      {
        fixed(ushort* yInput_ = yInput)
        {
          fixed(double* xOut_ = xOut)
          {
            fixed(double* yOut_ = yOut)
            {
              SciChartCorePINVOKE.ExtremeResamplerUInt16UInt16_Execute(swigCPtr, (IntPtr)xInput_, (IntPtr)yInput_, (IntPtr)xOut_, (IntPtr)yOut_, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
              if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// As a static method, it passes no instance handle; the seven arrays are pinned only while this
  /// call runs.
  /// </summary>
  public static void CopyValuesByIndices(ushort[] xInput, ushort[] yInput, ushort[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe{
      fixed(ushort* xInput_ = xInput)
      {
        fixed(ushort* yInput_ = yInput)
        {
          fixed(ushort* y1Input_ = y1Input)
          {
            fixed(int* indices_ = indices)
            {
              fixed(double* xOut_ = xOut)
              {
                fixed(double* yOut_ = yOut)
                {
                  fixed(double* y1Out_ = y1Out)
                  {
                    SciChartCorePINVOKE.ExtremeResamplerUInt16UInt16_CopyValuesByIndices((IntPtr)xInput_, (IntPtr)yInput_, (IntPtr)y1Input_, (IntPtr)indices_, (IntPtr)xOut_, (IntPtr)yOut_, (IntPtr)y1Out_, count, inputSize, inputBaseIndex, isCategoryData);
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
  /// Runs CoreDllLoader.TryLoadCoreLibrary once, before any use of the class, so it precedes every
  /// SciChartCorePINVOKE call made from it.
  /// </summary>
  static ExtremeResamplerUInt16UInt16() {
      CoreDllLoader.TryLoadCoreLibrary();
    }
  protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, ushort[] xValues, ushort[] yValues, ResamplingArgs args) {
    var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
    int updatedSize = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
    // Capacity is set before Execute because Items is passed as a bare pointer; Count is taken
    // later from the index vector, so 500 from UpdateIndices with 400 final indices gives capacity
    // 500 and count 400.
    resampledXValues.Capacity = updatedSize;
    resampledYValues.Capacity = updatedSize;
    Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
    int count = resampledIndices.Count;
    resampledXValues.Count = count;
    resampledYValues.Count = count;
  }
  protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, ushort[] xValues, ushort[] yValues, ushort[] y1Values) {
    // MergeIndices writes its result into resampledIndices.Items, which is why that buffer is
    // sized to indices.Count beforehand; capactly is the merged length.
    resampledIndices.Capacity = indices.Count;
    int capactly = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
    resampledIndices.Count = capactly;
    // Before the copy, every output gets capactly as its Count, and the copy is passed the same
    // value as its count.
    resampledXValues.Count = capactly;
    resampledYValues.Count = capactly;
    resampledY1Values.Count = capactly;

    CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, capactly, inputSize, inputBaseIndex, isCategoryData);
  }
}
}
