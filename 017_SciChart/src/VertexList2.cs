/// <summary>
/// Integer knot list that thins itself. IsCloseTo is true when two points lie more than 128 apart.
/// Add, Simplify and ReplaceWith drop points too near their neighbour, while PreviousAt and NextAt
/// index cyclically.
/// </summary>
internal class VertexList2 : DynamicList<Vertex>
{
    public override void Add(Vertex item)
    {
        int size = this.GetCount();

        if (size > 1)
        {
            // If the last two knots lie 128 or less apart, the last one is dropped so the new item
            // takes its place.
            if (!this.Items[this.GetCount() - 2].IsCloseTo(this.Items[this.GetCount() - 1]))
            {
                base.Pop();
            }
        }

        base.Add(item);
    }

    public void ReplaceWith(Vertex item)
    {
        base.Pop();
        this.Add(item);
    }

    public void Simplify(bool closed)
    {
        Vertex lastAdded = default(Vertex);
        while (this.GetCount() > 1)
        {
            if (this.Items[this.GetCount() - 2].IsCloseTo(this.Items[this.GetCount() - 1]))
            {
                break;
            }

            // Removes the second-to-last knot but keeps the last, repeating until the last two lie
            // more than 128 apart.
            lastAdded = this[this.GetCount() - 1];
            base.Pop();
            this.ReplaceWith(lastAdded);
        }

        if (!closed)
        {
            return;
        }

        // For a closed path, trailing knots within 128 of knot 0 are dropped, so the loop does not
        // end on a near copy of its start.
        while (this.GetCount() > 1)
        {
            if (this.Items[this.GetCount() - 1].IsCloseTo(this.Items[0]))
            {
                return;
            }

            base.Pop();
        }
    }

    internal Vertex PreviousAt(int index)
    {
        return this[(index + this.count - 1) % this.count];
    }

    internal Vertex At(int index)
    {
        return this[index];
    }

    internal Vertex NextAt(int index)
    {
        return this[(index + 1) % this.count];
    }

    public VertexList2()
    {
    }
}
