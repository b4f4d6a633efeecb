/*
 * Names the six axis cube walls; AxisWallCount equals 6, the number of walls.
 */
namespace SciChart.Charting3D.Interop {

public enum eAxisCubeWall {
  AxisWallLeft,
  AxisWallRight,
  AxisWallFront,
  AxisWallBack,
  AxisWallTop,
  AxisWallBottom,
  AxisWallCount
}

}
