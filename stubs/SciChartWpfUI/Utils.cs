// Stand-in for the argument checks of the SciChart.Wpf.UI framework.
using System;

namespace SciChart.Wpf.UI.Reactive.Utils
{
    public static class Validate
    {
        public static void NotNull(object value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }
    }
}
