// The "Menu" scene.
using UnityEngine;

public static partial class Scenes
{
    static void BuildMenu()
    {
        Camera("Main Camera", new Vector3(0f, 1f, -10f));
        GameObject snow = Obj("SnowFall");
        snow.AddComponent<MeshRenderer>();
        snow.AddComponent<SnowFallMainMenu>().rend = snow.GetComponent<MeshRenderer>();
        Canvas("Canvas");
    }
}
