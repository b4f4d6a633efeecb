/*
 * Disposable scene object that exposes a read-only Vector3 position.
 */
namespace SciChart.Charting3D.Visuals.Primitives
{
    using System;

    using SciChart.Charting3D.Primitives;

    public interface IEntity : IDisposable
    {
        Vector3 Position { get; }
    }
}
