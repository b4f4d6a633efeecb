/*
 * Resamples a series with ushort X and byte Y values by passing pinned arrays and handles to a
 * native resampler and reading double results back. ResampleInternal picks the actual mode, gets
 * an output size from UpdateIndices, sizes the X and Y outputs, then lets Execute fill them.
 * MergeXyyInternal merges two index sets and copies X, Y and Y1 through CopyValuesByIndices. Each
 * native call is followed by a pending-exception check that rethrows a recorded error.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerUInt16Byte : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<ushort, byte>, IDisposable
{
  /// <summary>
  /// HandleRef keeps this wrapper reachable while a call that takes the handle runs, so the
  /// finalizer cannot delete the object mid-call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the object behind swigCPtr; when false, it only drops the pointer.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerUInt16Byte(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so null can be passed through unchecked.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerUInt16Byte obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerUInt16Byte() {
    Dispose();
  }

  /// <summary>
  /// The lock makes concurrent calls delete at most once; a second call finds a zero handle and
  /// only suppresses finalization.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerUInt16Byte(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Allocates a new object that this wrapper owns and deletes on Dispose.
  /// </summary>
  public ExtremeResamplerUInt16Byte() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt16Byte(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null or empty array pins to a null pointer; the returned number becomes the output capacity
  /// in ResampleInternal.
  /// </summary>
  public int UpdateIndices(IntVector indices, ushort[] xInput, byte[] yInput, SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe{
      fixed(ushort* xInput_ = xInput)
      {
        fixed(byte* yInput_ = yInput)
        {
          int ret = SciChartCorePINVOKE.ExtremeResamplerUInt16Byte_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInput_, (IntPtr)yInput_, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
          if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }
      }
    }
  }

  /// <summary>
  /// xOut and yOut are written through bare pointers that carry no length, so they must already be
  /// large enough.
  /// </summary>
  public void Execute(ushort[] xInput, byte[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe{
      fixed(ushort* xInput_ = xInput)
      {
        fixed(byte* yInput_ = yInput)
        {
          fixed(double* xOut_ = xOut)
          {
            fixed(double* yOut_ = yOut)
            {
              SciChartCorePINVOKE.ExtremeResamplerUInt16Byte_Execute(swigCPtr, (IntPtr)xInput_, (IntPtr)yInput_, (IntPtr)xOut_, (IntPtr)yOut_, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
              if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Static, so no instance handle is passed; all seven arrays stay pinned for the single call.
  /// </summary>
  public static void CopyValuesByIndices(ushort[] xInput, byte[] yInput, byte[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe{
      fixed(ushort* xInput_ = xInput)
      {
        fixed(byte* yInput_ = yInput)
        {
          fixed(byte* y1Input_ = y1Input)
          {
            fixed(int* indices_ = indices)
            {
              fixed(double* xOut_ = xOut)
              {
                fixed(double* yOut_ = yOut)
                {
                  fixed(double* y1Out_ = y1Out)
                  {
                    SciChartCorePINVOKE.ExtremeResamplerUInt16Byte_CopyValuesByIndices((IntPtr)xInput_, (IntPtr)yInput_, (IntPtr)y1Input_, (IntPtr)indices_, (IntPtr)xOut_, (IntPtr)yOut_, (IntPtr)y1Out_, count, inputSize, inputBaseIndex, isCategoryData);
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
  /// Runs CoreDllLoader.TryLoadCoreLibrary once, before any instance or static member of this class
  /// is used, and so before its first call into SciChartCorePINVOKE.
  /// </summary>
  static ExtremeResamplerUInt16Byte() {
      CoreDllLoader.TryLoadCoreLibrary();
    }
  protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, ushort[] xValues, byte[] yValues, ResamplingArgs args) {
    var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
    int updatedSize = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
    // Outputs are sized before Execute because it gets their Items as bare pointers; counts come
    // afterwards from the index vector, so a size of 200 with 150 final indices leaves capacity
    // 200 and count 150.
    resampledXValues.Capacity = updatedSize;
    resampledYValues.Capacity = updatedSize;
    Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
    int count = resampledIndices.Count;
    resampledXValues.Count = count;
    resampledYValues.Count = count;
  }
  protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, ushort[] xValues, byte[] yValues, byte[] y1Values) {
    // MergeIndices writes into resampledIndices.Items, so that buffer is sized to indices.Count
    // first; capactly is the merged count it returns.
    resampledIndices.Capacity = indices.Count;
    int capactly = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
    resampledIndices.Count = capactly;
    // Every output Count is set to capactly before the copy, which receives the same value as its
    // count.
    resampledXValues.Count = capactly;
    resampledYValues.Count = capactly;
    resampledY1Values.Count = capactly;

    CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, capactly, inputSize, inputBaseIndex, isCategoryData);
  }
}
}
