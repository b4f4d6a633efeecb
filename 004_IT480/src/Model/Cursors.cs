/*
 * Holds the single shared pair of A and B cursor indexes, plus one flag per cursor saying it
 * exists. Setting CursorB always calls Manager.DataManager.UpdateCursor, but setting CursorA does
 * so only while ExsistCursorA is true, so that flag must be set before A is moved if the update is
 * wanted. ExsistCursorB is not checked by any setter. CursorLeft and DataCount are read-only
 * values derived from the two indexes.
 */
using System;

namespace IT_480.Model
{
    /// <summary>
    /// グラフカーソルのデータ　
    /// </summary>
    public class Cursors
    {
        private static Cursors corsors;
        private int curA;           // Aカーソルの位置を保持する。
        private int curB;           // Bカーソルの位置を保持する。

        private Cursors()
        {
        }

        public static Cursors Instance
        {
            get
            {
                if (corsors == null)
                {
                    corsors = new Cursors();
                }

                return corsors;
            }
        }

        public int CursorA
        {
            get
            {
                return this.curA;
            }

            set
            {
                this.curA = value;
                if (this.ExsistCursorA)
                {
                    Manager.DataManager.UpdateCursor();
                }
            }
        }

        public bool ExsistCursorA
        {
            get;
            set;
        }

        public int CursorB
        {
            get
            {
                return this.curB;
            }

            set
            {
                this.curB = value;
                Manager.DataManager.UpdateCursor();
            }
        }

        public bool ExsistCursorB
        {
            get;
            set;
        }

        public int CursorLeft
        {
            get
            {
                return Math.Min(this.curA, this.curB);
            }
        }

        public int DataCount
        {
            //■ A、Bカーソルが同位置だったら０を返す
            get
            {
                // Equal indexes give 0 rather than one point. For example, A=5 and B=5 give 0,
                // while A=7 and B=3 give 7 - 3 + 1 = 5, counting both ends.
                if (this.curA == this.curB)
                {
                    return 0;
                }
                else
                {
                    return Math.Max(this.curA, this.curB) - Math.Min(this.curA, this.curB) + 1;
                }
            }
        }
    }
}
