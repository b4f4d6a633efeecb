/*
 * Surface colouring choices: height map, interpolated or in solid cells, or textured, optionally
 * in solid cells.
 */
namespace SciChart.Charting3D.RenderableSeries
{
    public enum MeshPaletteMode
    {
        HeightMapInterpolated = 0,
        HeightMapSolidCells = 1,
        Textured = 2,
        TexturedSolidCells = 3
    }
}
