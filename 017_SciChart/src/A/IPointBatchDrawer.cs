/*
 * Contract for drawing a start, count and stride range of RDC points onto a GMC.
 */
using System.Windows;
using A;

namespace A
{
	internal interface IPointBatchDrawer
	{
		int GetCount();

		void Draw(GMC context, RDC[] points, int startIndex, int count, int stride);
	}
}
