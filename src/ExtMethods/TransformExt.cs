/*
 * Transform helpers for copying pose, for aiming one local axis at a point while a second axis
 * follows a reference direction, and for finding transforms by name or tag. Each LookAt variant
 * turns the target into a direction from this transform's world position and passes it to QUtil,
 * except LookAtZY, which uses Unity's own LookAt.
 */
using UnityEngine;

namespace ExtMethods {
  public static class TransformExt {
    public static void CopyLocal(this Transform tr, Transform from) {
      tr.localPosition = from.localPosition;
      tr.localRotation = from.localRotation;
      tr.localScale    = from.localScale;
    }

    public static void CopyWorld(this Transform tr, Transform from) {
      tr.position   = from.position;
      tr.rotation   = from.rotation;
      // Scale is copied as localScale here as well, so under parents of different scale the world
      // size can differ.
      tr.localScale = from.localScale;
    }

    public static void LookAtZY(this Transform tr, Vector3 targetPos, Vector3 newY) {
      tr.LookAt(targetPos, newY);
    }

    public static void LookAtZX(this Transform tr, Vector3 targetPos, Vector3 newX) {
      Vector3 lookDir = targetPos - tr.position;

      tr.rotation = OBDEZA.QUtil.LookAtZX(lookDir, newX);
    }

    public static void LookAtXY(this Transform tr, Vector3 targetPos, Vector3 newY) {
      Vector3 lookDir = targetPos - tr.position;

      tr.rotation = OBDEZA.QUtil.LookAtXY(lookDir, newY);
    }

    public static void LookAtXZ(this Transform tr, Vector3 targetPos, Vector3 newZ) {
      Vector3 lookDir = targetPos - tr.position;

      tr.rotation = OBDEZA.QUtil.LookAtXZ(lookDir, newZ);
    }

    public static void LookAtYX(this Transform tr, Vector3 targetPos, Vector3 newX) {
      Vector3 lookDir = targetPos -tr.position;

      tr.rotation = OBDEZA.QUtil.LookAtYX(lookDir, newX);
    }

    public static void LookAtYZ(this Transform tr, Vector3 targetPos, Vector3 newZ) {
      Vector3 lookDir = targetPos - tr.position;

      tr.rotation = OBDEZA.QUtil.LookAtYZ(lookDir, newZ);
    }

    /// <summary>
    /// Depth-first, pre-order search that includes tr itself and searches each child's whole
    /// subtree before moving to the next child.
    /// </summary>
    public static Transform FindByName(this Transform tr, string name) {
      if (tr.name == name)
        return tr;

      for (int i = 0; i < tr.childCount; i++) {
        Transform child = tr.GetChild(i);

        Transform res = child.FindByName(name);

        if (res != null)
          return res;
      }

      return null;
    }

    public static Transform FindWithTag(this Transform parent, string tag) {
      // Looks at every object in the scene with the tag and returns the first one under parent, in
      // the order FindGameObjectsWithTag returns them.
      GameObject[] gos = GameObject.FindGameObjectsWithTag(tag);

      for (int i = 0; i < gos.Length; i++) {
        Transform tr = gos[i].transform;

        if (tr.IsChildOf(parent))
          return tr;
      }

      return null;
    }

    public static Transform FindParentWithTag(this Transform self, string tag) {
      // Checks self first, then each ancestor up to the root.
      for (Transform tr = self; tr != null; tr = tr.parent) {
        if (tr.tag == tag)
          return tr;
      }

      return null;
    }
  }
}
