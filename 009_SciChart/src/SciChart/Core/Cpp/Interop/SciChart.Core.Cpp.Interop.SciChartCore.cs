/*
 * Exposes constants read from the native core library through P/Invoke getters when the class is
 * first initialized.
 */
#pragma warning disable 1591

namespace SciChart.Core.Cpp.Interop {

  public class SciChartCore {
   public static readonly int NORMALIZED_BASE_INDEX = SciChartCorePINVOKE.NORMALIZED_BASE_INDEX_get();
   public static readonly int RESAMPLING_MODE_COUNT = SciChartCorePINVOKE.RESAMPLING_MODE_COUNT_get();
   public static readonly int RESAMPLING_DATA_COUNT = SciChartCorePINVOKE.RESAMPLING_DATA_COUNT_get();
  }

}
