// Stand-in for the Unity engine (UnityEngine): the running world and its frame loop. It calls the
// scripts' messages in Unity's order (Awake, OnEnable, Start, FixedUpdate, physics, Update,
// invokes, coroutines, LateUpdate, end of frame, destruction, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<string> sceneOrder = new List<string>();
        static string pendingScene;
        static AsyncOperation pendingOperation;
        internal static bool suspend;
        static float fixedAccumulator;

        class InvokeCall
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        // Takes a GameObject and its children out of the scene: they become an asset (a prefab).
        internal static void MakeAsset(GameObject go)
        {
            foreach (GameObject g in go.Walk(true).ToArray())
            {
                g.isAsset = true;
                objects.Remove(g);
            }
        }

        // ---- lifecycle ----

        // Awake and OnEnable for every component below go that is now active and has not run them.
        internal static void Activate(GameObject go)
        {
            if (suspend || go.isAsset || !go.activeInHierarchy) return;
            foreach (GameObject g in go.Walk(false).ToArray())
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (!c.engineAwoken && !(c is MonoBehaviour))
                    {
                        c.engineAwoken = true;
                        c.EngineAwake();
                    }
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb.destroyed || !g.activeInHierarchy) continue;
                    if (!mb.awoken)
                    {
                        mb.awoken = true;
                        Call(mb, "Awake");
                    }
                    if (mb.enabled && !mb.enableCalled && !mb.destroyed && g.activeInHierarchy)
                    {
                        mb.enableCalled = true;
                        Call(mb, "OnEnable");
                    }
                }
            }
        }

        static void Deactivate(GameObject go)
        {
            foreach (GameObject g in go.Walk(true).ToArray())
            {
                if (!ActiveBelow(g, go)) continue;
                foreach (Component c in g.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null) continue;
                    if (mb.enableCalled)
                    {
                        mb.enableCalled = false;
                        Call(mb, "OnDisable");
                    }
                    mb.StopAllCoroutines();
                }
            }
        }

        static bool ActiveBelow(GameObject g, GameObject top)
        {
            for (Transform t = g.transform; t != null && t != top.transform; t = t.parent)
                if (!t.gameObject.active) return false;
            return true;
        }

        internal static void SetActive(GameObject go, bool value)
        {
            bool wasActive = go.activeInHierarchy;
            go.active = value;
            ActivationChanged(go, wasActive);
        }

        internal static void ActivationChanged(GameObject go, bool wasActive)
        {
            if (suspend || go.isAsset) return;
            bool now = go.activeInHierarchy;
            if (now && !wasActive) Activate(go);
            else if (!now && wasActive) Deactivate(go);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || !mb.awoken || mb.destroyed) return;
            bool run = mb.enabled && mb.gameObject.activeInHierarchy;
            if (run && !mb.enableCalled)
            {
                mb.enableCalled = true;
                Call(mb, "OnEnable");
            }
            else if (!run && mb.enableCalled)
            {
                mb.enableCalled = false;
                Call(mb, "OnDisable");
            }
        }

        // ---- destruction ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (GameObject g in go.Walk(true).Reverse().ToArray())
                {
                    foreach (Component c in g.components.ToArray()) DestroyComponent(c);
                    g.destroyed = true;
                    objects.Remove(g);
                }
                go.transform.SetParentRaw(null);
                return;
            }
            Component comp = obj as Component;
            if (comp != null)
            {
                // Destroying a Transform is silently ignored here, where Unity logs an error that
                // a Transform can't be destroyed.
                if (comp is Transform) return;
                DestroyComponent(comp);
                comp.gameObject.components.Remove(comp);
                return;
            }
            obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.enableCalled)
                {
                    mb.enableCalled = false;
                    Call(mb, "OnDisable");
                }
                if (mb.awoken) Call(mb, "OnDestroy");
                mb.StopAllCoroutines();
                invokes.RemoveAll(i => i.owner == mb);
            }
            c.destroyed = true;
        }

        static void ProcessDestroys()
        {
            foreach (KeyValuePair<Object, float> p in pendingDestroy.ToArray())
            {
                if (p.Value > Time.time) continue;
                pendingDestroy.Remove(p);
                if (!p.Key.destroyed) DestroyNow(p.Key);
            }
        }

        // ---- calls by name ----

        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + ":" + name + ":" + argCount;
            MethodInfo found;
            if (methodCache.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == argCount || (argCount == 1 && n == 0) || (argCount == 0 && n == 1 && m.GetParameters()[0].IsOptional))
                    {
                        found = m;
                        if (n == argCount) break;
                    }
                }
            }
            methodCache[key] = found;
            return found;
        }

        internal static bool HasMethod(MonoBehaviour mb, string name) { return FindMethod(mb.GetType(), name, 0) != null || FindMethod(mb.GetType(), name, 1) != null; }

        // Calls a method by name with no argument or one; the result, or null when it is missing.
        internal static object CallByName(MonoBehaviour mb, string name, object value, bool withArg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, withArg ? 1 : 0);
            if (m == null && !withArg) m = FindMethod(mb.GetType(), name, 1);
            if (m == null) return null;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? new object[0] : new object[] { value ?? (ps[0].HasDefaultValue ? ps[0].DefaultValue : null) };
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static void Call(MonoBehaviour mb, string name)
        {
            object result = CallByName(mb, name, null, false);
            IEnumerator routine = result as IEnumerator;
            if (routine != null) StartCoroutine(mb, routine, name);
        }

        internal static bool Send(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed || !HasMethod(mb, name)) continue;
                received = true;
                IEnumerator routine = CallByName(mb, name, value, value != null) as IEnumerator;
                if (routine != null) StartCoroutine(mb, routine, name);
            }
            return received;
        }

        // ---- invokes ----

        internal static void AddInvoke(MonoBehaviour mb, string name, float time)
        {
            invokes.Add(new InvokeCall { owner = mb, method = name, time = Time.time + time });
        }

        static void RunInvokes()
        {
            foreach (InvokeCall call in invokes.ToArray())
            {
                if (!invokes.Contains(call) || call.time > Time.time) continue;
                if (call.owner.destroyed) { invokes.Remove(call); continue; }
                invokes.Remove(call);
                if (!HasMethod(call.owner, call.method))
                    Debug.LogError("Trying to Invoke method: " + call.owner.GetType().Name + "." + call.method + " couldn't be called.");
                else
                    Call(call.owner, call.method);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
        {
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = mb, methodName = name };
            c.stack.Push(routine);
            mb.routines.Add(c);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        // Runs the coroutine up to its next yield and notes what that yield waits for.
        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    c.Stop();
                    break;
                }
                if (c.done) break;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.Stop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    c.stack.Push((IEnumerator)current);
                    continue;
                }
                c.waitFor = current;
                c.resumeFrame = Time.frameCount + 1;
                WaitForSeconds wait = current as WaitForSeconds;
                if (wait != null) c.resumeTime = Time.time + wait.seconds;
                return;
            }
            coroutines.Remove(c);
        }

        static bool Ready(Coroutine c, Type phase)
        {
            object w = c.waitFor;
            if (phase == typeof(WaitForFixedUpdate)) return w is WaitForFixedUpdate;
            if (phase == typeof(WaitForEndOfFrame)) return w is WaitForEndOfFrame;
            if (w is WaitForFixedUpdate || w is WaitForEndOfFrame) return false;
            if (Time.frameCount < c.resumeFrame) return false;
            if (w is WaitForSeconds) return Time.time >= c.resumeTime;
            if (w is Coroutine) return ((Coroutine)w).done;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            return true;
        }

        static void ResumeCoroutines(Type phase)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) { coroutines.Remove(c); continue; }
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.Stop(); coroutines.Remove(c); continue; }
                if (Ready(c, phase)) Step(c);
            }
        }

        // ---- the frame ----

        static IEnumerable<MonoBehaviour> Running()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && mb.awoken && mb.enabled && !mb.destroyed && go.activeInHierarchy) yield return mb;
                }
            }
        }

        static void CallAll(string name)
        {
            foreach (MonoBehaviour mb in Running())
                if (mb.started && FindMethod(mb.GetType(), name, 0) != null) Call(mb, name);
        }

        // Start for each behaviour that has not started, including those that other Starts create.
        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour mb in Running())
                {
                    if (mb.started) continue;
                    mb.started = any = true;
                    Call(mb, "Start");
                }
            }
        }

        internal static void Frame(float dt)
        {
            if (pendingScene != null) LoadNow(); // asked for between frames (a click): before this frame runs
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            // Delta time is not capped here, unlike Unity, which limits it with
            // Time.maximumDeltaTime; so after one long frame the fixed-step loop below runs every
            // fixed step that fits into it.
            Time.deltaTimeField = dt * Time.timeScale;
            Time.unscaledTime += dt;
            Time.time += Time.deltaTimeField;
            Time.timeSinceLevelLoad += Time.deltaTimeField;
            RunStarts();
            fixedAccumulator += Time.deltaTimeField;
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                CallAll("FixedUpdate");
                Physics.Step();
                Time.inFixedStep = false;
                ResumeCoroutines(typeof(WaitForFixedUpdate));
            }
            CallAll("Update");
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray()) c.EngineUpdate();
            RunInvokes();
            ResumeCoroutines(null);
            CallAll("LateUpdate");
            ResumeCoroutines(typeof(WaitForEndOfFrame));
            ProcessDestroys();
            if (pendingScene != null) LoadNow();
            Input.EndFrame();
        }

        // ---- scenes ----

        internal static AsyncOperation RequestScene(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            pendingScene = name;
            pendingOperation = new AsyncOperation();
            return pendingOperation;
        }

        internal static void LoadNow()
        {
            string name = pendingScene;
            AsyncOperation op = pendingOperation;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            pendingDestroy.RemoveAll(p => p.Key.destroyed);
            Application.loadedLevelName = name;
            Application.loadedLevel = sceneOrder.IndexOf(name);
            Time.timeSinceLevelLoad = 0f;
            suspend = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                suspend = false;
            }
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) Activate(go);
            op.isDone = true;
        }

        internal static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            pendingDestroy.Clear();
            invokes.Clear();
            coroutines.Clear();
            scenes.Clear();
            sceneOrder.Clear();
            pendingScene = null;
            fixedAccumulator = 0f;
            Time.ResetClock();
            Input.Reset();
            Physics.Reset();
            Resources.registry.Clear();
            Social.Active = null;
            Application.loadedLevelName = "";
        }
    }
}
