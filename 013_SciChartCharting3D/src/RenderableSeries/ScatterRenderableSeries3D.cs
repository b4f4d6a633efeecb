/*
 * Defines a 3D scatter series. Its constructor sets the style key used to look up its default
 * style. It then attaches a Points3DSceneEntity built around this series, which receives the
 * series' native rendering work.
 */
using System.Windows;
using System.Windows.Media.Media3D;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.Model;
using SciChart.Charting3D.PointMarkers;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using SciChart.Data.Model;

namespace SciChart.Charting3D.RenderableSeries
{
    public class ScatterRenderableSeries3D : BaseRenderableSeries3D
    {
        public ScatterRenderableSeries3D()
        {
            DefaultStyleKey = typeof(ScatterRenderableSeries3D);

            SetSceneEntity(new Points3DSceneEntity(this));
        }
    }
}
