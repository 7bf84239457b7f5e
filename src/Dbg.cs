using UnityEngine;

/// <summary>
/// Debug helpers of the utility library: a failed assertion and an error are logged, not thrown.
/// </summary>
public static class Dbg {
  public static void Assert(bool cond, string fmt, params object[] args) {
    if (!cond) {
      LogErr(fmt, args);
    }
  }

  public static void LogErr(string fmt, params object[] args) {
    Debug.LogError(args.Length > 0 ? string.Format(fmt, args) : fmt);
  }
}
