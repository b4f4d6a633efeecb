using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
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

        /// <summary>
        /// Stores the value and tells of the change; setting the value it already holds does
        /// nothing.
        /// </summary>
        protected void SetValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            OnPropertyChanged(propertyName);
        }
    }
}
