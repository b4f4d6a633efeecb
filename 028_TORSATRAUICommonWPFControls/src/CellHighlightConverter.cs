/*
 * Chooses a cell background brush from three bound values: an index, the cell's column config and
 * a current column index. Cells whose column is linked and whose index has reached the current one
 * get HighlightBrush, and every other cell gets a transparent brush. ConvertBack returns null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Microsoft.VisualBasic.CompilerServices;

namespace TORSATRA.UI.Common.WPFControls
{
    public class CellHighlightConverter : IMultiValueConverter
    {
        #region " VARIABLES "

        private Brush _HighlightBrush;

        #endregion

        #region " CONSTRUCTORS "

        public CellHighlightConverter()
        {

        }

        #endregion

        #region " PROPERTIES "

        /// <summary>
        /// When left unset, Convert returns null for cells that qualify for highlighting.
        /// </summary>
        public Brush HighlightBrush
        {
            get
            {
                return _HighlightBrush;
            }
            set
            {
                _HighlightBrush = value;
            }
        }

        #endregion

        #region " METHODS "

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding must supply values in this order: index, CSVColumnConfig, current index;
            // ToInteger accepts boxed numbers or numeric strings.
            int idx = Conversions.ToInteger(values[0]);
            CSVColumnConfig col = (CSVColumnConfig)values[1];
            int currentColIdx = Conversions.ToInteger(values[2]);

            // The sentinel is compared by reference. Example: with idx 4 and currentColIdx 2 the
            // cell is highlighted, but idx 1 is not.
            if (col != WPFCSVViewer.NoAssociatedColumn && idx >= currentColIdx)
            {
                return HighlightBrush;
            }
            else
            {
                return Brushes.Transparent;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
