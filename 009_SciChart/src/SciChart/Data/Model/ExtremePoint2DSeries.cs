/*
 * Pairs a 2D point series with a colored-vertex buffer that starts at the same capacity as the
 * points; Clear and Freeze each run the base step first, then the matching vertex step.
 */
using SciChart.Data.Extensions;

namespace SciChart.Data.Model
{
    public class ExtremePoint2DSeries : Point2DSeries, IExtremePointSeries
    {
        private readonly ItemBuffer<ColoredVertex> _vertices;
        private ColoredVertex[] _verticesUnderlying;

        public ExtremePoint2DSeries(int capacity) : base(capacity)
        {
            _vertices = new ItemBuffer<ColoredVertex>(capacity);
        }
        
        public ISciList<ColoredVertex> Vertices
        {
            get { return _vertices; }
        }

        public override void Freeze()
        {
            base.Freeze();
            // Keeps the array that ToUncheckedList returns for the vertex buffer.
            _verticesUnderlying = _vertices.ToUncheckedList();
        }

        public override void Clear()
        {
            base.Clear();
            _vertices.Clear();
        }
    }
}
