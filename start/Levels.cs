// The levels of the gameplay scene: a StickManSpawnDef prefab per level number, registered where
// StickManSpawnManager loads it (Resources "LevelDetails_EscapePlan/Lvl<n>") and listed in
// SceneSpawnManager.Levels. Every level 1..20 starts as a plain escape level; start/Enemies.cs and
// start/Objectives.cs replace theirs (AddEnemyLevels, AddObjectiveLevels).
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static readonly SortedDictionary<int, StickManSpawnDef> levels = new SortedDictionary<int, StickManSpawnDef>();

    static partial void AddEnemyLevels();
    static partial void AddObjectiveLevels();

    static void RegisterLevels()
    {
        levels.Clear();
        // The movement tutorial's steps: marks on the way to the escape point, each the next step.
        StickManSpawnDef first = Level(1, "Follow the arrow and walk out through the escape point.");
        first.TutorialColliderObj = Obj("TutorialSteps", first.transform);
        for (int z = 2; z <= 8; z += 3) Trigger("Step" + z, first.TutorialColliderObj.transform, new Vector3(0f, 1f, z), new Vector3(6f, 2f, 0.5f)).AddComponent<tutorialEnemyCatch>();
        for (int n = 2; n <= 20; n++) Level(n, "Slip out of the prison: reach the escape point.");
        AddEnemyLevels();
        AddObjectiveLevels();
    }

    // A new level n, in place of any before it: the player starts at the origin facing the escape
    // point 10 units ahead. Callers add their markers to it.
    public static StickManSpawnDef Level(int n, string objective)
    {
        StickManSpawnDef def = EngineHost.NewPrefab("Lvl" + n).AddComponent<StickManSpawnDef>();
        def.isEscapeLevel = true;
        def.levelDescription = objective;
        def.playerPosition = Marker(def, "PlayerStart", Vector3.zero);
        def.EscapeCheckPint = Marker(def, "EscapePoint", new Vector3(0f, 0f, 10f));
        levels[n] = def;
        EngineHost.RegisterResource("LevelDetails_EscapePlan/Lvl" + n, def.gameObject);
        return def;
    }

    // A position on a level: a child of its prefab.
    public static Transform Marker(StickManSpawnDef def, string name, Vector3 position)
    {
        return Obj(name, def.transform, position).transform;
    }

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
