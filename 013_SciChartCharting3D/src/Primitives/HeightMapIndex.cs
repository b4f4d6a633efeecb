/*
 * Converts a one-based vertex number into row-major grid coordinates, with ZIndex as the row and
 * XIndex as the column.
 */
namespace SciChart.Charting3D.Primitives
{
    using System;

    public class HeightMapIndex
    {
        public int ZIndex;

        public int XIndex;

        public HeightMapIndex()
        {
        }

        public HeightMapIndex(int vertexId, int countX)
        {
            int localVertexId = vertexId - 1;

            if (localVertexId < 0)
            {
                throw new ArgumentOutOfRangeException("Vertex id should start from '1' not '0'.");
            }

            // With countX 4, vertex 7 gives local 6, so ZIndex 1 and XIndex 2.
            this.ZIndex = localVertexId / countX;
            this.XIndex = localVertexId % countX;
        }
    }
}
