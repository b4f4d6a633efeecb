/*
 * Detects heatmap series on a SciChart surface and saves the surface as a PNG at a path picked in
 * a save dialog. SaveToPng calls IsHeatmap to choose the export size.
 */
using Microsoft.Win32;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.RenderableSeries;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;

namespace ScichartV6Helpers
{
    public static class SciChartMethods
    {
        public static bool IsHeatmap(SciChartSurface surface)
        {
            foreach (var series in surface.RenderableSeries)
            {
                // Matches on the full type name, so any series type whose namespace or name
                // contains "Heatmap" counts. A surface with no series gives false.
                if (series.GetType().ToString().Contains("Heatmap"))
                {
                    return true;
                }
            }
            return false;
        }
        public static void SaveToPng(SciChartSurface surface)
        {
            string filenameWithPath = null;

            var dlg = new SaveFileDialog()
            {
                Filter = "PNG image (*.png)|*.png"
            };
            // ShowDialog returns a nullable bool, and cancelling leaves nothing written.
            if (dlg.ShowDialog() == true)
            {
                // The picture is written to the path the user picked.
                filenameWithPath = dlg.FileName;

                if (IsHeatmap(surface))
                {
                    surface.ExportToFile(filenameWithPath, SciChart.Core.ExportType.Png, false);
                }
                else
                {
                    // Non-heatmap charts are rendered at a fixed 1920×1080, while heatmaps keep
                    // the surface's own size.
                    surface.ExportToFile(filenameWithPath, SciChart.Core.ExportType.Png, false, new Size(1920, 1080));
                }
            }
        }
    }
}
