using System;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// A grid of values held as rows: zSize rows of xSize values, [row, column].
    /// </summary>
    public class GridData<T>
    {
        private int _nextRow;

        public GridData(int xSize, int zSize)
        {
            InternalArray = new T[zSize][];
            for (var row = 0; row < zSize; row++)
            {
                InternalArray[row] = new T[xSize];
            }
        }

        /// <summary>
        /// Wraps the rows as they are, without a copy.
        /// </summary>
        public GridData(T[][] innerArray)
        {
            InternalArray = innerArray;
        }

        public T[][] InternalArray { get; }

        public T this[int row, int column]
        {
            get { return InternalArray[row][column]; }
            set { InternalArray[row][column] = value; }
        }

        /// <summary>
        /// Copies the values into the row; the row must have the grid's width.
        /// </summary>
        public void SetRowAt(int row, T[] values)
        {
            var target = InternalArray[row];
            if (values.Length != target.Length)
            {
                throw new ArgumentException(string.Format("The row must hold {0} values, but holds {1}", target.Length, values.Length), "values");
            }
            Array.Copy(values, target, target.Length);
        }

        /// <summary>
        /// Writes the values to the next row, from the first to the last and then round again.
        /// </summary>
        public void PushRow(T[] values)
        {
            SetRowAt(_nextRow, values);
            _nextRow = (_nextRow + 1) % InternalArray.Length;
        }
    }
}
