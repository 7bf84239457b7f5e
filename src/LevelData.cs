using UnityEngine;

/// <summary>
/// A level file of an episode, loaded from Resources by Methods.loadAndGetLevelData.
/// </summary>
public class LevelData : ScriptableObject
{
}
