// Stand-in for the Unity engine (UnityEngine): the frame loop that plays Unity's part (messages, coroutines, Invoke, destroys) and Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop. Init sets the data folders; each RunFrame steps Time one frame and calls, in order:
    /// Start of new behaviours, FixedUpdate, Update, the coroutines, due Invokes, LateUpdate, a pending level
    /// load, the coroutines waiting for the end of the frame, then the due destroys; then the keys pressed for it are released.
    /// </summary>
    public static class PlayerLoop
    {
        /// <summary>Game seconds of one frame (at timeScale 1).</summary>
        public static float FrameTime = 1f / 30f;
        /// <summary>Set by Application.Quit; Run stops after that frame.</summary>
        public static bool QuitRequested { get; internal set; }

        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<Invocation> s_invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<Tuple<Type, string, bool>, MethodInfo> s_methods = new Dictionary<Tuple<Type, string, bool>, MethodInfo>();
        static string s_pendingLevel;
        static readonly List<AsyncOperation> s_pendingLevelOps = new List<AsyncOperation>();
        static bool s_inEndOfFrame;
        /// <summary>True once a level is loaded: its content is not stood in, so its objects are blank placeholders (GameObject.Find).</summary>
        internal static bool s_blankLevel;

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float repeat;
        }

        /// <summary>Sets the data folders under rootFolder and loads the PlayerPrefs kept there.</summary>
        public static void Init(string rootFolder)
        {
            Application.SetRoot(rootFolder);
            PlayerPrefs.Load();
        }

        /// <summary>An object of the scene whose art is missing: a blank placeholder root object.</summary>
        public static GameObject SceneObject(string name)
        {
            GameObject go = new GameObject(name);
            go.m_placeholder = true;
            return go;
        }

        /// <summary>A blank placeholder asset (a prefab outside the scene), for a stand-in of missing art to fill.</summary>
        public static GameObject PrefabObject(string name)
        {
            return GameObject.CreatePlaceholder(name);
        }

        /// <summary>
        /// The player's stand-in for a missing prefab the game cannot do without blank, by asset name; null (or no
        /// stand-in) keeps the blank placeholder.
        /// </summary>
        public static Func<string, GameObject> StandInArt;

        /// <summary>Called with the level's name after a level load, before OnLevelWasLoaded: the player stands in the level's content.</summary>
        public static Action<string> LevelLoaded;

        /// <summary>The scene's root objects, in creation order (what the player's screen command walks).</summary>
        public static GameObject[] SceneRoots()
        {
            List<GameObject> roots = GameObject.s_scene.FindAll(go => !go.m_destroyed && go.transform.m_parent == null);
            return roots.ToArray();
        }

        /// <summary>Runs frames until Application.Quit or maxFrames; returns the number of frames run.</summary>
        public static int Run(int maxFrames)
        {
            int n = 0;
            while (!QuitRequested && n < maxFrames) { RunFrame(); n++; }
            return n;
        }

        public static void RunFrame()
        {
            Time.Step(FrameTime);
            foreach (MonoBehaviour mb in Live())
            {
                if (!mb.m_started && mb.m_enabled && mb.m_awoken && mb.gameObject.activeInHierarchy && !mb.m_destroyed)
                {
                    mb.m_started = true;
                    Send(mb, "Start", null);
                }
            }
            Pass("FixedUpdate");
            Pass("Update");
            RunCoroutines(false);
            RunInvokes();
            Pass("LateUpdate");
            if (s_pendingLevel != null) { LoadPendingLevel(); }
            RunCoroutines(true);
            RunDestroys();
            Input.ReleaseKeys();
        }

        /// <summary>Empties the scene and every queue, and sets Time back to zero (for tests).</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.s_scene.ToArray())
            {
                if (!go.m_destroyed && go.transform.m_parent == null) { go.DestroyNow(); }
            }
            GameObject.s_scene.Clear();
            s_behaviours.Clear(); s_coroutines.Clear(); s_invokes.Clear(); s_destroys.Clear();
            s_pendingLevel = null; s_pendingLevelOps.Clear(); s_inEndOfFrame = false;
            s_blankLevel = false;
            QuitRequested = false;
            Time.ResetAll();
            Application.ResetState();
            Screen.ResetSize();
            Input.ReleaseKeys();
            PlayerPrefs.Load();
        }

        static List<MonoBehaviour> Live()
        {
            s_behaviours.RemoveAll(b => b.m_destroyed);
            return new List<MonoBehaviour>(s_behaviours);
        }

        static void Pass(string message)
        {
            foreach (MonoBehaviour mb in Live())
            {
                if (mb.m_started && mb.m_enabled && !mb.m_destroyed && mb.gameObject.activeInHierarchy) { Send(mb, message, null); }
            }
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb && !s_behaviours.Contains(mb)) { s_behaviours.Add(mb); }
        }

        /// <summary>Awake once, then OnEnable if enabled.</summary>
        internal static void Activate(Behaviour b)
        {
            if (!b.m_awoken) { b.m_awoken = true; Send(b, "Awake", null); }
            if (b.m_enabled && !b.m_onEnabled && !b.m_destroyed) { b.m_onEnabled = true; Send(b, "OnEnable", null); }
        }

        internal static void Deactivate(Behaviour b)
        {
            if (b.m_onEnabled) { b.m_onEnabled = false; Send(b, "OnDisable", null); }
        }

        /// <summary>The instance method of that name (any access, base classes too); with withArg a one-argument form is preferred.</summary>
        static MethodInfo FindMethod(Type t, string name, bool withArg)
        {
            Tuple<Type, string, bool> key = Tuple.Create(t, name, withArg);
            MethodInfo m;
            if (s_methods.TryGetValue(key, out m)) { return m; }
            for (Type cur = t; m == null && cur != null && cur != typeof(MonoBehaviour) && cur != typeof(Behaviour); cur = cur.BaseType)
            {
                foreach (MethodInfo mi in cur.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition) { continue; }
                    int n = mi.GetParameters().Length;
                    if (n == (withArg ? 1 : 0)) { m = mi; break; }
                    if (withArg && n == 0 && m == null) { m = mi; }
                }
            }
            s_methods[key] = m;
            return m;
        }

        static object Call(Component target, string name, object value, bool withArg, out bool found)
        {
            MethodInfo m = FindMethod(target.GetType(), name, withArg);
            found = m != null;
            if (m == null) { return null; }
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new object[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        /// <summary>Calls a message method if the component has one (a returned IEnumerator runs as a coroutine); an exception is logged.</summary>
        internal static bool Send(Component target, string name, object value, bool withArg = false)
        {
            bool found;
            object ret = Call(target, name, value, withArg, out found);
            if (ret is IEnumerator routine && target is MonoBehaviour mb) { StartCoroutine(mb, routine, name); }
            return found;
        }

        internal static IEnumerator CallForRoutine(MonoBehaviour target, string name, object value)
        {
            bool found;
            object ret = Call(target, name, value, value != null, out found);
            if (!found) { Debug.LogError("Coroutine '" + name + "' couldn't be started!"); }
            return ret as IEnumerator;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) { return null; }
            if (owner.gameObject.m_inScene && !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName };
            s_coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (co.m_owner == (object)owner && match(co)) { co.m_done = true; }
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }

        /// <summary>Runs the routine to its next yield and notes what it waits for.</summary>
        static void Advance(Coroutine co)
        {
            try
            {
                if (!co.m_routine.MoveNext()) { Finish(co); return; }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                Finish(co);
                return;
            }
            object wait = co.m_routine.Current;
            if (wait is IEnumerator nested) { wait = StartCoroutine(co.m_owner, nested, null) ?? (object)new Coroutine { m_done = true }; }
            co.m_wait = wait;
            co.m_waitFrame = Time.frameCount;
            co.m_waitInEndOfFrame = s_inEndOfFrame;
            if (wait is WaitForSeconds ws) { co.m_waitUntil = Time.time + ws.m_seconds; }
        }

        /// <summary>An ended coroutine resumes the ones that wait for it at once.</summary>
        static void Finish(Coroutine co)
        {
            co.m_done = true;
            foreach (Coroutine waiter in s_coroutines.ToArray())
            {
                if (waiter.m_wait == (object)co && !waiter.m_done && !waiter.m_owner.m_destroyed) { Advance(waiter); }
            }
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object w = co.m_wait;
            if (w is WaitForEndOfFrame) { return endOfFrame && (co.m_waitFrame < Time.frameCount || !co.m_waitInEndOfFrame); }
            if (endOfFrame) { return false; }
            if (w is Coroutine child) { return child.m_done; }
            if (co.m_waitFrame >= Time.frameCount) { return false; }
            if (w is WaitForSeconds) { return Time.time >= co.m_waitUntil; }
            if (w is WWW www) { return www.isDone; }
            if (w is AsyncOperation op) { return op.isDone; }
            return true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            s_inEndOfFrame = endOfFrame;
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (co.m_done) { continue; }
                if (co.m_owner.m_destroyed) { co.m_done = true; continue; }
                if (Ready(co, endOfFrame)) { Advance(co); }
            }
            s_coroutines.RemoveAll(c => c.m_done);
            s_inEndOfFrame = false;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (Invocation inv in s_invokes.ToArray())
            {
                if (!s_invokes.Contains(inv)) { continue; }
                if (inv.owner.m_destroyed) { s_invokes.Remove(inv); continue; }
                if (Time.time < inv.due) { continue; }
                if (inv.repeat > 0f) { inv.due += inv.repeat; } else { s_invokes.Remove(inv); }
                bool found;
                Call(inv.owner, inv.method, null, false, out found);
                if (!found) { Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called."); }
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            List<KeyValuePair<Object, float>> due = s_destroys.FindAll(d => d.Value <= Time.time);
            s_destroys.RemoveAll(d => d.Value <= Time.time);
            foreach (KeyValuePair<Object, float> d in due) { d.Key.DestroyNow(); }
        }

        internal static AsyncOperation RequestLevel(string name)
        {
            // A second request in the same frame wins; both operations end with that load.
            s_pendingLevel = name;
            AsyncOperation op = new AsyncOperation();
            s_pendingLevelOps.Add(op);
            return op;
        }

        /// <summary>Destroys every root object not kept by DontDestroyOnLoad (the level's own content is not stood in), then OnLevelWasLoaded.</summary>
        static void LoadPendingLevel()
        {
            string name = s_pendingLevel;
            List<AsyncOperation> ops = new List<AsyncOperation>(s_pendingLevelOps);
            s_pendingLevel = null; s_pendingLevelOps.Clear();
            foreach (GameObject go in GameObject.s_scene.ToArray())
            {
                if (!go.m_destroyed && go.transform.m_parent == null && !go.m_dontDestroyOnLoad) { go.DestroyNow(); }
            }
            Application.loadedLevelName = name;
            s_blankLevel = true;
            if (LevelLoaded != null) { LevelLoaded(name); }
            foreach (AsyncOperation op in ops) { op.Finish(); }
            foreach (MonoBehaviour mb in Live())
            {
                if (mb.m_enabled && mb.gameObject.activeInHierarchy) { Send(mb, "OnLevelWasLoaded", null); }
            }
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>Unscaled seconds stepped by the loop (not the wall clock), so runs repeat exactly.</summary>
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Step(float frame)
        {
            frameCount++;
            deltaTime = frame * timeScale;
            unscaledDeltaTime = frame;
            time += deltaTime;
            realtimeSinceStartup += frame;
        }

        internal static void ResetAll()
        {
            time = 0f; deltaTime = 0f; unscaledDeltaTime = 0f; timeScale = 1f; fixedDeltaTime = 0.02f; realtimeSinceStartup = 0f; frameCount = 0;
        }
    }
}
