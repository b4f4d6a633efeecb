/*
 * Resamples a series with ushort X and uint Y values by handing pinned arrays and handles to a
 * native resampler and reading double results back. ResampleInternal resolves the mode, takes the
 * output size from UpdateIndices, sizes the X and Y outputs, then has Execute fill them.
 * MergeXyyInternal merges two index sets and copies X, Y and Y1 through CopyValuesByIndices. Each
 * native call ends with a check that rethrows a pending exception.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerUInt16UInt32 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<ushort, uint>, IDisposable
{
  /// <summary>
  /// The HandleRef keeps this wrapper reachable for as long as a call using it runs, so the
  /// finalizer cannot free the object mid-call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the object behind swigCPtr; otherwise it only forgets the pointer.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerUInt16UInt32(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps a null wrapper to a zero handle.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerUInt16UInt32 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerUInt16UInt32() {
    Dispose();
  }

  /// <summary>
  /// The lock means the delete happens once even if Dispose is called concurrently; a later call
  /// finds a zero handle and only suppresses finalization.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerUInt16UInt32(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates a new object owned by this wrapper, deleted on Dispose.
  /// </summary>
  public ExtremeResamplerUInt16UInt32() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt16UInt32(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Null or empty arrays are pinned as null pointers; ResampleInternal uses the int result as the
  /// output capacity.
  /// </summary>
  public int UpdateIndices(IntVector indices, ushort[] xInput, uint[] yInput, SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe{
      fixed(ushort* xInput_ = xInput)
      {
        fixed(uint* yInput_ = yInput)
        {
          int ret = SciChartCorePINVOKE.ExtremeResamplerUInt16UInt32_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInput_, (IntPtr)yInput_, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
          if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }
      }
    }
  }

  /// <summary>
  /// Only pointers to xOut and yOut are passed, with no lengths, so they must already be large
  /// enough.
  /// </summary>
  public void Execute(ushort[] xInput, uint[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe{
      fixed(ushort* xInput_ = xInput)
      {
        fixed(uint* yInput_ = yInput)
        {
          fixed(double* xOut_ = xOut)
          {
            fixed(double* yOut_ = yOut)
            {
              SciChartCorePINVOKE.ExtremeResamplerUInt16UInt32_Execute(swigCPtr, (IntPtr)xInput_, (IntPtr)yInput_, (IntPtr)xOut_, (IntPtr)yOut_, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
              if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Static, needing no instance handle; every array is pinned only for this one call.
  /// </summary>
  public static void CopyValuesByIndices(ushort[] xInput, uint[] yInput, uint[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe{
      fixed(ushort* xInput_ = xInput)
      {
        fixed(uint* yInput_ = yInput)
        {
          fixed(uint* y1Input_ = y1Input)
          {
            fixed(int* indices_ = indices)
            {
              fixed(double* xOut_ = xOut)
              {
                fixed(double* yOut_ = yOut)
                {
                  fixed(double* y1Out_ = y1Out)
                  {
                    SciChartCorePINVOKE.ExtremeResamplerUInt16UInt32_CopyValuesByIndices((IntPtr)xInput_, (IntPtr)yInput_, (IntPtr)y1Input_, (IntPtr)indices_, (IntPtr)xOut_, (IntPtr)yOut_, (IntPtr)y1Out_, count, inputSize, inputBaseIndex, isCategoryData);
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
  /// CoreDllLoader.TryLoadCoreLibrary runs once, before the first use of the class, so it is ahead
  /// of any SciChartCorePINVOKE call made here.
  /// </summary>
  static ExtremeResamplerUInt16UInt32() {
      CoreDllLoader.TryLoadCoreLibrary();
    }
  protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, ushort[] xValues, uint[] yValues, ResamplingArgs args) {
    var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
    int updatedSize = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
    // Sized before Execute because it receives Items as bare pointers; Count comes later from the
    // index vector, so 80 from UpdateIndices with 64 final indices leaves capacity 80 and count
    // 64.
    resampledXValues.Capacity = updatedSize;
    resampledYValues.Capacity = updatedSize;
    Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);
    int count = resampledIndices.Count;
    resampledXValues.Count = count;
    resampledYValues.Count = count;
  }
  protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, ushort[] xValues, uint[] yValues, uint[] y1Values) {
    // MergeIndices fills resampledIndices.Items, so that buffer gets indices.Count capacity first;
    // capactly holds the merged count.
    resampledIndices.Capacity = indices.Count;
    int capactly = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
    resampledIndices.Count = capactly;
    // All outputs are given capactly as their Count before the copy, which gets that same value as
    // its count.
    resampledXValues.Count = capactly;
    resampledYValues.Count = capactly;
    resampledY1Values.Count = capactly;

    CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, capactly, inputSize, inputBaseIndex, isCategoryData);
  }
}
}
