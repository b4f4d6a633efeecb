/*
 * Holds one replaceable DrawHistoBarSignature value behind a plain get and set property, with no
 * checks on assignment.
 */
using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public class DrawHistoBarStrategy
    {
        private DrawHistoBarSignature _drawHistoBar;
        public DrawHistoBarSignature DrawHistoBar
        {
            get { return _drawHistoBar; }
            set { _drawHistoBar = value; }
        }
    }
}
