// Stand-in for the Unity engine (UnityEngine): the base Object. A destroyed object equals null, as
// in Unity; Instantiate makes a deep copy of a GameObject, its children and its components' fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A destroyed object compares equal to null through ==, Equals and the bool conversion, and
    /// Destroy and DestroyImmediate hand live objects to Engine. Instantiate of a GameObject or
    /// component builds the copy with CopyTree, which records each original-to-copy pair in a map.
    /// Remap then rewrites the copied components' fields through that map before Engine.Activate
    /// runs.
    /// </summary>
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && IsNull(this)); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj)) Engine.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj)) Engine.DestroyNow(obj);
        }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, parent);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, root => { root.transform.position = position; root.transform.rotation = rotation; });
        }
        public static Object Instantiate(Object original, Transform parent)
        {
            return Clone(original, root => root.transform.SetParent(parent, false));
        }
        public static Object Instantiate(Object original)
        {
            return Clone(original, null);
        }

        // Copies the original's whole GameObject; references inside the copied hierarchy are pointed
        // at their copies, as Unity does. Awake and OnEnable run once the copy is placed.
        static Object Clone(Object original, Action<GameObject> place)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return original.CloneAsset();
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                if (pair.Value is Component) Remap(pair.Value, map);
            if (place != null) place(copy);
            Engine.Activate(copy);
            return original is GameObject ? copy : map[original];
        }

        internal virtual Object CloneAsset() { return (Object)MemberwiseClone(); }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, false);
            map[source] = go;
            go.tag = source.tag;
            go.layer = source.layer;
            go.active = source.active;
            Transform st = source.transform, t = go.transform;
            map[st] = t;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            if (parent != null) t.SetParentRaw(parent);
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                // MemberwiseClone copies every field, private and [NonSerialized] ones too, while
                // Unity's Instantiate copies only serialized fields and leaves the rest at their
                // initial values.
                Component clone = (Component)c.MemberwiseClone();
                clone.ResetEngineState(go);
                go.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in st.children.ToArray())
                CopyTree(child.gameObject, t, map);
            Engine.Register(go);
            return go;
        }

        static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

        static void Remap(Object clone, Dictionary<Object, Object> map)
        {
            for (Type t = clone.GetType(); t != null && !engineBases.Contains(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly) f.SetValue(clone, CopyValue(f.GetValue(clone), map, 0));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null || depth > 8) return value;
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : value;
            }
            // A listener on a component of the copied hierarchy (a button's onClick) calls the copy.
            Delegate call = value as Delegate;
            Object mappedTarget;
            if (call != null && call.Target is Object && map.TryGetValue((Object)call.Target, out mappedTarget))
                return Delegate.CreateDelegate(call.GetType(), mappedTarget, call.Method);
            Type type = value.GetType();
            if (type.IsArray)
            {
                Array src = (Array)value;
                if (src.Rank != 1) return value;
                Array dst = Array.CreateInstance(type.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++) dst.SetValue(CopyValue(src.GetValue(i), map, depth + 1), i);
                return dst;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList dst = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) dst.Add(CopyValue(item, map, depth + 1));
                return dst;
            }
            if (type.IsClass && type.IsSerializable && type.Assembly != typeof(object).Assembly && !(value is Delegate))
            {
                object dst = Activator.CreateInstance(type, true);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    f.SetValue(dst, CopyValue(f.GetValue(value), map, depth + 1));
                return dst;
            }
            return value;
        }
    }

    public class ScriptableObject : Object { }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum Space { World, Self }
}
