/*
 * Builds and mirrors rotations from axis directions. Each LookAtAB method returns a rotation whose
 * local A axis points along lookDir and whose B axis lies toward refDir, perpendicular to lookDir.
 * It does this with cross products and hands two of the axes to Quaternion.LookRotation. If refDir
 * is parallel to lookDir, a fixed world axis replaces it; fixed axes are used when both already
 * equal that world axis. LookAt dispatches on LookAtMtd.
 */
using UnityEngine;

namespace OBDEZA {
  public class QUtil {
    public static Quaternion LookAt(LookAtMtd mtd, Vector3 lookDir, Vector3 refDir) {
      switch (mtd) {
      case LookAtMtd.XY:
        return LookAtXY(lookDir, refDir);

      case LookAtMtd.XZ:
        return LookAtXZ(lookDir, refDir);

      case LookAtMtd.YX:
        return LookAtYX(lookDir, refDir);

      case LookAtMtd.YZ:
        return LookAtYZ(lookDir, refDir);

      case LookAtMtd.ZX:
        return LookAtZX(lookDir, refDir);

      case LookAtMtd.ZY:
        return LookAtZY(lookDir, refDir);
      }

      // An unknown method is logged and gives the identity rotation.
      Dbg.LogErr("QUtil.LookAt: unexpected method: {0}", mtd);

      return Quaternion.identity;
    }

    /// <summary>
    /// Example: lookDir (1,0,0) and refDir (0,1,0) give Cross(up, lookDir) = (0,0,-1), then up =
    /// (0,1,0), so Z faces +X with Y kept up.
    /// </summary>
    public static Quaternion LookAtZY(Vector3 lookDir, Vector3 refDir) {
      Vector3 forward;
      Vector3 up;

      forward = lookDir;
      up      = refDir;

      // Both vectors equal to world up would make the world-up fallback parallel too, so Z is set
      // pointing up and Y along world -Z.
      if (forward == Vector3.up && up == Vector3.up) {
        up = -Vector3.forward;
        forward = Vector3.right;
      } else {
        forward = Vector3.Cross(up, forward);

        if (forward == Vector3.zero) {
          up = Vector3.up;

          forward = Vector3.Cross(up, lookDir);
        }

        up = Vector3.Cross(lookDir, forward);
      }

      return Quaternion.LookRotation(lookDir, up);
    }

    /// <summary>
    /// The local named forward holds the result's Y axis, Cross(lookDir, refDir), and is passed as
    /// up. For lookDir (0,0,1) and refDir (1,0,0) it is (0,1,0), giving identity.
    /// </summary>
    public static Quaternion LookAtZX(Vector3 lookDir, Vector3 refDir) {
      Vector3 forward;
      Vector3 up;

      forward = lookDir;
      up      = refDir;

      if (forward == Vector3.right && up == Vector3.right) {
        up = -Vector3.forward;
        forward = Vector3.up;
      } else {
        forward = Vector3.Cross(lookDir, up);

        if (forward == Vector3.zero) {
          up = Vector3.right;

          forward = Vector3.Cross(lookDir, up);
        }

        up = Vector3.Cross(forward, lookDir);
      }

      return Quaternion.LookRotation(lookDir, forward);
    }

    /// <summary>
    /// Example: lookDir (0,0,1) and refDir (0,1,0) give Z = (-1,0,0) and Y = (0,1,0); Unity's X,
    /// Cross(Y, Z), is then (0,0,1), along lookDir.
    /// </summary>
    public static Quaternion LookAtXY(Vector3 lookDir, Vector3 refDir) {
      Vector3 forward;
      Vector3 up;

      forward = lookDir;
      up      = refDir;

      if (forward == Vector3.up && up == Vector3.up) {
        up = -Vector3.forward;
        forward = -Vector3.right;
      } else {
        forward = Vector3.Cross(lookDir, up);

        if (forward == Vector3.zero) {
          up = Vector3.up;

          forward = Vector3.Cross(lookDir, up);
        }

        up = Vector3.Cross(forward, lookDir);
      }

      return Quaternion.LookRotation(forward, up);
    }

    /// <summary>
    /// Here forward holds the Y axis and up holds the Z axis, so they reach LookRotation swapped.
    /// </summary>
    public static Quaternion LookAtXZ(Vector3 lookDir, Vector3 refDir) {
      Vector3 forward;
      Vector3 up;

      forward = lookDir;
      up      = refDir;

      if (forward == Vector3.forward && up == Vector3.forward) {
        up = -Vector3.right;
        forward = Vector3.up;
      } else {
        forward = Vector3.Cross(up, lookDir);

        if (forward == Vector3.zero) {
          up = Vector3.forward;

          forward = Vector3.Cross(up, lookDir);
        }

        up = Vector3.Cross(lookDir, forward);
      }

      return Quaternion.LookRotation(up, forward);
    }

    /// <summary>
    /// forward holds the Z axis, Cross(refDir, lookDir), and lookDir itself is passed as up, so
    /// local Y follows lookDir exactly.
    /// </summary>
    public static Quaternion LookAtYX(Vector3 lookDir, Vector3 refDir) {
      Vector3 forward;
      Vector3 up;

      forward = lookDir;
      up      = refDir;

      if (forward == Vector3.right && up == Vector3.right) {
        up = Vector3.down;
        forward = Vector3.forward;
      } else {
        forward = Vector3.Cross(up, lookDir);

        if (forward == Vector3.zero) {
          up = Vector3.right;

          forward = Vector3.Cross(up, lookDir);
        }

        up = Vector3.Cross(lookDir, forward);
      }

      return Quaternion.LookRotation(forward, lookDir);
    }

