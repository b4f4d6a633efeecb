/*
 * Holds five preset colour maps built with a shared range, plus the map currently selected. The
 * constructor starts each map linear, with MinLinear 0 and MinLog set to a fixed fraction of the
 * given maximum. Default starts as the selection. SetMaximum passes a new top value to every map,
 * and each map rescales its own MinLog and rebuilds its palettes. The nested ColorMaps class
 * supplies the colour stops, in order from the lowest value to the highest.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace ScichartV6Helpers
{
    public class HeatmapColorMapCollection : INotifyPropertyChanged
    {
        private HeatmapColorMap _selectedColorMap;
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public ObservableCollection<HeatmapColorMap> Maps { get; set; } = new ObservableCollection<HeatmapColorMap>();

        public HeatmapColorMapCollection(double maximumValue)
        {
            double min = 0;
            // For example, a maximumValue of 5000 gives a minlog of 0.5.
            double minlog = 0.0001*maximumValue;
            // Each read of a ColorMaps property builds a new list, so no two maps share a Colors
            // list.
            Maps.Add(new HeatmapColorMap("Default", false, ColorMaps.Default, min, minlog, maximumValue));
            Maps.Add(new HeatmapColorMap("Viridis", false, ColorMaps.Viridis, min, minlog, maximumValue));
            Maps.Add(new HeatmapColorMap("Tricolor", false, ColorMaps.Tricolour, min, minlog, maximumValue));
            Maps.Add(new HeatmapColorMap("Grayscale", false, ColorMaps.GrayScale, min, minlog, maximumValue));
            Maps.Add(new HeatmapColorMap("Morgenstemning", false, ColorMaps.Morgenstemning, min, minlog, maximumValue));
            SelectedColorMap = Maps.First();
        }

        /// <summary>
        /// Maps change in place, so SelectedColorMap stays the same object and raises nothing here.
        /// Listeners see the change through each map's own Palette notification.
        /// </summary>
        public void SetMaximum(double maximum)
        {
            foreach (var map in Maps)
            {
                map.SetMaximum(maximum);
            }
        }

        /// <summary>
        /// These getters return a new list on every access, so a caller that edits the result
        /// leaves later reads unchanged.
        /// </summary>
        public static class ColorMaps
        {
            public static List<Color> Tricolour => new List<Color>()
            {
                Color.FromRgb(5, 48, 97),
                Color.FromRgb(32, 100,170),
                Color.FromRgb(67,147,195),
                Color.FromRgb(144,196,221),
                Color.FromRgb(209,229,240),
                Color.FromRgb(247,246,246),
                Color.FromRgb(253,219,199),
                Color.FromRgb(243,163,128),
                Color.FromRgb(214,96,77),
                Color.FromRgb(176,23,42),
                Color.FromRgb(103,0,31),
            };

            /// <summary>
            /// These twenty stops fall at steps of 1/19 in the linear palette.
            /// </summary>
            public static List<Color> Viridis => new List<Color>()
            {
                Color.FromRgb(68, 1, 84),
                Color.FromRgb(72, 21, 103),
                Color.FromRgb(72, 38, 119),
                Color.FromRgb(69, 55, 129),
                Color.FromRgb(64, 71, 136),
                Color.FromRgb(57, 86, 140),
                Color.FromRgb(51, 99, 141),
                Color.FromRgb(45, 112, 142),
                Color.FromRgb(40, 125, 142),
                Color.FromRgb(35, 138, 141),
                Color.FromRgb(31, 150, 139),
                Color.FromRgb(32, 163, 135),
                Color.FromRgb(41, 175, 127),
                Color.FromRgb(60, 187, 117),
                Color.FromRgb(85, 198, 103),
                Color.FromRgb(115, 208, 85),
                Color.FromRgb(149, 216, 64),
                Color.FromRgb(184, 222, 41),
                Color.FromRgb(220, 227, 25),
                Color.FromRgb(253, 231, 37),
            };

            /// <summary>
            /// These eleven stops fall at 0, 0.1, … 1.0 in the linear palette.
            /// </summary>
            public static List<Color> Morgenstemning => new List<Color>()
            {
                Color.FromRgb(0, 0, 0),
                Color.FromRgb(5, 27, 42),
                Color.FromRgb(19, 49, 85),
                Color.FromRgb(80, 49, 114),
                Color.FromRgb(160, 33, 115),
                Color.FromRgb(160, 33, 115),
                Color.FromRgb(224, 62, 95),
                Color.FromRgb(247, 166, 34),
                Color.FromRgb(252, 239, 27),
                Color.FromRgb(255, 254, 159),
                Color.FromRgb(255, 255, 255),
            };

            public static List<Color> Default => new List<Color>()
            {
                Color.FromRgb(0, 58, 126),
                Color.FromRgb(100, 149, 237),
                Color.FromRgb(0, 100, 0),
                Color.FromRgb(127, 255, 0),
                Color.FromRgb(255, 255, 0),
                Color.FromRgb(255, 0, 0)
            };

            /// <summary>
            /// These two stops sit at offsets 0 and 1 in the linear palette.
            /// </summary>
            public static List<Color> GrayScale => new List<Color>() { Colors.Black, Colors.White };
        }
    
        public HeatmapColorMap SelectedColorMap
        {
            get => _selectedColorMap;
            set
            {
                // The comparison is by reference, so assigning the map that is already selected
                // raises no event.
                if (_selectedColorMap != value)
                {
                    _selectedColorMap = value;
                    NotifyPropertyChanged();
                }
            }
        }
    }
}
