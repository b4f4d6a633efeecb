using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// The base of the view models of chart elements: the element made for it is of
    /// <see cref="ViewType"/>, styled by <see cref="StyleKey"/>, and follows its property changes.
    /// </summary>
    public abstract class BaseSciChartElementViewModel : BindableObject, ISciChartElementViewModel
    {
        private object _tag;
        private string _styleKey;

        public object Tag
        {
            get { return _tag; }
            set { SetValue(ref _tag, value, "Tag"); }
        }

        /// <summary>
        /// The key of the style resource the element takes; null for its default look.
        /// </summary>
        public string StyleKey
        {
            get { return _styleKey; }
            set { SetValue(ref _styleKey, value, "StyleKey"); }
        }

        public abstract Type ViewType { get; }

        /// <summary>
        /// Stores a new value of a property and tells of the change; an equal value changes
        /// nothing. Returns whether the value changed.
        /// </summary>
        protected bool SetValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
