using System.Windows.Controls;

namespace TORSATRA.UI.Common.WPFControls
{
    /// <summary>
    /// CSV viewer control. Holds the column that marks a cell as belonging to no CSV column.
    /// </summary>
    public class WPFCSVViewer : Control
    {
        #region " VARIABLES "

        /// <summary>
        /// One shared instance: CellHighlightConverter compares by reference and never highlights
        /// cells of this column.
        /// </summary>
        public static readonly CSVColumnConfig NoAssociatedColumn = new CSVColumnConfig(string.Empty, string.Empty);

        #endregion
    }
}
