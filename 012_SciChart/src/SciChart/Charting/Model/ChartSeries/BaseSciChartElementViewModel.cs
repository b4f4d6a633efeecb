using System;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// The base of the chart element view models: a tag, the key of the style the element takes,
    /// the type of the element it stands for, and change notification for each property set.
    /// </summary>
    public abstract class BaseSciChartElementViewModel : BindableObject, ISciChartElementViewModel
    {
        private object _tag;
        private string _styleKey;

        public object Tag
        {
            get { return _tag; }
            set { SetValue(ref _tag, value); }
        }

        public string StyleKey
        {
            get { return _styleKey; }
            set { SetValue(ref _styleKey, value); }
        }

        /// <summary>
        /// The element type created for this view model.
        /// </summary>
        public abstract Type ViewType { get; }
    }
}
