public static partial class Scenes
{
    static void ObjectivePrefabsB(StickManSpawnManager spawn) { }
    static void ObjectiveLevelsB() { }
}
