/*
 * Mission texts and numbers for one level, serializable so that Unity can store them in the
 * episode arrays set in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class Sniper3DLevelData
{

    public string Title;
    public string Message1;
    public string Objective;
    public string Target;
    public string Intel;
    public string Message2;

    public string WinCaseMessage;
    public string FailCaseMessage;

    /// <summary>
    /// These are auto-properties, which Unity does not serialize, so lock and selection exist only
    /// at run time and the level manager recomputes them.
    /// </summary>
    public bool IsLocked { get; set;}

    public bool IsSelected { get; set;}

    public int CashCost = 0;

    public int EnergyCost = 0;

    public int RecommendedGunId = 0;

    public int MinimumXP = 0;

    public int LevelNumber = 0;
}
