using System.Collections.Generic;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Numerics.TickProviders
{
    // DOC BRIEF: Class which generates Coordinate Calculators that return information about Ticks on an Axis
    public interface ITickProvider
    {
        /// <summary>
        /// Takes the full axis core, while the tick getters receive only IAxisParams.
        /// </summary>
        void Init(IAxisCore axis);

        // DOC BRIEF: Returns a Calculator that will compute Major Tick co-ordinates
        IList<double> GetMajorTicks(IAxisParams axis);

        // DOC BRIEF: Returns a Calculator that will compute Minor Tick co-ordinates
        IList<double> GetMinorTicks(IAxisParams axis);
    }

    /// <summary>
    /// Typed variant; its new getters hide the double lists, so calls through ITickProvider still
    /// return IList&lt;double&gt;.
    /// </summary>
    public interface ITickProvider<T> : ITickProvider where T : System.IComparable
    {
        // DOC BRIEF: Returns a Calculator that will compute Major Tick co-ordinates
        new IList<T> GetMajorTicks(IAxisParams axis);

        // DOC BRIEF: Returns a Calculator that will compute Minor Tick co-ordinates
        new IList<T> GetMinorTicks(IAxisParams axis);
    }
}
