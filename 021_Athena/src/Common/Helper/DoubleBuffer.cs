using System.Collections;

namespace Athena.Common.Helper
{
    /// <summary>
    /// Chart values handed over whole: the samples of one capture, kept in their own array so the
    /// chart draws one capture while the next is read.
    /// </summary>
    public class DoubleBuffer<T> : IReadOnlyCollection<T>
    {
        private readonly T[] values;

        public DoubleBuffer(T[] values)
        {
            this.values = values;
        }

        public int Count => values.Length;

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)values).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => values.GetEnumerator();
    }
}
