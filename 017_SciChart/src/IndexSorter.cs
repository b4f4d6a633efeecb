/// <summary>
/// Sorts the values of an IntSegment into ascending order in place using recursive quicksort, with
/// the first value of each range as the pivot. Sort covers the whole segment, and an empty or
/// one-value segment returns at once.
/// </summary>
internal class IndexSorter
{
    public IndexSorter()
    {

    }

    public void Sort(IntSegment segment)
    {
        SortRange(segment, 0, segment.GetLength() - 1);
    }

    public void SortRange(IntSegment segment, int start, int end)
    {
        if (end <= start) return;
        int pivot = Partition(segment, start, end);
        if (pivot > start) { SortRange(segment, start, pivot - 1); }
        if (pivot >= end) return;
        SortRange(segment, pivot + 1, end);
    }

    /// <summary>
    /// Places the pivot value at the returned index. For example, [3,1,4,2] first swaps 4 and 2,
    /// then swaps 2 with the pivot 3, which gives [2,1,3,4] and returns index 2.
    /// </summary>
    private int Partition(IntSegment segment, int start, int end)
    {
        int pivot, i, j, t;

        pivot = start;
        i = start + 1;
        j = end;
        while (i < end && segment[pivot] >= segment[i])
        {
            i++;
        }

        while (j > start && segment[pivot] <= segment[j])
        {
            j--;
        }

        while (i < j)
        {
            t = segment[i];
            segment[i] = segment[j];
            segment[j] = t;

            while (i < end && segment[pivot] >= segment[i])
            {
                i++;
            }
            while (j > start && segment[pivot] <= segment[j])
            {
                j--;
            }
        }

        if (pivot != j)
        {
            t = segment[j];
            segment[j] = segment[pivot];
            segment[pivot] = t;
        }
        return j;
    }
}
