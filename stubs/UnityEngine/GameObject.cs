// Stand-in for the Unity engine (UnityEngine): GameObject, its components, activation and the global find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver,
    }

    public sealed class GameObject : Object
    {
        /// <summary>Every live GameObject of the scene, in creation order (assets such as loaded prefabs are not in it).</summary>
        internal static readonly List<GameObject> s_scene = new List<GameObject>();

        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_inScene;
        internal bool m_dontDestroyOnLoad;
        /// <summary>A blank stand-in for missing art: a missing child path or component is made on request.</summary>
        internal bool m_placeholder;
        /// <summary>A placeholder of an art model (a bundle under Art/): it holds the engine's components only.</summary>
        internal bool m_artModel;
        readonly Transform m_transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { AttachToScene(); }

        /// <summary>An object outside the scene (an asset or a clone under construction).</summary>
        internal GameObject(string name, bool detached)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.gameObject = this;
            m_components.Add(m_transform);
        }

        /// <summary>A blank asset (a missing prefab): answers unknown child paths and components by making them.</summary>
        internal static GameObject CreatePlaceholder(string name, bool artModel = false)
        {
            GameObject go = new GameObject(name, true);
            go.m_placeholder = true;
            go.m_artModel = artModel;
            return go;
        }

        /// <summary>
        /// Whether the missing art would hold a component of this type: the engine's (UnityEngine, NGUI), and for a
        /// prefab also a view binding (with InitView) and the art's own scripts (ResMgr's). The game's other scripts
        /// are the game's to add: it looks for them first and adds them when they are missing.
        /// </summary>
        bool PlaceholderHolds(Type type)
        {
            if (EngineType(type)) { return true; }
            return !m_artModel && (type.GetMethod("InitView", Type.EmptyTypes) != null || type.Assembly.GetName().Name == "ResMgr");
        }

        /// <summary>A component of the engine (the UnityEngine and NGUI stand-ins), not one of the game's.</summary>
        static bool EngineType(Type type)
        {
            return type.Assembly == typeof(GameObject).Assembly || type.Assembly.GetName().Name == "NGUI";
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get { return m_activeSelf && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy); }
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        /// <summary>Puts this tree into the scene and wakes its active behaviours.</summary>
        internal void AttachToScene()
        {
            List<GameObject> tree = new List<GameObject>();
            Collect(tree);
            foreach (GameObject go in tree)
            {
                if (!go.m_inScene) { go.m_inScene = true; s_scene.Add(go); }
            }
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.m_components.ToArray()) { PlayerLoop.Register(c); }
            }
            foreach (GameObject go in tree)
            {
                if (go.activeInHierarchy) { go.WakeComponents(); }
            }
        }

        internal void Collect(List<GameObject> list)
        {
            list.Add(this);
            foreach (Transform c in m_transform.m_children) { c.gameObject.Collect(list); }
        }

        void WakeComponents()
        {
            foreach (Component c in m_components.ToArray())
            {
                if (c is Behaviour b && !b.m_destroyed) { PlayerLoop.Activate(b); }
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) { return; }
            List<GameObject> tree = new List<GameObject>();
            Collect(tree);
            bool[] before = new bool[tree.Count];
            for (int i = 0; i < tree.Count; i++) { before[i] = tree[i].activeInHierarchy; }
            m_activeSelf = value;
            if (!m_inScene) { return; }
            for (int i = 0; i < tree.Count; i++)
            {
                GameObject go = tree[i];
                if (go.m_destroyed || before[i] == go.activeInHierarchy) { continue; }
                foreach (Component c in go.m_components.ToArray())
                {
                    if (!(c is Behaviour b) || b.m_destroyed) { continue; }
                    if (value) { PlayerLoop.Activate(b); }
                    else { PlayerLoop.Deactivate(b); if (b is MonoBehaviour mb) { mb.StopAllCoroutines(); } }
                }
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        /// <summary>Awake and OnEnable run at once on an active scene object; Start runs before its first Update.</summary>
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponents(req.m_type).Length == 0) { AddComponent(req.m_type); }
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            m_components.Add(c);
            if (m_inScene)
            {
                PlayerLoop.Register(c);
                if (activeInHierarchy && c is Behaviour b) { PlayerLoop.Activate(b); }
            }
            return c;
        }

        /// <summary>By class name, searched in the loaded assemblies; null if no component class has that name.</summary>
        public Component AddComponent(string className)
        {
            Type t = FindComponentType(className);
            return t == null ? null : AddComponent(t);
        }

        static Type FindComponentType(string className)
        {
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(className, false);
                if (t != null && t.IsSubclassOf(typeof(Component)) && !t.IsAbstract) { return t; }
            }
            return null;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
            {
                if (!c.m_destroyed && type.IsInstanceOfType(c)) { return c; }
            }
            if (m_placeholder && type.IsSubclassOf(typeof(Component)) && type != typeof(Transform))
            {
                // A plug-in's abstract kind (NGUI's UITweener) is one of its concrete kinds on the prefab: the first by name.
                Type kind = !type.IsAbstract ? type : type.Assembly != typeof(GameObject).Assembly ? ConcreteKind(type) : null;
                return kind == null || !PlaceholderHolds(kind) ? null : AddToPlaceholder(kind);
            }
            return null;
        }
        static Type ConcreteKind(Type type)
        {
            Type first = null;
            foreach (Type t in type.Assembly.GetTypes())
            {
                if (!t.IsAbstract && t.IsSubclassOf(type) && t.GetConstructor(Type.EmptyTypes) != null && (first == null || string.CompareOrdinal(t.FullName, first.FullName) < 0)) { first = t; }
            }
            return first;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in m_components)
            {
                if (!c.m_destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) { return c; }
            }
            if (m_placeholder) { Type t = FindComponentType(type); return t == null || !PlaceholderHolds(t) ? null : AddToPlaceholder(t); }
            return null;
        }

        /// <summary>
        /// A component the missing prefab would have held. A prefab keeps a view binding's references to
        /// its elements; here the binding's own InitView finds them (as blank children), as if kept. A script
        /// of the art's own (ResMgr's) holds what its inspector was given: each unset object reference is a
        /// blank child named after the field (or that child's component), each unset array or list is empty.
        /// </summary>
        Component AddToPlaceholder(Type type)
        {
            Component c = AddComponent(type);
            System.Reflection.MethodInfo bind = type.GetMethod("InitView", Type.EmptyTypes);
            if (bind != null) { bind.Invoke(c, null); }
            else if (type.Assembly.GetName().Name == "ResMgr") { Inspected(c); }
            return c;
        }

        void Inspected(Component c)
        {
            foreach (System.Reflection.FieldInfo f in c.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                if (f.IsInitOnly || f.GetValue(c) != null) { continue; }
                Type t = f.FieldType;
                if (t.IsArray) { f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0)); }
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) { f.SetValue(c, Activator.CreateInstance(t)); }
                else if (t == typeof(GameObject)) { f.SetValue(c, m_transform.FindPath(f.Name, true).gameObject); }
                else if (t.IsSubclassOf(typeof(Component)) && !t.IsAbstract) { f.SetValue(c, m_transform.FindPath(f.Name, true).gameObject.GetComponent(t)); }
            }
        }
        /// <summary>
        /// A placeholder holding none answers with two new ones: the missing prefab's tweens come in pairs (in and
        /// out), and its callers index up to the second (UISceneLoading.InitView, UIShop, UIBattleMain).
        /// </summary>
        public T[] GetComponents<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (Component c in m_components) { if (!c.m_destroyed && c is T t) { list.Add(t); } }
            Type type = typeof(T);
            if (list.Count == 0 && m_placeholder && !type.IsAbstract && type != typeof(Component) && type != typeof(Transform) && PlaceholderHolds(type))
            {
                list.Add((T)AddToPlaceholder(type));
                list.Add((T)AddToPlaceholder(type));
            }
            return list.ToArray();
        }
        internal Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in m_components) { if (!c.m_destroyed && type.IsInstanceOfType(c)) { list.Add(c); } }
            return list.ToArray();
        }

        /// <summary>The first match on this object or an active child, depth first; a placeholder holding none answers with one added to itself, as GetComponent does.</summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            Component found = GetComponentInChildren(typeof(T));
            Type type = typeof(T);
            if (found == null && m_placeholder && activeInHierarchy && !type.IsAbstract && type != typeof(Component) && type != typeof(Transform)) { found = AddToPlaceholder(type); }
            return (T)found;
        }
        Component GetComponentInChildren(Type type)
        {
            if (!activeInHierarchy) { return null; }
            foreach (Component c in m_components) { if (!c.m_destroyed && type.IsInstanceOfType(c)) { return c; } }
            foreach (Transform child in m_transform.m_children)
            {
                Component found = child.gameObject.GetComponentInChildren(type);
                if (found != null) { return found; }
            }
            return null;
        }
        public T GetComponentInParent<T>() where T : Component
        {
            for (Transform t = m_transform; t != null; t = t.m_parent)
            {
                foreach (Component c in t.gameObject.m_components) { if (!c.m_destroyed && c is T found) { return found; } }
            }
            return null;
        }
        public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            List<T> list = new List<T>();
            CollectComponents(list, includeInactive);
            return list.ToArray();
        }
        void CollectComponents<T>(List<T> list, bool includeInactive) where T : Component
        {
            if (!includeInactive && !activeInHierarchy) { return; }
            foreach (Component c in m_components) { if (!c.m_destroyed && c is T t) { list.Add(t); } }
            foreach (Transform child in m_transform.m_children) { child.gameObject.CollectComponents(list, includeInactive); }
        }

        /// <summary>Calls the named method on every MonoBehaviour of this object, with value if the method takes one argument; an error is logged if none has it.</summary>
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in m_components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.m_destroyed && PlayerLoop.Send(mb, methodName, value, value != null)) { received = true; }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// An active scene object by name, or by path "a/b" ("/a/b" from a root). In a loaded level, whose content is
        /// missing art, a first name that no object has is one of the level's objects: a blank placeholder root of that
        /// name (its path below it is made blank too), which the next level load destroys.
        /// </summary>
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string path = rooted ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            bool named = false;
            foreach (GameObject go in s_scene.ToArray())
            {
                if (go.m_destroyed || go.name != first) { continue; }
                named = true;
                if (!go.activeInHierarchy || (rooted && go.m_transform.m_parent != null)) { continue; }
                if (slash < 0) { return go; }
                Transform t = go.m_transform.FindPath(path.Substring(slash + 1), false);
                if (t != null && t.gameObject.activeInHierarchy) { return t.gameObject; }
            }
            if (named || !PlayerLoop.s_blankLevel || first.Length == 0)
            {
                return null;
            }
            GameObject blank = PlayerLoop.SceneObject(first);
            return slash < 0 ? blank : blank.m_transform.FindPath(path.Substring(slash + 1), true).gameObject;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in s_scene)
            {
                if (!go.m_destroyed && go.tag == tag && go.activeInHierarchy) { return go; }
            }
            return null;
        }

        internal override void DestroyNow()
        {
            if (m_destroyed) { return; }
            List<GameObject> tree = new List<GameObject>();
            Collect(tree);
            foreach (GameObject go in tree)
            {
                bool active = go.activeInHierarchy;
                foreach (Component c in go.m_components.ToArray())
                {
                    if (c.m_destroyed) { continue; }
                    if (go.m_inScene && c is Behaviour b)
                    {
                        if (active) { PlayerLoop.Deactivate(b); }
                        if (b.m_awoken) { PlayerLoop.Send(b, "OnDestroy", null); }
                    }
                }
            }
            m_transform.DetachFromParent();
            foreach (GameObject go in tree)
            {
                go.m_destroyed = true;
                foreach (Component c in go.m_components) { c.m_destroyed = true; }
                if (go.m_inScene) { s_scene.Remove(go); go.m_inScene = false; }
            }
        }
    }
}
