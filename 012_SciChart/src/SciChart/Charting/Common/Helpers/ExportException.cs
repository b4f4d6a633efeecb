using System;
using System.Reflection;

namespace SciChart.Charting.Common.Helpers
{
    /// <summary>
    /// Writing or reading a chart as XML failed on a property: the message names the type and the
    /// property, the inner exception says why.
    /// </summary>
    public class ExportException : Exception
    {
        public ExportException(string typeName, PropertyInfo property, string message, Exception innerException)
            : base(string.Format("{0}: {1}.{2}", message, typeName, property?.Name), innerException)
        {
        }
    }
}
