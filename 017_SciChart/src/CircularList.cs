/// <summary>
/// Keeps items in a doubly linked ring around a sentinel node whose Data is null, so every walk
/// stops on returning to it. Inserts walk backward and searches walk forward, both using the
/// supplied matcher. A search that matches nothing returns the sentinel, and so does First on an
/// empty ring.
/// </summary>
internal class CircularList<T> where T : class
{
    public class ListNode
    {
        public T Payload => this.Data;

        public ListNode NextNode => this.Next;

        public ListNode PreviousNode => this.Previous;

        internal T Data;
        internal ListNode Next;
        internal ListNode Previous;
    }

    private CircularList<T>.ItemMatcher mComparer;
    private CircularList<T>.ListNode mRoot;

    public CircularList(CircularList<T>.ItemMatcher comparer)
    {
        this.mComparer = comparer;
        mRoot = new CircularList<T>.ListNode() { Data = default(T) };

        mRoot.Next = mRoot;
        mRoot.Previous = mRoot;
    }

    public CircularList<T>.ListNode InsertItem(T data)
    {
        return InsertBefore(mRoot, data);
    }

    public CircularList<T>.ListNode InsertBefore(CircularList<T>.ListNode node, T data)
    {
        CircularList<T>.ListNode previous = node;

        // Walks backward until it reaches the sentinel or a node the matcher accepts against the
        // new item, then links the new node after it; with matcher a <= b and items 1,3,5,
        // inserting 4 checks 5, then 3, and lands between 3 and 5.
        do
        {
            previous = previous.Previous;
        }
        while (null != previous.Data && !mComparer(previous.Data, data));

        CircularList<T>.ListNode inserted = new CircularList<T>.ListNode() { Data = data };
        inserted.Next = previous.Next;
        previous.Next.Previous = inserted;
        inserted.Previous = previous;
        previous.Next = inserted;

        return inserted;
    }

    public CircularList<T>.ListNode Find(T data)
    {
        CircularList<T>.ListNode next = mRoot;

        // The matcher gets the sought item first, the reverse of the order used when inserting.
        do
        {
            next = next.Next;
        }
        while (null != next.Data && !mComparer(data, next.Data));

        return next;
    }

    public CircularList<T>.ListNode First()
    {
        return mRoot.Next;
    }

    public void RemoveNode(CircularList<T>.ListNode node)
    {
        // Only the neighbours are relinked; the removed node keeps its own links.
        node.Next.Previous = node.Previous;
        node.Previous.Next = node.Next;
    }

    public delegate bool ItemMatcher(T a, T b);
}
