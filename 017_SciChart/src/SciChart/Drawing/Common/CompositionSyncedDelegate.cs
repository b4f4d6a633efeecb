using System;
using System.Windows.Media;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Runs an action once, on the next WPF composition frame, unless Clear is called first.
    /// </summary>
    public sealed class CompositionSyncedDelegate
    {
        private Action _action;

        private CompositionSyncedDelegate(Action action)
        {
            _action = action;
            CompositionTarget.Rendering += OnRendering;
        }

        public static CompositionSyncedDelegate Create(Action action)
        {
            return new CompositionSyncedDelegate(action);
        }

        public void Clear()
        {
            CompositionTarget.Rendering -= OnRendering;
            _action = null;
        }

        private void OnRendering(object sender, EventArgs e)
        {
            Action action = _action;
            Clear();
            action?.Invoke();
        }
    }
}
