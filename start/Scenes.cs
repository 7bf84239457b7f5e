// The scene builders: each creates a scene's GameObjects with the game's own components and sets
// their fields and button handlers as the scene file would. Art is blank.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public static partial class Scenes
{
    public static void RegisterAll()
    {
        EngineHost.RegisterScene("Menu", BuildMenu);
        EngineHost.RegisterScene("LoadingScene", BuildLoading);
        EngineHost.RegisterScene("IntroCinematic", BuildCinematic);
        RegisterGameplay();
    }

    // The loading screen between the menu and a level: SwitchScreenScript goes on to its Target.
    static void BuildLoading()
    {
        Camera("Main Camera", Vector3.zero);
        Label("LoadingText", Canvas("Canvas").transform, new Vector3(640f, 360f, 0f), "Loading...");
        Obj("SwitchScreen").AddComponent<SwitchScreenScript>();
    }

    // ---- small helpers for the builders ----

    public static GameObject Obj(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    public static GameObject Obj(string name, Transform parent, Vector3 position)
    {
        GameObject go = Obj(name, parent);
        go.transform.position = position;
        return go;
    }

    public static GameObject Camera(string name, Vector3 position)
    {
        GameObject go = Obj(name, null, position);
        go.tag = "MainCamera";
        go.AddComponent<UnityEngine.Camera>();
        return go;
    }

    // A UI root: its children's positions are screen pixels.
    public static GameObject Canvas(string name)
    {
        GameObject go = Obj(name);
        go.AddComponent<UnityEngine.Canvas>();
        return go;
    }

    public static Text Label(string name, Transform parent, Vector3 position, string text)
    {
        Text t = Obj(name, parent, position).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Button Button(string name, Transform parent, Vector3 position, UnityAction onClick)
    {
        GameObject go = Obj(name, parent, position);
        go.AddComponent<Image>();
        Button b = go.AddComponent<Button>();
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }
}
