/*
 * Lists the DirectX choices: automatic detection, DirectX 9c or DirectX 11.
 */
namespace SciChart.Charting3D
{
    public enum DirectXMode
    {
        AutoDetect,
        DirectX9c,
        DirectX11
    }
}
