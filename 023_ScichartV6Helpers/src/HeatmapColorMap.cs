/*
 * Builds two heatmap colour palettes from one list of colours, one with stops spread evenly and
 * one with stops from Tools.LogStopOffsets. It exposes whichever palette IsLog selects as Palette.
 * MinLinear bounds the linear palette, MinLog bounds the log one, and Max is the top of both.
 * SetMaximum and the parameterized constructor rebuild both palettes through ReCreatePalettes, so
 * that changing IsLog only swaps which palette is shown. Property setters raise PropertyChanged so
 * that bound views refresh.
 */
using SciChart.Charting.Visuals.RenderableSeries;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace ScichartV6Helpers
{
    public class HeatmapColorMap : INotifyPropertyChanged
    {
        private HeatmapColorPalette _palette;
        private bool _isLog = false;
        private string _name = "";
        private double _minLinear;
        private double _minLog = 0.0001;
        private double _max;
        public HeatmapColorPalette Palette
        {
            get => _palette;
            set
            {
                if (_palette != value)
                {
                    _palette = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public bool IsLog
        {
            get => _isLog;
            set
            {
                if (value != _isLog)
                {
                    _isLog = value;
                    // Both palettes already exist, so this only swaps the exposed one; the only
                    // notification comes from the Palette setter, for Palette.
                    Palette = value ? LogPalette : LinearPalette;
                }
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                if (value != _name)
                {
                    _name = value;
                    NotifyPropertyChanged();
                    // NameWithIsLogInfo is computed from Name, so it needs its own notification
                    // here.
                    NotifyPropertyChanged(nameof(NameWithIsLogInfo));
                }
            }
        }

        public string NameWithIsLogInfo
        {
            // For example, "Viridis" with IsLog true reads "Viridis (Log)".
            get => Name + (IsLog? " (Log)" : "");
        }

        public double MinLinear
        {
            get => _minLinear;
            set
            {
                if (value != _minLinear)
                {
                    _minLinear = value;
                    NotifyPropertyChanged();
                }
            }
        }
        public double MinLog
        {
            get => _minLog;
            set
            {
                if (value != _minLog)
                {
                    _minLog = value;
                    NotifyPropertyChanged();
                }
            }
        }
        public double Max
        {
            get => _max;
            set
            {
                if (value != _max)
                {
                    _max = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Only the parameterized constructor sets this; the parameterless one leaves it,
        /// LinearPalette, LogPalette and Palette null.
        /// </summary>
        private List<Color> Colors { get; }

        public HeatmapColorMap(string name, bool isLog, List<Color> colors, double minLinear, double minLog, double max)
        {
            MinLinear = minLinear;
            MinLog = minLog;
            Max = max;
            Name = name;
            Colors = colors;
            // Colors must be set before ReCreatePalettes, which reads its count. _isLog is written
            // directly because the IsLog setter would assign Palette from palettes that are not
            // built yet.
            _isLog = isLog;
            ReCreatePalettes();
        }
        public HeatmapColorMap() { }

        /// <summary>
        /// Scales MinLog by the same factor as Max, keeping their ratio: with Max 100 and MinLog
        /// 0.01, SetMaximum(200) gives MinLog 0.02. MinLinear is left alone. A zero old Max
        /// leaves MinLog as it is.
        /// </summary>
        public        void SetMaximum(double maximum)
        {
            double ratio = Max;
            Max = maximum;
            // After SetMaximum(0), MinLog becomes 0, and later calls keep it at 0 because the old
            // Max is then zero.
            if (ratio != 0)
                MinLog *= Max/ratio;
            // This runs after Max and MinLog change, so both palettes take the new range.
            ReCreatePalettes();
        }

        /// <summary>
        /// Both palettes are rebuilt every time so that a later IsLog toggle needs no rebuild.
        /// </summary>
        private void ReCreatePalettes()
        {
            LogPalette = CreateLogPalette(Colors, MinLog, Max);
            LinearPalette = CreateLinearPalette(Colors, MinLinear, Max);
            Palette = IsLog ? LogPalette : LinearPalette;
        }

        private HeatmapColorPalette LinearPalette { get; set; }
        private HeatmapColorPalette LogPalette { get; set; }
        private static HeatmapColorPalette CreateLinearPalette(List<Color> colors, double min, double max)
        {
            var linearColorPalette = new HeatmapColorPalette() { Minimum = min, Maximum = max };
            int lastStopIndex = colors.Count - 1;


            double firstStop = 0.0;
            // Offsets run from 0 to 1 in equal steps of 1/(count-1); the six Default colours give
            // 0, 0.2, 0.4, 0.6, 0.8 and 1.0.
            double step = (1.0 - firstStop) / lastStopIndex;

            for (int i = 0; i < colors.Count; i++)
            {
                linearColorPalette.GradientStops.Add(new GradientStop(colors[i], firstStop + i*step));
            }

            linearColorPalette.Maximum = max;
            linearColorPalette.Minimum = min;
            return linearColorPalette;
        }

        private static HeatmapColorPalette CreateLogPalette(List<Color> colors, double min, double max)
        {
            var linearColorPalette = new HeatmapColorPalette() { Minimum = min, Maximum = max };
            // The result is indexed once per colour, so it must hold at least colors.Count
            // offsets.
            var offsets = Tools.LogStopOffsets(colors.Count, min, max);
            for (int i = 0; i < colors.Count; i++)
            {
                linearColorPalette.GradientStops.Add(new GradientStop(colors[i], offsets[i]));
            }

            linearColorPalette.Maximum = max;
            linearColorPalette.Minimum = min;
            return linearColorPalette;
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name when no name is passed.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
