// Stand-in for the Unity engine (UnityEngine): what renders or plays, as data holders. Nothing is
// drawn or heard: Animator keeps its parameters and state and calls its clips' events,
// AudioSource and ParticleSystem know whether they play, renderers, materials, lights and text
// keep their values. Camera maps screen points to rays with a plain perspective.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Animator stores each parameter in one name-keyed dictionary and queues a clip's events at
    /// Time.time plus their offsets whenever SetTrigger, SetBool to true, Play or waking plays that
    /// clip. EngineUpdate then sends each due event as a message and removes it. Unlike Unity's
    /// Animator, there is no state machine, so parameters never move currentState.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public bool applyRootMotion;
        public float speed = 1f;
        public string currentState = "";

        public void SetBool(string name, bool value)
        {
            if (value && !GetBool(name)) PlayClip(name);
            parameters[name] = value;
        }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetTrigger(string name)
        {
            parameters[name] = true;
            PlayClip(name);
        }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
        public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int ? (int)v : 0; }
        public void Play(string stateName) { currentState = stateName; PlayClip(stateName); }
        // The state the host sets before the animator wakes is its default: it plays on waking.
        internal override void EngineAwake() { PlayClip(currentState); }

        // The clips' animation events, as the host gives them: setting a trigger (or a bool to
        // true) or playing a state plays its clip, whose events call their function on this object
        // that many seconds later.
        readonly Dictionary<string, List<KeyValuePair<float, string>>> clipEvents = new Dictionary<string, List<KeyValuePair<float, string>>>();
        List<KeyValuePair<float, string>> due = new List<KeyValuePair<float, string>>();

        public void AddEvent(string parameter, float time, string functionName)
        {
            if (!clipEvents.ContainsKey(parameter)) clipEvents[parameter] = new List<KeyValuePair<float, string>>();
            clipEvents[parameter].Add(new KeyValuePair<float, string>(time, functionName));
        }

        void PlayClip(string parameter)
        {
            List<KeyValuePair<float, string>> events;
            if (!clipEvents.TryGetValue(parameter, out events)) return;
            foreach (KeyValuePair<float, string> e in events) due.Add(new KeyValuePair<float, string>(Time.time + e.Key, e.Value));
        }

        internal override void EngineUpdate()
        {
            if (!enabled) return;
            foreach (KeyValuePair<float, string> e in due.ToArray())
            {
                if (e.Key > Time.time || !due.Remove(e)) continue;
                gameObject.SendMessage(e.Value, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool mute;
        public bool loop;
        public bool playOnAwake = true;
        public float time;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            time = 0f;
        }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { lastOneShot = c; }
        /// <summary>
        /// volumeScale is ignored here; Unity scales the one-shot's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip c, float volumeScale) { lastOneShot = c; }
        /// <summary>
        /// Does nothing here; Unity creates a temporary object at position that plays the clip and
        /// then removes itself.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }

        internal override void EngineAwake() { if (playOnAwake && enabled) Play(); }

        // A clip that does not loop ends after its length.
        internal override void EngineUpdate()
        {
            if (!isPlaying) return;
            time += Time.deltaTime * Mathf.Abs(pitch);
            if (!loop && clip.length > 0f && time >= clip.length) isPlaying = false;
        }
    }

    public class Texture : Object { }
    public class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Texture mainTexture;
        public Color color = Color.white;

        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            color = source.color;
            properties = new Dictionary<string, object>(source.properties);
        }

        public void SetTextureOffset(string name, Vector2 offset) { properties[name + "_Offset"] = offset; }
        public void SetFloat(string name, float value) { properties[name] = value; }
        public float GetFloat(string name) { object v; return properties.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
        public void SetVector(string name, Vector4 value) { properties[name] = value; }
        public Vector4 GetVector(string name) { object v; return properties.TryGetValue(name, out v) && v is Vector4 ? (Vector4)v : Vector4.zero; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        Material instance;

        // Reading material gives this renderer its own copy, as Unity does.
        public Material material
        {
            get
            {
                // The copy is not written back to sharedMaterial, which keeps the original; in
                // Unity, sharedMaterial returns the new copy once material has been read.
                if (instance == null) instance = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
                return instance;
            }
            set { instance = value; sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public int fontSize;
        public Color color = Color.white;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
        public float range = 10f;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float farClipPlane = 1000f;

        // The enabled camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        Vector3 LocalDirection(Vector3 screen)
        {
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
            return new Vector3((screen.x / Screen.width * 2f - 1f) * tan * aspect, (screen.y / Screen.height * 2f - 1f) * tan, 1f);
        }

        public Ray ScreenPointToRay(Vector3 screen) { return new Ray(transform.position, transform.rotation * LocalDirection(screen)); }
        public Vector3 ScreenToWorldPoint(Vector3 screen) { return transform.position + transform.rotation * (LocalDirection(screen) * screen.z); }
    }

    // A root of UI elements; its elements' positions are screen pixels (an overlay canvas).
    public class Canvas : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool playOnAwake = true;
        public bool enableEmission = true;
        public float emissionRate = 10f;
        public float startSize = 1f;
        public bool loop = true;
        public bool isPlaying { get; private set; }

        public void Play() { Play(true); }
        public void Play(bool withChildren) { ForEach(withChildren, p => p.isPlaying = true); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { ForEach(withChildren, p => p.isPlaying = false); }

        void ForEach(bool withChildren, Action<ParticleSystem> act)
        {
            if (!withChildren) act(this);
            else foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) act(p);
        }

        internal override void EngineAwake() { if (playOnAwake) isPlaying = true; }
    }

    public class ParticleEmitter : Component { public bool emit = true; }
    public class ParticleAnimator : Component { public bool autodestruct; }

    public class SplatPrototype { public Texture texture; }

    // Ground texture weights: one layer per splat prototype, the same weights everywhere.
    public class TerrainData : Object
    {
        public Vector3 size = new Vector3(100f, 10f, 100f);
        public int alphamapWidth = 1;
        public int alphamapHeight = 1;
        public SplatPrototype[] splatPrototypes = new SplatPrototype[0];
        public float[] layerWeights = new float[0];

        /// <summary>
        /// x and y are not read here; Unity returns the block of samples that starts at that
        /// alphamap point.
        /// </summary>
        public float[,,] GetAlphamaps(int x, int y, int width, int height)
        {
            float[,,] map = new float[height, width, splatPrototypes.Length];
            for (int i = 0; i < height; i++)
                for (int j = 0; j < width; j++)
                    for (int k = 0; k < splatPrototypes.Length; k++)
                        map[i, j, k] = k < layerWeights.Length ? layerWeights[k] : 0f;
            return map;
        }
    }

    public class Terrain : Behaviour { public TerrainData terrainData; }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public static class GUILayout
    {
        /// <summary>
        /// Always false and draws nothing; Unity returns true on the frame the button is clicked.
        /// </summary>
        public static bool Button(string text, params object[] options) { return false; }
    }
}
