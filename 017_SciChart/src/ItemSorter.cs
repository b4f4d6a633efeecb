/// <summary>
/// Sorts an array of ScanState items by ascending MinX in place with a recursive quicksort that
/// uses the first item as pivot, so items with equal MinX may end up in any order. Sort covers the
/// whole array, and empty or single-item arrays return at once.
/// </summary>
internal class ItemSorter
{
    public ItemSorter()
    {

    }

    public void Sort(ScanState[] items)
    {
        SortRange(items, 0, items.Length - 1);
    }

    public void SortRange(ScanState[] items, int start, int end)
    {
        if (end <= start) return;
        int pivot = Partition(items, start, end);

        if (pivot > start) { SortRange(items, start, pivot - 1); }
        if (pivot >= end) return;
        SortRange(items, pivot + 1, end);
    }

    /// <summary>
    /// Swaps whole array elements but compares only MinX. When the pivot has the smallest MinX in
    /// the range, j falls back to start and the method returns start without swapping.
    /// </summary>
    private int Partition(ScanState[] items, int start, int end)
    {
        int pivot, i, j;
        ScanState t;
        pivot = start;
        i = start + 1;
        j = end;
        while (i < end && items[pivot].MinX >= items[i].MinX)
        {
            i++;
        }

        while (j > start && items[pivot].MinX <= items[j].MinX)
        {
            j--;
        }

        while (i < j)
        {
            t = items[i];
            items[i] = items[j];
            items[j] = t;

            while (i < end && items[pivot].MinX >= items[i].MinX)
            {
                i++;
            }
            while (j > start && items[pivot].MinX <= items[j].MinX)
            {
                j--;
            }
        }

        if (pivot != j)
        {
            t = items[j];
            items[j] = items[pivot];
            items[pivot] = t;
        }

        return j;
    }
}
