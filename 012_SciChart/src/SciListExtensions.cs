/*
 * Keeps a point-metadata list lazily aligned with a series' values and switches value storage
 * between fixed-size and growable buffers. The metadata helpers leave the list empty while all
 * metadata given so far is null; once a non-null entry arrives, they pad the list with nulls up to
 * the values count, and after that each append or insert adds entries even when no metadata is
 * given. The conversion helpers return a RingBuffer when a size is given and an ItemBuffer
 * otherwise, reusing the passed list where its type and capacity fit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SciChart.Data.Model;
using SciChart.Charting.Model.DataSeries;

internal static class SciListExtensions
{
    public static void ThrowInvalidOperation()
    {
        throw new InvalidOperationException(StringResources.GetString(245631));
    }

    /// <summary>
    /// Skips the call when metadata is null and the list is still empty, so an all-null list is
    /// never created.
    /// </summary>
    public static void FillEmptyWithPoint(IPointMetadata metadata, int valuesCount, ref ISciList<IPointMetadata> list)
    {
        if (metadata != null || list.HasValues)
        {
            PadAndAppendPoints(Enumerable.Repeat(metadata, 1), 1, valuesCount, ref list);
        }
    }

    /// <summary>
    /// valuesCount includes the points being appended: with valuesCount 5 and one metadata, an
    /// empty list gets 4 nulls and then the entry, giving 5.
    /// </summary>
    public static void PadAndAppendPoints(IEnumerable<IPointMetadata> metaDatas, int metaDatasCount, int valuesCount, ref ISciList<IPointMetadata> list)
    {
        if (metaDatas != null && !list.HasValues)
        {
            var count = valuesCount - Enumerable.Count(metaDatas);
            list.AddRange(Enumerable.Repeat(default(IPointMetadata), count));
        }
        if (!list.HasValues && metaDatas == null)
        {
            return;
        }
        // The list already holds entries but none were given, so metaDatasCount nulls are appended
        // to keep positions aligned with the values.
        if (metaDatas == null)
        {
            metaDatas = Enumerable.Repeat(default(IPointMetadata), metaDatasCount);
        }
        list.AddRange(metaDatas);
    }

    public static void InsertFilledPoint(int idx, IPointMetadata metadata, int valuesCount, ref ISciList<IPointMetadata> list)
    {
        if (metadata != null || list.HasValues)
        {
            SciListExtensions.PadAndInsertPoints(idx, Enumerable.Repeat(metadata, 1), 1, valuesCount, ref list);
        }
    }

    /// <summary>
    /// Works like PadAndAppendPoints but inserts at idx; any padding is appended to the end before
    /// the insert, so idx indexes into the padded list.
    /// </summary>
    public static void PadAndInsertPoints(int idx, IEnumerable<IPointMetadata> metaDatas, int metaDatasCount, int valuesCount, ref ISciList<IPointMetadata> list)
    {
        if (metaDatas != null && !list.HasValues)
        {
            var count = valuesCount - Enumerable.Count(metaDatas);
            list.AddRange(Enumerable.Repeat(default(IPointMetadata), count));
        }
        if (!list.HasValues && metaDatas == null)
        {
            return;
        }
        if (metaDatas == null)
        {
            metaDatas = Enumerable.Repeat(default(IPointMetadata), metaDatasCount);
        }
        list.InsertRange(idx, metaDatas);
    }

    /// <summary>
    /// An empty list with null metadata needs no change; otherwise the empty list is first filled
    /// with valuesCount nulls, so valuesCount 3 and idx 1 give [null, metadata, null].
    /// </summary>
    public static void SetPointPadded(int idx, IPointMetadata metadata, int valuesCount, ref ISciList<IPointMetadata> list)
    {
        if (list.HasValues)
        {
            list[idx] = metadata;
            return;
        }

        if (metadata != null)
        {
            PadAndAppendPoints(Enumerable.Empty<IPointMetadata>(), 0, valuesCount, ref list);
            list[idx] = metadata;
        }
    }

    public static ISciList<TPrimitiveType> ToSizedList<TPrimitiveType>(ISciList<TPrimitiveType> collection, int count)
    {
        // A non-positive size is rejected before any buffer is built.
        if (count <= 0)
        {
            throw new InvalidOperationException(StringResources.GetString(244935));
        }

        var fixedList = collection as RingBuffer<TPrimitiveType>;
        // Reuses a fixed list only when its Capacity equals count; otherwise a new one is allocated.
        if (fixedList != null && fixedList.Capacity == count)
        {
            return fixedList;
        }

        var arrayList = collection as ItemBuffer<TPrimitiveType>;
        // Wraps the existing array only when Count equals its Capacity and also equals count.
        if (arrayList != null && arrayList.Count == arrayList.Capacity && arrayList.Count == count)
        {
            return new RingBuffer<TPrimitiveType>(arrayList.ItemsArray);
        }

        // The new buffer is built from count alone, so the items in collection are not carried
        // over.
        return new RingBuffer<TPrimitiveType>(count);
    }

    /// <summary>
    /// A RingBuffer becomes an ItemBuffer over its ItemsArray, and an ItemBuffer is returned
    /// unchanged; count is used only when a new ItemBuffer has to be built for other list types.
    /// </summary>
    public static ISciList<TPrimitiveType> ToGrowableList<TPrimitiveType>(ISciList<TPrimitiveType> collection, int count)
    {
        var fixedList = collection as RingBuffer<TPrimitiveType>;
        if (fixedList != null)
        {
            return new ItemBuffer<TPrimitiveType>(fixedList.ItemsArray);
        }

        var arrayList = collection as ItemBuffer<TPrimitiveType>;
        if (arrayList != null)
        {
            return arrayList;
        }

        return new ItemBuffer<TPrimitiveType>(count);
    }

    public static ISciList<TPrimitiveType> ToListByMode<TPrimitiveType>(ISciList<TPrimitiveType> collection, bool recycleCollection, int count)
    {
        return recycleCollection
            ? ToSizedList(collection, count)
            : ToGrowableList(collection, count);
    }

    /// <summary>
    /// With sizeInternal set, for example to 100, the result is ToSizedList(collection, 100) and
    /// count is ignored; with null, the result is ToGrowableList(collection, count).
    /// </summary>
    public static ISciList<TPrimitiveType> ToListWithOptionalSize<TPrimitiveType>(ISciList<TPrimitiveType> collection
      , int? sizeInternal, int count)
    {
        bool hasSize = sizeInternal.HasValue;

        if (hasSize)
        {
            count = sizeInternal.Value;
        }

        return ToListByMode(collection, hasSize, count);
    }
}
