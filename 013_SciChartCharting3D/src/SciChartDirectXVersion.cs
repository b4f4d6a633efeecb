/*
 * D3D9 is 0, the default value; D3D1011 is 1.
 */
namespace SciChart.Charting3D
{
    public enum SciChartDirectXVersion
    {
        D3D9,
        D3D1011
    }
}
