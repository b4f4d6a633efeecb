namespace SciChart.Charting.Common.Helpers
{
    using SciChart.Core.Framework;

    /// <summary>
    /// Non-generic form of ActionCommand with an object parameter, for use where no type argument
    /// can be given.
    /// </summary>
    public class ActionCommand : ActionCommand<object>
    {
    }
}
