/*
 * Builds a fixed, ordered set of five named heatmap colour maps for SciChart heatmap series. Each
 * map pairs a gradient palette over the value range 0 to 256 with an optional palette for
 * saturated values. The constructor creates every palette and then fills Maps in a set order. The
 * nested Factory hands out either the whole set or its first entry. Every Factory call builds a
 * fresh collection, so separate callers never share palette objects, but within one collection the
 * solid white and solid red palettes are each shared by two maps.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.RenderableSeries;

namespace EvmeVia.WpfTools
{
    public class HeatmapColorMapCollection : INotifyPropertyChanged
    {
        public static class Factory
        {
            /// <summary>
            /// Returns index 0 of a freshly built collection, which is the map named
            /// Morgenstemning, not the one named Default; the whole set of palettes is built just
            /// to return this one map.
            /// </summary>
            public static HeatmapColorMap GetDefaultColorMap() => new HeatmapColorMapCollection().Maps[0];

            public static HeatmapColorMapCollection GetCollection() => new HeatmapColorMapCollection();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged, with CallerMemberName supplying the calling member's name when
        /// none is passed; the null-conditional invoke does nothing when there are no subscribers.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Ordered list read by index, so reordering the Add calls below changes which map
        /// Factory.GetDefaultColorMap returns.
        /// </summary>
        public ObservableCollection<HeatmapColorMap> Maps { get; set; }

        public HeatmapColorMapCollection()
        {
            Maps = new ObservableCollection<HeatmapColorMap>();

            // Gradient offsets run from 0 to 1 as fractions of the Minimum to Maximum span, so
            // with 0 to 256 the 0.5 stop (pure red here) sits at a value of 128.
            var paletteOne = new HeatmapColorPalette
            {
                Minimum = 0,
                Maximum = 256
            };
            paletteOne.GradientStops = new ObservableCollection<GradientStop>
            {
                new GradientStop(Colors.Black, 0),
                new GradientStop(
                    Color.FromRgb(
                        165,
                        42,
                        42),
                    0.25),
                new GradientStop(Color.FromRgb(255, 0, 0), 0.5),
                new GradientStop(
                    Color.FromRgb(
                        254,
                        249,
                        0),
                    0.75),
                new GradientStop(
                    Color.FromRgb(
                        49,
                        135,
                        21),
                    1)
            };

            // SAR
            var paletteSar = new HeatmapColorPalette
            {
                Minimum = 0,
                Maximum = 256
            };
            // Six evenly spaced stops 0.2 apart, so each colour band covers about 51.2 units of
            // the 0 to 256 range.
            paletteSar.GradientStops = new ObservableCollection<GradientStop>
            {
                new GradientStop(
                    Color.FromRgb(
                        0,
                        58,
                        126),
                    0.0),
                new GradientStop(
                    Color.FromRgb(
                        100,
                        149,
                        237),
                    0.2),
                new GradientStop(
                    Color.FromRgb(
                        0,
                        100,
                        0),
                    0.4),
                new GradientStop(
                    Color.FromRgb(
                        127,
                        255,
                        0),
                    0.6),
                new GradientStop(
                    Color.FromRgb(
                        255,
                        255,
                        0),
                    0.8),
                new GradientStop(
                    Color.FromRgb(
                        255,
                        0,
                        0),
                    1.0)
            };

            // Greyscale
            var paletteGreyScale = new HeatmapColorPalette
            {
                Minimum = 0,
                Maximum = 256,
                GradientStops = new ObservableCollection<GradientStop>
                {
                    new GradientStop(Color.FromRgb(0, 0, 0), 0.0),
                    new GradientStop(Color.FromRgb(255, 255, 255), 1.0)
                }
            };

            // Aurora
            var paletteAurora = new HeatmapColorPalette
            {
                Minimum = 0,
                Maximum = 256,
                GradientStops = new ObservableCollection<GradientStop>
                {
                    new GradientStop(Color.FromRgb(0, 0, 0), 0.0),
                    new GradientStop(Color.FromRgb(5, 27, 42), 0.1),
                    new GradientStop(Color.FromRgb(19, 49, 85), 0.2),
                    new GradientStop(Color.FromRgb(80, 49, 114), 0.3),
                    new GradientStop(Color.FromRgb(160, 33, 115), 0.4),
                    new GradientStop(Color.FromRgb(160, 33, 115), 0.5),
                    new GradientStop(Color.FromRgb(224, 62, 95), 0.6),
                    new GradientStop(Color.FromRgb(247, 166, 34), 0.7),
                    new GradientStop(Color.FromRgb(252, 239, 27), 0.8),
                    new GradientStop(Color.FromRgb(255, 254, 159), 0.9),
                    new GradientStop(Color.FromRgb(255, 255, 255), 1.0)
                }
            };

            // Viridis
            var paletteViridis = new HeatmapColorPalette
            {
                Minimum = 0,
                Maximum = 256,
                GradientStops = new ObservableCollection<GradientStop>
                {
                    new GradientStop(Color.FromRgb(68, 1, 84), 0.0),
                    new GradientStop(Color.FromRgb(72, 21, 103), 0.05),
                    new GradientStop(Color.FromRgb(72, 38, 119), 0.1),
                    new GradientStop(Color.FromRgb(69, 55, 129), 0.15),
                    new GradientStop(Color.FromRgb(64, 71, 136), 0.2),
                    new GradientStop(Color.FromRgb(57, 86, 140), 0.25),
                    new GradientStop(Color.FromRgb(51, 99, 141), 0.3),
                    new GradientStop(Color.FromRgb(45, 112, 142), 0.35),
                    new GradientStop(Color.FromRgb(40, 125, 142), 0.4),
                    new GradientStop(Color.FromRgb(35, 138, 141), 0.45),
                    new GradientStop(Color.FromRgb(31, 150, 139), 0.5),
                    new GradientStop(Color.FromRgb(32, 163, 135), 0.55),
                    new GradientStop(Color.FromRgb(41, 175, 127), 0.6),
                    new GradientStop(Color.FromRgb(60, 187, 117), 0.65),
                    new GradientStop(Color.FromRgb(85, 198, 103), 0.7),
                    new GradientStop(Color.FromRgb(115, 208, 85), 0.75),
                    new GradientStop(Color.FromRgb(149, 216, 64), 0.8),
                    new GradientStop(Color.FromRgb(184, 222, 41), 0.85),
                    new GradientStop(Color.FromRgb(220, 227, 25), 0.9),
                    new GradientStop(Color.FromRgb(253, 231, 37), 0.95)
                }
            };

            // Both stops carry the same colour, so every value maps to plain white; two maps below
            // use it as their saturated palette and share this one object.
            var paletteWhite = new HeatmapColorPalette
            {
                Minimum = 0,
                Maximum = 256,
                GradientStops = new ObservableCollection<GradientStop>
                {
                    new GradientStop(Colors.White, 0.0),
                    new GradientStop(Colors.White, 1.0)
                }
            };

            // Solid red in the same way, shared as the saturated palette by the Morgenstemning and
            // Grayscale maps, so a change to it shows in both.
            var paletteRed = new HeatmapColorPalette
            {
                Minimum = 0,
                Maximum = 256,
                GradientStops = new ObservableCollection<GradientStop>
                {
                    new GradientStop(Colors.Red, 0.0),
                    new GradientStop(Colors.Red, 1.0)
                }
            };

            // First entry, returned by Factory.GetDefaultColorMap. Its Aurora palette repeats the
            // same colour at offsets 0.4 and 0.5, giving a flat band from about 102 to 128 on the
            // 0 to 256 scale.
            Maps.Add(new HeatmapColorMap
            {
                Palette = paletteAurora,
                SaturatedPalette = paletteRed,
                Name = "Morgenstemning"
            });

            // Pairs the six-stop SAR palette with solid white saturation; despite its name it sits
            // at index 1, not 0.
            Maps.Add(new HeatmapColorMap
            {
                Palette = paletteSar,
                SaturatedPalette = paletteWhite,
                Name = "Default"
            });

            // The Viridis palette has twenty stops 0.05 apart, ending at 0.95 rather than 1.0.
            Maps.Add(new HeatmapColorMap
            {
                Palette = paletteViridis,
                SaturatedPalette = paletteWhite,
                Name = "Viridis"
            });

            // Two-stop black to white ramp, so a value of 128 falls midway between the stops;
            // saturated values use the shared red palette.
            Maps.Add(new HeatmapColorMap
            {
                Palette = paletteGreyScale,
                SaturatedPalette = paletteRed,
                Name = "Grayscale"
            });

            // No SaturatedPalette is assigned here, so this map keeps whatever default
            // HeatmapColorMap gives that property.
            Maps.Add(new HeatmapColorMap
            {
                Palette = paletteOne,
                Name = "Blue-White-Green-Red"
            });

        }
    }
}
