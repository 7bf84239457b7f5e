namespace OBDEZA {
  /// <summary>
  /// The two axes QUtil.LookAt sets: the first follows lookDir, the second leans toward refDir.
  /// </summary>
  public enum LookAtMtd { XY, XZ, YX, YZ, ZX, ZY }
}
