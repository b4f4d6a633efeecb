/*
 * Controls the main light's mode and direction; it is disposable.
 */
namespace SciChart.Charting3D
{
    using System;

    public interface ISceneLightingController : IDisposable
    {
        MainLightMode LightMode { get; set; }

        void SetLightDirection(Vector3 lightDirection);
    }
}
