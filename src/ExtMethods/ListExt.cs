/*
 * List helpers. AddMany appends items in order, ExtGet counts negative indices from the end, and
 * Contains tests an array with Equals.
 */
using System.Collections.Generic;

namespace ExtMethods {
  public static class ListExt {
    public static void AddMany<T>(this List<T> lst, params T[] objs) {
      for (int i = 0; i < objs.Length; i++)
        lst.Add(objs[i]);
    }

    public static T ExtGet<T>(this List<T> lst, int idx) {
      // For example, idx -1 on a list of 4 becomes 3.
      if (idx < 0)
        idx += lst.Count;

      Dbg.Assert(0 <= idx && idx < lst.Count,
                 "ListExt.ExtGet: invalid idx: {0}, count: {1}",
                 idx,
                 lst.Count);

      return lst[idx];
    }

    public static bool Contains<T>(this T[] arr, T v) {
      for (int i = 0; i < arr.Length; i++) {
        if (v.Equals(arr[i]))
          return true;
      }

      return false;
    }
  }
}
