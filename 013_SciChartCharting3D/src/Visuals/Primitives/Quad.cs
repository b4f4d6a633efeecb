namespace SciChart.Charting3D.Visuals.Primitives
{
    using System.Windows.Media;

    using SciChart.Charting3D.Primitives;

    /// <summary>
    /// A flat four-cornered shape of one colour, drawn at once as two triangles. Its position is
    /// the middle of its corners, by which translucent quads are sorted before drawing.
    /// </summary>
    public class Quad : ImmediateRenderable, IEntity
    {
        private readonly Color _color;
        private readonly Vector3[] _corners;

        /// <summary>
        /// The corners go round the edge of the quad, one after the other.
        /// </summary>
        public Quad(Color color, Vector3[] corners)
        {
            _color = color;
            _corners = corners;
            Position = new Vector3(
                (corners[0].X + corners[1].X + corners[2].X + corners[3].X) / 4,
                (corners[0].Y + corners[1].Y + corners[2].Y + corners[3].Y) / 4,
                (corners[0].Z + corners[1].Z + corners[2].Z + corners[3].Z) / 4);
        }

        public Vector3 Position { get; private set; }

        public override void Draw()
        {
            using (var mesh = new ImmediateMeshContext(SELLAVEXRenderMode.TRIANGLEFAN))
            {
                mesh.SetVertexColor(_color);
                foreach (var corner in _corners)
                {
                    mesh.SetVertex3(corner);
                }
            }
        }

        public void Dispose()
        {
            foreach (var corner in _corners)
            {
                corner.Dispose();
            }

            Position.Dispose();
        }
    }

    /// <summary>
    /// Orders entities from the farthest from the camera to the nearest, so that translucent ones
    /// blend over those behind them.
    /// </summary>
    public class CameraSortComparer<T> : System.Collections.Generic.IComparer<T> where T : IEntity
    {
        private readonly Vector3 _cameraPosition;

        public CameraSortComparer(Vector3 cameraPosition)
        {
            _cameraPosition = cameraPosition;
        }

        public int Compare(T x, T y)
        {
            return DistanceSquared(y.Position).CompareTo(DistanceSquared(x.Position));
        }

        private float DistanceSquared(Vector3 position)
        {
            var dx = position.X - _cameraPosition.X;
            var dy = position.Y - _cameraPosition.Y;
            var dz = position.Z - _cameraPosition.Z;
            return dx * dx + dy * dy + dz * dz;
        }
    }
}
