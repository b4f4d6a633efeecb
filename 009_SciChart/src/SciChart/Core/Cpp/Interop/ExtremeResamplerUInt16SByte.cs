/*
 * Resamples a series with ushort X and sbyte Y values by pinning the arrays and passing them, with
 * handles, to a native resampler that returns double results. ResampleInternal resolves the mode,
 * sizes the X and Y outputs from UpdateIndices, then lets Execute write them. MergeXyyInternal
 * merges two index sets and copies X, Y and Y1 through CopyValuesByIndices using the merged
 * indices. After each native call, a recorded pending exception is rethrown.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerUInt16SByte : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<ushort, sbyte>, IDisposable
{
  /// <summary>
  /// HandleRef holds this wrapper alive for the duration of any call given the handle, so the
  /// object is not finalized mid-call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When set, Dispose deletes the object behind swigCPtr; when clear, it only discards the
  /// pointer.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerUInt16SByte(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null becomes a zero handle rather than an exception.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerUInt16SByte obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerUInt16SByte() {
    Dispose();
  }

  /// <summary>
  /// Guarded by the lock, the delete happens at most once; later calls see a zero handle and only
  /// suppress finalization.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerUInt16SByte(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Allocates a new object, owned and later deleted by this wrapper.
  /// </summary>
  public ExtremeResamplerUInt16SByte() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt16SByte(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// An empty or null array pins to a null pointer; the int result sets the output capacity in
  /// ResampleInternal.
  /// </summary>
  public int UpdateIndices(IntVector indices, ushort[] xInput, sbyte[] yInput, SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe{
      fixed(ushort* xInput_ = xInput)
      {
        fixed(sbyte* yInput_ = yInput)
        {
          int ret = SciChartCorePINVOKE.ExtremeResamplerUInt16SByte_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInput_, (IntPtr)yInput_, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
          if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }
      }
    }
  }

  /// <summary>
  /// No lengths go with xOut and yOut, only pointers, so both must already have room for the
  /// output.
  /// </summary>
  public void Execute(ushort[] xInput, sbyte[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe{
      fixed(ushort* xInput_ = xInput)
      {
        fixed(sbyte* yInput_ = yInput)
        {
          fixed(double* xOut_ = xOut)
          {
            fixed(double* yOut_ = yOut)
            {
              SciChartCorePINVOKE.ExtremeResamplerUInt16SByte_Execute(swigCPtr, (IntPtr)xInput_, (IntPtr)yInput_, (IntPtr)xOut_, (IntPtr)yOut_, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
              if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Static, so no instance handle is involved; every array stays pinned for just this call.
  /// </summary>
  public static void CopyValuesByIndices(ushort[] xInput, sbyte[] yInput, sbyte[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe{
      fixed(ushort* xInput_ = xInput)
      {
        fixed(sbyte* yInput_ = yInput)
        {
          fixed(sbyte* y1Input_ = y1Input)
          {
            fixed(int* indices_ = indices)
            {
              fixed(double* xOut_ = xOut)
              {
                fixed(double* yOut_ = yOut)
                {
                  fixed(double* y1Out_ = y1Out)
                  {
                    SciChartCorePINVOKE.ExtremeResamplerUInt16SByte_CopyValuesByIndices((IntPtr)xInput_, (IntPtr)yInput_, (IntPtr)y1Input_, (IntPtr)indices_, (IntPtr)xOut_, (IntPtr)yOut_, (IntPtr)y1Out_, count, inputSize, inputBaseIndex, isCategoryData);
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
  /// Calls CoreDllLoader.TryLoadCoreLibrary once before the first instance or static member use, so
  /// it runs before any SciChartCorePINVOKE call from here.
  /// </summary>
  static ExtremeResamplerUInt16SByte() {
      CoreDllLoader.TryLoadCoreLibrary();
    }
  protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, ushort[] xValues, sbyte[] yValues, ResamplingArgs args) {
    var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
    int updatedSize = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
    // Sizing happens first because Execute receives Items as bare pointers; counts follow from the
    // index vector, so 120 from UpdateIndices with 90 final indices leaves capacity 120 and count
    // 90.
    resampledXValues.Capacity = updatedSize;
    resampledYValues.Capacity = updatedSize;
    Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
    int count = resampledIndices.Count;
    resampledXValues.Count = count;
    resampledYValues.Count = count;
  }
  protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, ushort[] xValues, sbyte[] yValues, sbyte[] y1Values) {
    // resampledIndices.Items is sized to indices.Count first because MergeIndices writes into it;
    // capactly receives the merged count.
    resampledIndices.Capacity = indices.Count;
    int capactly = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
    resampledIndices.Count = capactly;
    // The outputs take capactly as their Count before the copy, which gets that value as its count
    // too.
    resampledXValues.Count = capactly;
    resampledYValues.Count = capactly;
    resampledY1Values.Count = capactly;

    CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, capactly, inputSize, inputBaseIndex, isCategoryData);
  }
}
}
