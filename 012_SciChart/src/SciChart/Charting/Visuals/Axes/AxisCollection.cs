using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SciChart.Charting.Common.Extensions;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// The X or the Y axes of a surface, looked up by their Id.
    /// </summary>
    public class AxisCollection : ObservableCollection<IAxis>
    {
        public AxisCollection()
        {
        }

        /// <summary>
        /// The axes, following the collection given where it tells of its changes.
        /// </summary>
        public AxisCollection(IEnumerable<IAxis> axes)
            : base(axes)
        {
            this.Follow(axes);
        }

        /// <summary>
        /// The axis with the given Id. When there is none and <paramref name="allowDefaultAxis"/>
        /// is set, the axis with the default Id, else the first axis; otherwise null.
        /// </summary>
        public IAxis GetAxisById(string axisId, bool allowDefaultAxis = false)
        {
            var axis = this.FirstOrDefault(a => a.Id == axisId);
            if (axis == null && allowDefaultAxis)
            {
                axis = this.FirstOrDefault(a => a.Id == AxisCore.DefaultAxisId) ?? this.FirstOrDefault();
            }
            return axis;
        }
    }
}
