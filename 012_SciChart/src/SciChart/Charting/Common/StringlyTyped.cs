namespace SciChart.Charting.Common
{
    /// <summary>
    /// A string value with a type of its own; two instances are equal when their values are.
    /// </summary>
    public abstract class StringlyTyped
    {
        protected StringlyTyped(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as StringlyTyped;
            return other != null && other.GetType() == GetType() && other.Value == Value;
        }

        public override int GetHashCode()
        {
            return Value == null ? 0 : Value.GetHashCode();
        }
    }
}
