using System;

namespace SciChart.Core.Utility
{
    /// <summary>
    /// A named value checked against a bound; a failed check throws.
    /// </summary>
    public class GuardConstraint
    {
        private readonly IComparable _value;
        private readonly string _name;

        public GuardConstraint(IComparable value, string name)
        {
            _value = value;
            _name = name;
        }

        public void IsGreaterThanOrEqualTo(IComparable other)
        {
            if (_value.CompareTo(other) < 0)
            {
                throw new ArgumentOutOfRangeException(_name, _value, null);
            }
        }
    }
}
