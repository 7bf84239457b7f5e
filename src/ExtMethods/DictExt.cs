/*
 * Dictionary lookups for reference-type values. TryGet returns null for a missing key. ForceGet
 * inserts a default, null unless one is given, when the key is absent, then returns it.
 */
using System.Collections.Generic;

namespace ExtMethods {
  public static class DictExt {
    public static V TryGet<K, V>(this Dictionary<K, V> dict, K key) where V : class {
      V ret;

      if (dict.TryGetValue(key, out ret))
        return ret;

      return null;
    }

    public static V ForceGet<K, V>(this Dictionary<K, V> dict, K key, V defVal) where V : class {
      V val = null;

      if (dict.TryGetValue(key, out val))
        return val;

      dict.Add(key, defVal);

      return defVal;
    }

    public static V ForceGet<K, V>(this Dictionary<K, V> dict, K key) where V : class {
      return dict.ForceGet(key, null);
    }
  }
}
