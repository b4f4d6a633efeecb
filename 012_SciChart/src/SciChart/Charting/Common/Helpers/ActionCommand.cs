/*
 * Adapts parameterless execute and can-execute delegates to the object-parameter generic command,
 * and ignores the command parameter.
 */
namespace SciChart.Charting.Common.Helpers
{
    using SciChart.Core.Framework;

    public class ActionCommand : ActionCommand<object>
    {
        public ActionCommand(System.Action execute, System.Func<bool> canExecute = null)
            : base(_ => execute(), canExecute == null ? (System.Func<object, bool>)null : _ => canExecute())
        {
        }
    }
}
