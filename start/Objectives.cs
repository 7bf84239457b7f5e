// TEMPORARY (jobs8b): the issue-8 lead helper's start/Objectives.cs owns these hooks; this stand-in
// only hands them on to start/ObjectivesB.cs until the two branches merge.
using UnityEngine;

public static partial class Scenes
{
    static partial void AddObjectivePrefabs(StickManSpawnManager spawn) { ObjectivePrefabsB(spawn); }
    static partial void AddObjectiveLevels() { ObjectiveLevelsB(); }
}
