// Stand-in for the Unity engine (UnityEngine): Object, the base of every engine object, with Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_name = string.Empty;
        internal bool m_destroyed;

        public virtual string name { get { return m_name; } set { m_name = value ?? string.Empty; } }

        // A destroyed object compares equal to null and converts to false, as in Unity.
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) { return IsNull(a) && IsNull(b); }
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static Object Instantiate(Object original) { return Cloner.Clone(original); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, true, position, rotation); }

        /// <summary>Destroys at the end of the frame, or after t seconds of game time.</summary>
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) { PlayerLoop.ScheduleDestroy(obj, t); } }
        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// The allowDestroyingAssets argument is ignored in this stub, so any object is destroyed
        /// at once; Unity refuses to destroy an asset unless that flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { if (!IsNull(obj)) { obj.DestroyNow(); } }

        /// <summary>Keeps the object's root across Application.LoadLevel.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) { go.transform.root.gameObject.m_dontDestroyOnLoad = true; }
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            Object[] all = FindObjectsOfType(typeof(T));
            T[] ret = new T[all.Length];
            Array.Copy(all, ret, all.Length);
            return ret;
        }
        /// <summary>Active scene objects (GameObjects or their enabled-or-not components) of the type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> ret = new List<Object>();
            foreach (GameObject go in GameObject.s_scene)
            {
                if (go.m_destroyed || !go.activeInHierarchy) { continue; }
                if (type.IsInstanceOfType(go)) { ret.Add(go); continue; }
                foreach (Component c in go.m_components)
                {
                    if (!c.m_destroyed && type.IsInstanceOfType(c)) { ret.Add(c); }
                }
            }
            return ret.ToArray();
        }

        /// <summary>Destroys now: a GameObject with its subtree, a component from its object, others are marked.</summary>
        internal virtual void DestroyNow() { m_destroyed = true; }

        internal Object CloneShallow() { Object o = (Object)MemberwiseClone(); o.m_destroyed = false; return o; }
    }

    /// <summary>Instantiate: copies a GameObject tree with its components' fields, references into the tree remapped.</summary>
    internal static class Cloner
    {
        public static Object Clone(Object original, bool place = false, Vector3 position = default(Vector3), Quaternion rotation = default(Quaternion))
        {
            if (original == null) { throw new ArgumentException("The Object you want to instantiate is null."); }
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                Object copy = original.CloneShallow();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CopyTree(srcGo, map);
            root.name = srcGo.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> kv in map)
            {
                if (kv.Key is Component && !(kv.Key is Transform)) { CopyFields(kv.Key, kv.Value, typeof(Component), map); }
            }
            // The clone is a root object at the original's world position and rotation, or at the given ones.
            root.transform.m_localPosition = place ? position : srcGo.transform.position;
            root.transform.m_localRotation = place ? rotation : srcGo.transform.rotation;
            root.AttachToScene();
            Object ret;
            map.TryGetValue(original, out ret);
            return ret;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name, true);
            dst.m_placeholder = src.m_placeholder;
            dst.m_artModel = src.m_artModel;
            dst.m_activeSelf = src.m_activeSelf;
            dst.tag = src.tag;
            dst.layer = src.layer;
            map[src] = dst;
            Transform st = src.transform, dt = dst.transform;
            map[st] = dt;
            dt.m_localPosition = st.m_localPosition; dt.m_localRotation = st.m_localRotation; dt.m_localScale = st.m_localScale;
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) { continue; }
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = dst;
                if (c is Behaviour b) { ((Behaviour)nc).m_enabled = b.m_enabled; }
                dst.m_components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in st.m_children)
            {
                if (child.gameObject.m_destroyed) { continue; }
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.m_parent = dt;
                dt.m_children.Add(cc.transform);
            }
            return dst;
        }

        static readonly Dictionary<Type, List<FieldInfo>> s_fields = new Dictionary<Type, List<FieldInfo>>();

        /// <summary>Fields of the type down to (without) stop, skipping [NonSerialized], delegates and constants.</summary>
        static List<FieldInfo> FieldsOf(Type t, Type stop)
        {
            List<FieldInfo> list;
            if (s_fields.TryGetValue(t, out list)) { return list; }
            list = new List<FieldInfo>();
            for (Type cur = t; cur != null && cur != stop && cur != typeof(object); cur = cur.BaseType)
            {
                if (cur == typeof(Behaviour) || cur == typeof(MonoBehaviour)) { continue; }
                // Private fields are copied here as well, unless they are [NonSerialized],
                // readonly or delegates; Unity's Instantiate copies only serialized fields (public
                // ones or those marked [SerializeField]), so a clone there gets its own initial
                // value for other private fields.
                foreach (FieldInfo f in cur.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) { continue; }
                    list.Add(f);
                }
            }
            s_fields[t] = list;
            return list;
        }

        static void CopyFields(object src, object dst, Type stop, Dictionary<Object, Object> map, int depth = 0)
        {
            foreach (FieldInfo f in FieldsOf(src.GetType(), stop))
            {
                object v = f.GetValue(src);
                bool ok;
                object nv = CopyValue(v, f.FieldType, map, out ok, depth);
                if (ok) { f.SetValue(dst, nv); }
            }
        }

        /// <summary>Values, strings, engine objects (remapped), arrays, lists and [Serializable] classes are copied; other references keep the clone's own value.</summary>
        static object CopyValue(object v, Type declared, Dictionary<Object, Object> map, out bool ok, int depth)
        {
            ok = true;
            // A null reference stays null in this stub; Unity's serializer instead gives a
            // serialized field of array, List or [Serializable] class type a new empty value.
            if (v == null) { return declared.IsValueType ? v : null; }
            Type t = v.GetType();
            if (t.IsValueType || v is string) { return v; }
            if (v is Object uo) { Object m; return map.TryGetValue(uo, out m) ? m : uo; }
            if (v is Array arr)
            {
                Array na = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) { bool eok; object e = CopyValue(arr.GetValue(i), t.GetElementType(), map, out eok, depth); if (eok) { na.SetValue(e, i); } }
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList nl = (IList)Activator.CreateInstance(t);
                Type et = t.GetGenericArguments()[0];
                foreach (object e in (IList)v) { bool eok; object ne = CopyValue(e, et, map, out eok, depth); nl.Add(eok ? ne : null); }
                return nl;
            }
            if (depth < 7 && t.IsDefined(typeof(SerializableAttribute), false) && !(v is IEnumerable) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                object n = Activator.CreateInstance(t, true);
                CopyFields(v, n, null, map, depth + 1);
                return n;
            }
            ok = false;
            return null;
        }
    }
}
