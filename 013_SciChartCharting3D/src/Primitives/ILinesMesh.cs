/*
 * Mesh for line geometry, fed one vertex at a time, as a vertex array, or as parallel coordinate
 * arrays tagged with an entity id.
 */
namespace SciChart.Charting3D.Primitives
{
    using SciChart.Charting3D.Interop;
    using SciChart.Charting3D.Visuals.Object;

    public interface ILinesMesh : IMeshBase
    {
        void SetStrokeThickness(float strokeThickness);

        void SetVertex3(Vector3 xyzVector);

        void SetVertices(sIMLineVertex[] vertices, int vertCount, bool hasTransparentColors);

        /// <summary>
        /// The two SetData overloads differ only in colour, taking either a uint per point or one
        /// uint for all points.
        /// </summary>
        void SetData(uint entityId, double[] xCoordinates, double[] yCoordinates, double[] zCoordinates, uint[] colors, int pointCount, bool hasTransparentColors);

        void SetData(uint entityId, double[] xCoordinates, double[] yCoordinates, double[] zCoordinates, uint color, int pointCount, bool hasTransparentColors);
    }
}
