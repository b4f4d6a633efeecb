using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Maps heatmap values to colours: the gradient stops run from <see cref="Minimum"/> (offset
    /// 0) to <see cref="Maximum"/> (offset 1). A framework element so that bindings declared on it
    /// resolve against the DataContext a series hands it.
    /// </summary>
    public class HeatmapColorPalette : FrameworkElement, INotifyPropertyChanged
    {
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(HeatmapColorPalette), new PropertyMetadata(0d, OnColorMapPropertyChanged));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(HeatmapColorPalette), new PropertyMetadata(1d, OnColorMapPropertyChanged));

        public static readonly DependencyProperty GradientStopsProperty = DependencyProperty.Register("GradientStops", typeof(ObservableCollection<GradientStop>), typeof(HeatmapColorPalette), new PropertyMetadata(null, OnGradientStopsChanged));

        private const int LookupTableSize = 1024;

        private int[] _lookupTable;
        private double _lookupOpacity = 1d;

        public HeatmapColorPalette()
        {
            SetCurrentValue(GradientStopsProperty, new ObservableCollection<GradientStop>());
        }

        /// <summary>
        /// Raised when the range, the stop collection or a stop changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public ObservableCollection<GradientStop> GradientStops
        {
            get { return (ObservableCollection<GradientStop>)GetValue(GradientStopsProperty); }
            set { SetValue(GradientStopsProperty, value); }
        }

        /// <summary>
        /// The ARGB colours from Minimum to Maximum, built by <see cref="InitializeColorMap"/> or
        /// the first <see cref="GetColor"/>.
        /// </summary>
        internal int[] CachedLookupTable
        {
            get { return _lookupTable ?? BuildLookupTable(_lookupOpacity); }
        }

        /// <summary>
        /// Builds the lookup table for an opacity once, so drawing N values converts no colour N
        /// times; it is rebuilt only when the opacity or the palette changed.
        /// </summary>
        internal void InitializeColorMap(double opacity)
        {
            if (_lookupTable == null || _lookupOpacity != opacity)
            {
                BuildLookupTable(opacity);
            }
        }

        /// <summary>
        /// The packed ARGB colour (see <see cref="ColorExtensions.ToInt"/>) of a value; NaN is
        /// transparent, values outside the range take the end colours.
        /// </summary>
        public int GetColor(double value)
        {
            var table = CachedLookupTable;
            var index = ColorLookupTable.IndexOf(value, Minimum, Maximum, table.Length);
            return index < 0 ? 0 : table[index];
        }

        /// <summary>
        /// Reads the range (attributes) and the stops (GradientStop children) that
        /// <see cref="WriteXml"/> wrote into the element the reader stands on.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            double value;
            if (double.TryParse(reader.GetAttribute("Minimum"), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                Minimum = value;
            }

            if (double.TryParse(reader.GetAttribute("Maximum"), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                Maximum = value;
            }

            var stops = new ObservableCollection<GradientStop>();
            using (var subtree = reader.ReadSubtree())
            {
                subtree.Read();
                while (subtree.ReadToFollowing("GradientStop"))
                {
                    var color = (Color)ColorConverter.ConvertFromString(subtree.GetAttribute("Color"));
                    var offset = double.Parse(subtree.GetAttribute("Offset"), CultureInfo.InvariantCulture);
                    stops.Add(new GradientStop(color, offset));
                }
            }

            GradientStops = stops;
        }

        /// <summary>
        /// Writes the range as attributes and each stop as a GradientStop child of the element
        /// the writer has open.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("Minimum", Minimum.ToString("R", CultureInfo.InvariantCulture));
            writer.WriteAttributeString("Maximum", Maximum.ToString("R", CultureInfo.InvariantCulture));
            foreach (var stop in GradientStops ?? Enumerable.Empty<GradientStop>())
            {
                writer.WriteStartElement("GradientStop");
                writer.WriteAttributeString("Color", stop.Color.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("Offset", stop.Offset.ToString("R", CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
        }

        private int[] BuildLookupTable(double opacity)
        {
            var stops = (GradientStops ?? new ObservableCollection<GradientStop>()).OrderBy(s => s.Offset).ToArray();
            var table = ColorLookupTable.Build(
                stops.Select(s => s.Offset).ToArray(),
                stops.Select(s => s.Color.ToInt()).ToArray(),
                opacity,
                LookupTableSize);
            _lookupOpacity = opacity;
            _lookupTable = table;
            return table;
        }

        private void OnColorMapChanged(string propertyName)
        {
            _lookupTable = null;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnStopChanged(object sender, EventArgs e)
        {
            OnColorMapChanged(nameof(GradientStops));
        }

        private void OnStopsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var stop in (e.OldItems ?? new GradientStop[0]).OfType<GradientStop>().Where(s => !s.IsFrozen))
            {
                stop.Changed -= OnStopChanged;
            }

            foreach (var stop in (e.NewItems ?? new GradientStop[0]).OfType<GradientStop>().Where(s => !s.IsFrozen))
            {
                stop.Changed += OnStopChanged;
            }

            OnColorMapChanged(nameof(GradientStops));
        }

        private static void OnColorMapPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((HeatmapColorPalette)d).OnColorMapChanged(e.Property.Name);
        }

        private static void OnGradientStopsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var palette = (HeatmapColorPalette)d;
            var oldStops = e.OldValue as ObservableCollection<GradientStop>;
            if (oldStops != null)
            {
                oldStops.CollectionChanged -= palette.OnStopsCollectionChanged;
                foreach (var stop in oldStops.Where(s => !s.IsFrozen))
                {
                    stop.Changed -= palette.OnStopChanged;
                }
            }

            var newStops = e.NewValue as ObservableCollection<GradientStop>;
            if (newStops != null)
            {
                newStops.CollectionChanged += palette.OnStopsCollectionChanged;
                foreach (var stop in newStops.Where(s => !s.IsFrozen))
                {
                    stop.Changed += palette.OnStopChanged;
                }
            }

            palette.OnColorMapChanged(e.Property.Name);
        }
    }
}
