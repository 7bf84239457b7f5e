// Stand-in for the Unity engine (UnityEngine): the engine player's part, used by the start and the
// tests only. It registers scenes and resources, makes prefabs, runs frames, clicks, presses keys
// and describes what is on the screen and the sounds playing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FrameTime = 0.02f;

        public static void RegisterScene(string name, Action build)
        {
            Engine.scenes[name] = build;
            if (!Engine.sceneOrder.Contains(name)) Engine.sceneOrder.Add(name);
        }

        public static void RegisterResource(string path, Object asset) { Resources.registry[path] = asset; }

        // A GameObject kept out of the scene, as a prefab asset: it runs nothing until instantiated.
        public static GameObject NewPrefab(string name)
        {
            GameObject go = new GameObject(name, false);
            go.isAsset = true;
            return go;
        }

        public static void LoadScene(string name)
        {
            if (Engine.RequestScene(name) != null) Engine.LoadNow();
        }

        public static string SceneName { get { return Application.loadedLevelName; } }

        public static void Frame() { Engine.Frame(FrameTime); }

        public static void RunSeconds(float seconds)
        {
            for (float t = 0f; t < seconds - 1E-4f; t += FrameTime) Engine.Frame(FrameTime);
        }

        // Forgets the world, the clock, the input and what PlayerPrefs read: a new run of the game.
        public static void Reset()
        {
            Engine.Reset();
            PlayerPrefs.Reload();
        }

        // Holds a key down for the given time, then lets it go.
        public static void PressKey(KeyCode key, float seconds)
        {
            Input.Press(key);
            RunSeconds(Mathf.Max(seconds, FrameTime));
            Input.Release(key);
            Frame();
        }

        // A finger tapping the screen at a pixel position, for one frame.
        public static void Touch(Vector2 position)
        {
            Input.touchList = new[] { new Touch { position = position, phase = TouchPhase.Began } };
            Frame();
            Input.touchList = new Touch[0];
        }

        // UI under a Canvas is on screen when its pixel position lies within the screen.
        public static bool OnScreen(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            if (go.GetComponentInParent<Canvas>() == null) return true;
            Vector3 p = go.transform.position;
            return p.x >= 0f && p.x <= Screen.width && p.y >= 0f && p.y <= Screen.height;
        }

        // Clicks the on-screen object of that name: its Button's onClick, else its mouse messages.
        // Returns null when clicked, else why not.
        public static string Click(string name)
        {
            List<GameObject> named = Engine.objects.Where(g => g.name == name && g.activeInHierarchy).ToList();
            if (named.Count == 0) return "no active object named " + name;
            GameObject target = named.FirstOrDefault(OnScreen);
            if (target == null) return name + " is not on the screen";
            return Click(target);
        }

        public static string Click(GameObject target)
        {
            Button button = target.GetComponent<Button>();
            if (button != null)
            {
                if (!button.enabled || !button.interactable) return target.name + " is not interactable";
                button.onClick.Invoke();
                return null;
            }
            bool down = Engine.Send(target, "OnMouseDown", null);
            bool click = Engine.Send(target, "OnMouseUpAsButton", null);
            bool up = Engine.Send(target, "OnMouseUp", null);
            return down || click || up ? null : target.name + " does not respond to clicks";
        }

        // The active objects on the screen that show text or can be clicked, one a line.
        public static string Describe()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("[scene " + SceneName + "]");
            foreach (GameObject root in Engine.objects.Where(g => g.transform.parent == null).ToArray())
                foreach (GameObject go in root.Walk(false))
                {
                    if (!OnScreen(go)) continue;
                    Button button = go.GetComponent<Button>();
                    Text text = go.GetComponent<Text>();
                    TextMesh mesh = go.GetComponent<TextMesh>();
                    string shown = text != null && text.enabled ? text.text : (mesh != null ? mesh.text : null);
                    if (button == null && string.IsNullOrEmpty(shown)) continue;
                    sb.Append(go.name);
                    if (button != null) sb.Append(button.interactable && button.enabled ? " [button]" : " [button, disabled]");
                    if (!string.IsNullOrEmpty(shown)) sb.Append(": ").Append(shown.Replace("\n", " "));
                    sb.AppendLine();
                }
            string[] sounds = Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying).Select(a => a.clip.name).ToArray();
            if (sounds.Length > 0) sb.AppendLine("Sounds: " + string.Join(", ", sounds));
            return sb.ToString();
        }
    }
}