    /// <summary>
    /// forward holds the X axis and up holds Z, Cross(X, lookDir); LookRotation gets Z, with
    /// lookDir as up.
    /// </summary>
    public static Quaternion LookAtYZ(Vector3 lookDir, Vector3 refDir) {
      Vector3 forward;
      Vector3 up;

      forward = lookDir;
      up      = refDir;

      if (forward == Vector3.forward && up == Vector3.forward) {
        up = Vector3.down;
        forward = Vector3.right;
      } else {
        forward = Vector3.Cross(lookDir, up);

        if (forward == Vector3.zero) {
          up = Vector3.forward;

          forward = Vector3.Cross(lookDir, up);
        }

        up = Vector3.Cross(forward, lookDir);
      }

      return Quaternion.LookRotation(up, lookDir);
    }

    /// <summary>
    /// Mirrors a rotation across the plane with normal X. A mirror flips handedness, so only two
    /// axes can be mirrored. Here forward and up are reflected, and LookRotation rebuilds right,
    /// which comes out as the negated mirror of the old right.
    /// </summary>
    public static Quaternion ReflectX_YZ(Quaternion q) {
      Vector3 forward = q * Vector3.forward;
      Vector3 up = q * Vector3.up;

      Vector3 normal = Vector3.right;

      Vector3 reflectedForward = Vector3.Reflect(forward, normal);
      Vector3 reflectedUp = Vector3.Reflect(up, normal);

      return Quaternion.LookRotation(reflectedForward, reflectedUp);
    }

    /// <summary>
    /// Forward and right are reflected, and up is rebuilt as Cross(forward, right), the negated
    /// mirror of the old up.
    /// </summary>
    public static Quaternion ReflectX_XZ(Quaternion q) {
      Vector3 forward = q * Vector3.forward;
      Vector3 right = q * Vector3.right;

      Vector3 normal = Vector3.right;

      Vector3 reflectedForward = Vector3.Reflect(forward, normal);
      Vector3 reflectedRight = Vector3.Reflect(right, normal);

      Vector3 reflectedUp = Vector3.Cross(reflectedForward, reflectedRight);

      return Quaternion.LookRotation(reflectedForward, reflectedUp);
    }

    /// <summary>
    /// Right and up are reflected and forward is rebuilt, so identity becomes a half turn about Y,
    /// with right (-1,0,0) and forward (0,0,-1).
    /// </summary>
    public static Quaternion ReflectX_XY(Quaternion q) {
      Vector3 right = q * Vector3.right;
      Vector3 up    = q * Vector3.up;

      Vector3 normal = Vector3.right;

      Vector3 reflectedRight = Vector3.Reflect(right, normal);
      Vector3 reflectedUp    = Vector3.Reflect(up, normal);

      Vector3 reflectedForward = Vector3.Cross(reflectedRight, reflectedUp);

      return Quaternion.LookRotation(reflectedForward, reflectedUp);
    }

    /// <summary>
    /// planeNormal is expected to be unit length, because Vector3.Reflect subtracts 2·dot(n, v)·n
    /// from v.
    /// </summary>
    public static Quaternion Reflect_YZ(Quaternion q, Vector3 planeNormal) {
      Vector3 forward = q * Vector3.forward;
      Vector3 up = q * Vector3.up;

      Vector3 reflectedForward = Vector3.Reflect(forward, planeNormal);
      Vector3 reflectedUp = Vector3.Reflect(up, planeNormal);

      return Quaternion.LookRotation(reflectedForward, reflectedUp);
    }

    public static Quaternion Reflect_XZ(Quaternion q, Vector3 planeNormal) {
      Vector3 forward = q * Vector3.forward;
      Vector3 right = q * Vector3.right;

      Vector3 reflectedForward = Vector3.Reflect(forward, planeNormal);
      Vector3 reflectedRight = Vector3.Reflect(right, planeNormal);

      Vector3 reflectedUp = Vector3.Cross(reflectedForward, reflectedRight);

      return Quaternion.LookRotation(reflectedForward, reflectedUp);
    }

    public static Quaternion Reflect_XY(Quaternion q, Vector3 planeNormal) {
      Vector3 right = q * Vector3.right;
      Vector3 up = q * Vector3.up;

      Vector3 reflectedRight = Vector3.Reflect(right, planeNormal);
      Vector3 reflectedUp = Vector3.Reflect(up, planeNormal);

      Vector3 reflectedForward = Vector3.Cross(reflectedRight, reflectedUp);

      return Quaternion.LookRotation(reflectedForward, reflectedUp);
    }

    /// <summary>
    /// Divides by the length; for example (0,0,0,2) becomes identity (0,0,0,1).
    /// </summary>
    public static Quaternion Normalize(Quaternion rot) {
      float magnitude = Mathf.Sqrt(rot.x * rot.x + rot.y * rot.y + rot.z * rot.z + rot.w * rot.w);

      Dbg.Assert(magnitude != 0, "QUtil.Normalize: the given Quaternion is all 0");

      rot.x /= magnitude;
      rot.y /= magnitude;
      rot.z /= magnitude;
      rot.w /= magnitude;

      return rot;
    }
  }
}
