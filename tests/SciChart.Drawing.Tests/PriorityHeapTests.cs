/*
 * Checks a priority heap and an item list that share one ordering, TakenFirst, which puts the
 * smaller Value first. Each test keeps the handles returned when items go in, and reorders with
 * Heapify or Sort. It then adds more items and removes one by its handle before draining
 * everything. The expected output shows that both later inserts and removals by handle still come
 * out in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class PriorityHeapTests
{
    private sealed class Item
    {
        public int Value;
    }

    // The smaller value is taken first. Equal items count as "before", as the sort's scans need:
    // they stop at the pivot itself.
    private static bool TakenFirst(Item first, Item second)
    {
        return first.Value <= second.Value;
    }

    private static Item[] Items(params int[] values)
    {
        return values.Select(v => new Item { Value = v }).ToArray();
    }

    [Fact]
    public void HeapHandsItemsOutInPriorityOrderAfterHeapify()
    {
        var heap = new PriorityHeap<Item>(2, TakenFirst);
        Item[] items = Items(5, 1, 4, 2, 3);
        var handles = items.Select(heap.Insert).ToArray();

        heap.Heapify();
        heap.Insert(new Item { Value = 0 });
        // handles[2] belongs to the item valued 4, so 4 is missing from the expected run, while
        // the 0 inserted after Heapify comes out first.
        heap.RemoveHandle(handles[2]);

        var taken = new List<int>();
        while (!heap.IsEmpty)
            taken.Add(heap.RemoveTop().Value);

        Assert.Equal(new[] { 0, 1, 2, 3, 5 }, taken);
        // Once the heap is drained, RemoveTop gives null rather than throwing.
        Assert.Null(heap.RemoveTop());
    }

    [Fact]
    public void ItemListGrowsSortsAndMergesLaterItemsFromItsHeap()
    {
        var list = new ItemList<Item>(1, TakenFirst);
        // 7 is prime to 20, so this adds 0..19 shuffled, enough to pass the quick sort's cut-off.
        Item[] items = Enumerable.Range(0, 20).Select(i => new Item { Value = i * 7 % 20 }).ToArray();
        var handles = items.Select(list.Add).ToArray();

        list.Sort();
        list.Add(new Item { Value = 25 });
        list.Add(new Item { Value = -1 });
        // FindIndex locates the item valued 10 in the shuffled array: 7 × 10 = 70, and 70 mod 20 =
        // 10, so it sits at index 10 and its handle is removed.
        list.RemoveHandle(handles[Array.FindIndex(items, i => i.Value == 10)]);

        // PeekLast and TakeLast hand out the smallest first, so the -1 added after Sort leads and
        // the 25 added after Sort ends the run.
        Assert.Equal(-1, list.PeekLast().Value);
        var taken = new List<int>();
        while (!list.IsDrained)
            taken.Add(list.TakeLast().Value);

        var expected = new List<int> { -1 };
        expected.AddRange(Enumerable.Range(0, 20).Where(v => v != 10));
        expected.Add(25);
        Assert.Equal(expected, taken);
    }
}
