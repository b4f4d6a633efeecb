using System.Windows;

/// <summary>
/// Adds start and end points to a contour segment: a saddle cell's second segment.
/// </summary>
internal class SaddleContourSegment : ContourSegment
{
	private Point startPoint;

	private Point endPoint;

	public Point StartPoint
	{
		get
		{
			return this.startPoint;
		}
		set
		{
			this.startPoint = value;
		}
	}

	public Point EndPoint
	{
		get
		{
			return this.endPoint;
		}
		set
		{
			this.endPoint = value;
		}
	}
}
