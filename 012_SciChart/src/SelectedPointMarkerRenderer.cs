/*
 * Path marker renderer that draws only the points whose metadata marks them as selected. It has no
 * colour function, so all selected points share one null colour. Points whose metadata entry is
 * null or not selected are skipped in BeginMarker and MoveMarkerTo.
 */
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Drawing.Common;

internal class SelectedPointMarkerRenderer : PointMarkerPathRenderer
{
    private IList<IPointMetadata> _metadata;

    public SelectedPointMarkerRenderer(IPointMarkerPathContextFactory contextFactory, IList<IPointMetadata> metadata)
        : base(null, contextFactory)
    {
        _metadata = metadata;
    }

    public override bool IsPointIncluded(int index)
    {
        // The metadata list is indexed by point index, so it needs an entry for every index passed
        // in.
        var pointMetadata = _metadata[index];
        return pointMetadata != null && pointMetadata.IsSelected;
    }

    public override void BeginMarker(double xValue, double yValue, double x, double y, int index)
    {
        if (IsPointIncluded(index))
        {
            base.BeginMarker(xValue, yValue, x, y, index);
        }
    }

    public override void MoveMarkerTo(double xValue, double yValue, double x, double y, int index)
    {
        if (IsPointIncluded(index))
        {
            base.MoveMarkerTo(xValue, yValue, x, y, index);
        }
    }
}
