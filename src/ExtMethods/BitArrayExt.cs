/*
 * Checks that every bit of a BitArray equals bVal; an empty array returns true.
 */
using System.Collections;

namespace ExtMethods {
  public static class BitArrayExt {
    public static bool IsAll(this BitArray arr, bool bVal) {
      for (int i = 0; i < arr.Count; i++) {
        if (bVal != arr.Get(i))
          return false;
      }

      return true;
    }
  }
}
