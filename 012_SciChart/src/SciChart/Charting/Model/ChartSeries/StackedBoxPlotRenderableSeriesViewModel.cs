/*
 * Extends the box plot series view model with stacking settings, a group id and a spacing. Both
 * are kept in fields and assigned through SetValue with their property names. It also swaps in a
 * stacked data label provider and a stacked series view type.
 */
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;
using System;

namespace SciChart.Charting.Model.ChartSeries
{
    public class StackedBoxPlotRenderableSeriesViewModel : BoxPlotRenderableSeriesViewModel
    {
        #region Properties
        /// <summary>
        /// Each new instance starts with this id until a caller assigns another.
        /// </summary>
        private string _stackedGroupId = "Group1";
        private double _spacing = 1;

        /// <summary>
        /// Overrides the base's default label provider with the stacked variant.
        /// </summary>
        protected override IDataLabelProvider CreateDefaultDataLabelProvider()
        {
            return new StackedBoxPlotDataLabelProvider();
        }

        #region View Related (state is serialized, placed onto UI)
        public virtual string StackedGroupId
        {
            get { return _stackedGroupId; }
            set { SetValue(ref _stackedGroupId, value, nameof(StackedGroupId)); }
        }
        
        public virtual double Spacing
        {
            get { return _spacing; }
            set { SetValue(ref _spacing, value, nameof(Spacing)); }
        }

        /// <summary>
        /// Overrides the base so this view model maps to the stacked box plot MVVM series type.
        /// </summary>
        public override Type ViewType => typeof (StackedBoxPlotRenderableSeriesForMvvm);
        #endregion
        #endregion
    }
}
