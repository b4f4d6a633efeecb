using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SciChart.Charting3D
{
    /// <summary>
    /// Plane geometry of points on the X-Z plane of the scene.
    /// </summary>
    internal static class WindowsExtensions
    {
        /// <summary>
        /// The two points that lie closest together; the points are swept in order of X, so only
        /// pairs nearer on X than the best distance so far are compared.
        /// </summary>
        internal static XzInformation GetXzInformationByMinDistance(IList<Point> points)
        {
            var sorted = points.OrderBy(p => p.X).ToArray();
            var best = new XzInformation { XPoint1 = sorted[0], XPoint2 = sorted[1] };
            var bestDistance = new XyzLine(sorted[0], sorted[1]).Length;
            for (var i = 0; i < sorted.Length; i++)
            {
                for (var j = i + 1; j < sorted.Length && sorted[j].X - sorted[i].X < bestDistance; j++)
                {
                    var distance = new XyzLine(sorted[i], sorted[j]).Length;
                    if (distance < bestDistance)
                    {
                        bestDistance = distance;
                        best = new XzInformation { XPoint1 = sorted[i], XPoint2 = sorted[j] };
                    }
                }
            }
            return best;
        }

        internal class XzInformation
        {
            public Point XPoint1 { get; set; }

            public Point XPoint2 { get; set; }
        }

        /// <summary>
        /// The segment between two points.
        /// </summary>
        internal struct XyzLine
        {
            private readonly Point _start;
            private readonly Point _end;

            public XyzLine(Point start, Point end)
            {
                _start = start;
                _end = end;
            }

            public double Length
            {
                get { return (_end - _start).Length; }
            }
        }
    }
}
