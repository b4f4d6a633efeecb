using System.Windows;

/// <summary>
/// Adds start and end points to a label placement.
/// </summary>
internal class DetailedLabelPlacement : LabelPlacement2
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
