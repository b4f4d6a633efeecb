/*
 * Lists three modes for choosing how axis cube walls are shown.
 */
namespace SciChart.Charting3D.Interop {

public enum eAxisWallVisibilityMode {
  AxisWallVisibilityOneSide,
  AxisWallVisibilityBackfaceCulled,
  AxisWallVisibilityManual
}

}
