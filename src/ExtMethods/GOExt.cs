/*
 * GameObject helpers: get-or-add and remove-if-present for components, and setters that change
 * only chosen axes of local position or scale. The chosen axes form a FIELD bitmask, and FIELDCNT,
 * indexed by that mask, gives how many values the caller must pass.
 */
using UnityEngine;

namespace ExtMethods {
  public static class GOExt {
    public enum FIELD {
      NONE = 0x00,

      X = 0x01, Y = 0x02, XY = 0x03,
      /// <summary>
      /// XZ has no initializer, so it takes Z plus one, 0x05, which is the X and Z bits together.
      /// </summary>
      Z = 0x04, XZ     , YZ = 0x06,
      XYZ = 0x07
    }

    /// <summary>
    /// Entry n is the number of set bits in n; for example XZ (5) maps to 2.
    /// </summary>
    static int[] FIELDCNT = {
      0, 1, 1, 2, 1, 2, 2, 3
    };

    public static T ForceGetComponent<T>(this GameObject go) where T : Component {
      T comp = go.GetComponent<T>();

      if (comp == null) {
        comp = go.AddComponent<T>();
      }

      return comp;
    }

    public static void SilentDestroyComponent<T>(this GameObject go) where T : Component {
      T comp = go.GetComponent<T>();

      if (comp != null)
        Object.Destroy(comp);
    }

    public static void SetLocalPosition(this GameObject go, FIELD f, params float[] p) {
      Vector3 localVec = go.transform.localPosition;
      Vector3 original = localVec;

      int fieldCnt = FIELDCNT[(int) f];

      if (fieldCnt == 0)
        return;

      Dbg.Assert(p.Length == fieldCnt,
                 "GOExt.SetLocalPosition: param cnt not fit: {0} != {1}",
                 p.Length,
                 fieldCnt);

      int paramIdx = 0;

      int fieldBits = (int) f;

      // Values are taken in X, Y, Z order, so SetLocalPosition(FIELD.XZ, 1, 3) sets x to 1 and z
      // to 3 and leaves y as it was.
      if ((fieldBits & (int) FIELD.X) != 0)
        localVec.x = p[paramIdx++];

      if ((fieldBits & (int) FIELD.Y) != 0)
        localVec.y = p[paramIdx++];

      if ((fieldBits & (int) FIELD.Z) != 0)
        localVec.z = p[paramIdx++];

      // The transform is written only when a component actually changed.
      if (original != localVec)
        go.transform.localPosition = localVec;
    }

    public static void SetLocalScale(this GameObject go, FIELD f, params float[] p) {
      Vector3 localScale = go.transform.localScale;
      Vector3 original = localScale;

      int fieldCnt = FIELDCNT[(int) f];

      if (fieldCnt == 0)
        return;

      Dbg.Assert(p.Length == fieldCnt,
                 "GOExt.SetLocalScale: param cnt not fit: {0} != {1}",
                 p.Length,
                 fieldCnt);

      int paramIdx = 0;

      int fieldBits = (int) f;

      if ((fieldBits & (int) FIELD.X) != 0)
        localScale.x = p[paramIdx++];

      if ((fieldBits & (int) FIELD.Y) != 0)
        localScale.y = p[paramIdx++];

      if ((fieldBits & (int) FIELD.Z) != 0)
        localScale.z = p[paramIdx++];

      if (localScale != original)
        go.transform.localScale = localScale;
    }
  }
}
