using System.Collections.Generic;

namespace SciChart.Charting.HistoryManagers
{
    /// <summary>
    /// An undo and redo history: what was pushed, the last of it <see cref="Current"/>, and what
    /// was undone, ready to be redone until something new is pushed.
    /// </summary>
    public class HistoryStack<T>
    {
        protected Stack<T> UndoStack { get; } = new Stack<T>();

        protected Stack<T> RedoStack { get; } = new Stack<T>();

        public T Current
        {
            get { return UndoStack.Count > 0 ? UndoStack.Peek() : default(T); }
        }

        public void Push(T item)
        {
            UndoStack.Push(item);
            RedoStack.Clear();
        }

        public void Undo()
        {
            if (UndoStack.Count > 0)
            {
                RedoStack.Push(UndoStack.Pop());
            }
        }

        public void Redo()
        {
            if (RedoStack.Count > 0)
            {
                UndoStack.Push(RedoStack.Pop());
            }
        }
    }
}
