/*
 * Moves a value to a new key; fails if fromKey is absent.
 */
using System.Collections.Generic;

namespace SciChart.Charting.Common.Extensions
{
  public static class DictionaryExtensions
  {
    public static void RenameKey<TKey, TValue>(this IDictionary<TKey, TValue> dic,
                                               TKey fromKey, TKey toKey)
    {
      TValue value = dic[fromKey];
      dic.Remove(fromKey);
      // The indexer overwrites an existing toKey.
      dic[toKey] = value;
    }      
  }
}
