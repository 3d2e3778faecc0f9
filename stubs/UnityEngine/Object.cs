// Stand-in for the Unity engine: Object (with Unity's null), GameObject, Component and Behaviour.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_Name = "";
        internal bool m_Dead;

        public virtual string name { get => m_Name; set => m_Name = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.m_Dead, bn = (object)b == null || b.m_Dead;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => (object)o != null && !o.m_Dead;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone(original, true, position, rotation);

        public static void Destroy(Object obj) { if (obj) Host.s_Doomed.Add(obj); }
        public static void DestroyImmediate(Object obj) { if (obj) Host.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go) Host.SetRealm(go.transform.Root.gameObject, Realm.Kept);
        }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Host.s_Objects.Where(g => g.Live).SelectMany(g => g.m_Components).OfType<T>().Where(c => c).ToArray();
    }

    internal enum Realm { Scene, Kept, Prefab }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Active = true;
        internal Realm m_Realm;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            var t = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            t.m_GO = this;
            m_Components.Add(t);
            Host.s_Objects.Add(this);
            foreach (var c in components)
                if (!typeof(Transform).IsAssignableFrom(c)) AddComponent(c);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)m_Components[0];
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf => m_Active;
        public bool activeInHierarchy => m_Active && !m_Dead && (transform.m_Parent is null || transform.m_Parent.gameObject.activeInHierarchy);
        internal bool Live => m_Realm != Realm.Prefab && activeInHierarchy;

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            m_Active = value;
            Host.SyncTree(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform)) transform.SwapTo(new RectTransform());
                return transform;
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (r.m_Type != null && GetComponent(r.m_Type) == null) AddComponent(r.m_Type);
            var c = Attach(type);
            if (c is MonoBehaviour b) Host.Sync(b);
            return c;
        }

        internal Component Attach(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GO = this;
            m_Components.Add(c);
            if (c is MonoBehaviour b) Host.s_Behaviours.Add(b);
            return c;
        }

        public T GetComponent<T>() => m_Components.OfType<T>().FirstOrDefault(c => (c as Object));
        public T[] GetComponents<T>() => m_Components.OfType<T>().Where(c => (c as Object)).ToArray();
        internal Component GetComponent(Type type) => m_Components.FirstOrDefault(c => c && type.IsInstanceOfType(c));

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(transform, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(Transform t, bool inactive, List<T> list)
        {
            if (!inactive && !t.gameObject.activeInHierarchy) return;
            list.AddRange(t.gameObject.m_Components.OfType<T>().Where(c => (c as Object)));
            foreach (var child in t.m_Children) Collect(child, inactive, list);
        }

        public static GameObject Find(string name)
        {
            var parts = name.Split('/', 2);
            foreach (var g in Host.s_Objects)
                if (g.Live && g.name == parts[0])
                {
                    var t = parts.Length == 1 ? g.transform : g.transform.Find(parts[1]);
                    if (t && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GO;
        public GameObject gameObject => m_GO;
        public Transform transform => m_GO.transform;
        public override string name { get => m_GO.name; set => m_GO.name = value; }
        public T GetComponent<T>() => m_GO.GetComponent<T>();
        public T[] GetComponents<T>() => m_GO.GetComponents<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GO.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set { if (m_Enabled == value) return; m_Enabled = value; if (this is MonoBehaviour b) Host.Sync(b); }
        }
        public bool isActiveAndEnabled => m_Enabled && !m_Dead && m_GO.Live;
    }

    // Instantiate: copies the hierarchy and the serialized fields, pointing references into the copy.
    static class Cloner
    {
        static readonly object Skip = new object();
        static readonly Assembly Engine = typeof(Object).Assembly;

        internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var source = original as GameObject ?? (original as Component)?.gameObject;
            if (source is null)
            {
                var asset = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, asset, map, 0);
                asset.name = original.name + "(Clone)";
                return asset;
            }
            GameObject copy;
            Host.s_Suspend++;
            try
            {
                var pairs = new List<(Component, Component)>();
                copy = CopyTree(source, null, map, pairs);
                copy.name = source.name + "(Clone)";
                foreach (var (from, to) in pairs)
                {
                    CopyFields(from, to, map, 0);
                    if (from is Behaviour fb) ((Behaviour)to).m_Enabled = fb.m_Enabled;
                }
                if (place) { copy.transform.position = position; copy.transform.rotation = rotation; }
            }
            finally { Host.s_Suspend--; }
            Host.SyncTree(copy);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes)
            { tag = src.tag, layer = src.layer, m_Active = src.m_Active };
            Transform st = src.transform, gt = g.transform;
            gt.m_Pos = st.m_Pos; gt.m_Rot = st.m_Rot; gt.m_Scale = st.m_Scale;
            if (parent != null) { gt.m_Parent = parent; parent.m_Children.Add(gt); }
            map[src] = g; map[st] = gt;
            foreach (var c in src.m_Components.ToArray())
            {
                if (c is Transform || !c) continue;
                var n = g.Attach(c.GetType());
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (var child in st.m_Children.ToArray()) CopyTree(child.gameObject, gt, map, pairs);
            return g;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
        {
            for (var t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == Engine;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    if (!engine && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField))))) continue;
                    var v = CopyValue(f.GetValue(from), map, engine, depth);
                    if (v != Skip) f.SetValue(to, v);
                }
            }
        }

        static object CopyValue(object v, Dictionary<object, object> map, bool engine, int depth)
        {
            if (v is null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || (t.IsValueType && t.Assembly == Engine)) return v;
            if (depth > 8) return Skip;
            if (v is Array a)
            {
                if (a.Rank != 1) return engine ? v : Skip;
                var n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { var e = CopyValue(a.GetValue(i), map, engine, depth + 1); if (e != Skip) n.SetValue(e, i); }
                return n;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (System.Collections.IList)Activator.CreateInstance(t);
                foreach (var e in (System.Collections.IList)v) { var c = CopyValue(e, map, engine, depth + 1); n.Add(c == Skip ? null : c); }
                return n;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType || engine && t.Assembly == Engine)
            {
                var n = t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                    ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(v, n, map, depth + 1);
                return n;
            }
            return engine ? v : Skip;
        }
    }
}
