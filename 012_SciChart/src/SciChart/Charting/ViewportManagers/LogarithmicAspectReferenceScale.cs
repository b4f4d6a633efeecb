/*
 * Maps values on a logarithmic axis to their logarithm in that axis's own base, so equal ratios
 * become equal reference distances, and maps them back by raising the base to the value.
 */
using System;

namespace SciChart.Charting.ViewportManagers
{
    public class LogarithmicAspectReferenceScale : IAspectReferenceScale
    {
        public bool IsSuitableFor(SciChart.Charting.Visuals.Axes.IAxis axis)
        {
            // Both the interface and the IsLogarithmicAxis flag must hold.
            return axis is Visuals.Axes.LogarithmicAxis.ILogarithmicAxis && axis.IsLogarithmicAxis;
        }

        public double ToReferenceUnits(SciChart.Charting.Visuals.Axes.IAxis axis, double rawValue)
        {
            // Written as a negated comparison so that zero, negatives and NaN all give NaN; for
            // example, base 10 and raw value 1000 give 3.
            if (!(rawValue > 0))
            {
                return double.NaN;
            }

            if (!(axis is Visuals.Axes.LogarithmicAxis.ILogarithmicAxis logAxis))
            {
                return double.NaN;
            }

            return Math.Log(rawValue, logAxis.LogarithmicBase);
        }

        public double FromReferenceUnits(SciChart.Charting.Visuals.Axes.IAxis axis, double referenceValue)
        {
            if (!(axis is Visuals.Axes.LogarithmicAxis.ILogarithmicAxis logAxis))
            {
                // A non-logarithmic axis returns the value unchanged here, whereas
                // ToReferenceUnits returns NaN for it.
                return referenceValue;
            }

            return Math.Pow(logAxis.LogarithmicBase, referenceValue);
        }
    }
}
