// The levels of the gameplay scene: a StickManSpawnDef prefab per level number, registered where
// StickManSpawnManager loads it (Resources "LevelDetails_EscapePlan/Lvl<n>") and listed in
// SceneSpawnManager.Levels.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static readonly SortedDictionary<int, StickManSpawnDef> levels = new SortedDictionary<int, StickManSpawnDef>();

    // The levels as the Menu's SceneSpawnManager lists them.
    public static LevelInfo[] LevelInfos()
    {
        List<LevelInfo> infos = new List<LevelInfo>();
        foreach (KeyValuePair<int, StickManSpawnDef> level in levels)
        {
            infos.Add(new LevelInfo { levelNumber = level.Key, LevelSpawner = level.Value });
        }
        return infos.ToArray();
    }
}
