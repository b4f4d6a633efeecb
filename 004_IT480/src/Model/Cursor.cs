/*
 * Holds one cursor-table point: a DateTime as X and a double as Y.
 */
namespace IT_480.Model
{
    using System;

    /// <summary>
    /// Cursor Table用のFileNameData用モデルです
    /// </summary>
    public class Cursor
    {
        public DateTime PosX { get; set; }
        public double PosY { get; set; }
    }
}
