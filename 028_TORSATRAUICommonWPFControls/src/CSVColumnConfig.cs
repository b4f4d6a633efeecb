/*
 * Holds one CSV column's symbol and display name, both set through the constructor, plus an
 * optional list of string values attached later through Data. HasData reports whether that list
 * exists and holds at least one entry.
 */
using System.Collections.Generic;

namespace TORSATRA.UI.Common.WPFControls
{
    public class CSVColumnConfig
    {
        #region " VARIABLES "

        private string _Symbol;
        private string _Name;

        /// <summary>
        /// Stays null until a caller assigns it, because the constructor does not create a list.
        /// </summary>
        private IList<string> _Data;

        #endregion

        #region " CONSTRUCTORS "

        public CSVColumnConfig(string symbol, string name)
        {
            Symbol = symbol;
            Name = name;
        }

        #endregion

        #region " PROPERTIES "

        public string Symbol
        {
            get
            {
                return _Symbol;
            }
            set
            {
                _Symbol = value;
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public IList<string> Data
        {
            get
            {
                return _Data;
            }
            set
            {
                _Data = value;
            }
        }

        /// <summary>
        /// False both when Data is null and when it is empty, so callers need only this one check.
        /// </summary>
        public bool HasData
        {
            get
            {
                return Data != null && Data.Count > 0;
            }
        }

        #endregion
    }
}
