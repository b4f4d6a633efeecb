using System;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.RenderableSeries;
using System.IO;
using System.Text.RegularExpressions;

namespace ScichartV6Helpers
{
    public static class Tools
    {
        /// <summary>
        /// True when any series' runtime type name contains "Heatmap"; false when there are no
        /// series.
        /// </summary>
        public static bool IsHeatmap(SciChartSurface surface)
        {
            foreach (var series in surface.RenderableSeries)
            {
                if (series.GetType().ToString().Contains("Heatmap"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Offsets of the stops of a log heatmap palette, lowest first: stop i of n+1 sits at
        /// (min/max)^((n-i)/n). Kept apart from HeatmapColorMap, whose colour and palette types
        /// need WPF.
        /// </summary>
        internal static double[] LogStopOffsets(int count, double min, double max)
        {
            int lastStopIndex = count - 1;
            double ratio = Math.Pow((min / max), 1.0/lastStopIndex);
            var offsets = new double[count];
            for (int i = 0; i < count; i++)
            {
                offsets[i] = Math.Pow(ratio, lastStopIndex - i);
            }
            return offsets;
        }

        /// <summary>
        /// Expects a bare file name: invalid file-name characters, including path separators,
        /// become '_'. The Greek and sign mappings must run before the non-ASCII strip, or those
        /// symbols would vanish. Example: "Flux ±σ/μm" becomes "Flux ±σ_μm", then "Flux
        /// plusminussigma_um".
        /// </summary>
        public static void PrepareFileName(ref string filename)
        {
            foreach (var c in Path.GetInvalidFileNameChars())
            {
                filename = filename.Replace(c, '_');
            }
            filename = Regex.Replace(filename, @"\u03BC", "u"); //micro greek char
            filename = Regex.Replace(filename, @"[\u00B1\u00b1]", "plusminus"); //plusminus sign
            filename = Regex.Replace(filename, @"[\u03c3\u03C3]", "sigma"); //sigma greek char
            filename = Regex.Replace(filename, @"/", string.Empty); //remove / from filename
            filename = Regex.Replace(filename, @"[^\u0000-\u007F]", string.Empty); //remove all unicode
            filename = Regex.Replace(filename, @"[:]", string.Empty);
        }

        /// <summary>
        /// Strips only non-ASCII characters and keeps separators, so it can take a full path.
        /// </summary>
        public static void RemoveUnicodeForFile(ref string myString)
        {
            myString = Regex.Replace(myString, @"[^\u0000-\u007F]", string.Empty); //remove all unicode
        }
    }
}
