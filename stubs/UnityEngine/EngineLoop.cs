// Host side of the engine stand-in (the Unity engine does not run here): it keeps the scene's
// objects and runs Unity's frame loop over them, so the start and the tests can drive the game.
// Order in a frame, as Unity runs it: Start of new scripts, FixedUpdate steps, Update, Invoke,
// coroutines, LateUpdate, pending destroys, then a requested scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private sealed class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public readonly Coroutine handle = new Coroutine();
            public float resumeAt;
            public Coroutine waitFor;
            public int steppedFrame;
        }

        private sealed class Pending
        {
            public Object target;
            public MonoBehaviour owner;
            public string method;
            public float at;
        }

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Pending> invokes = new List<Pending>();
        private static readonly List<Pending> destroys = new List<Pending>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static float fixedAccumulator;
        internal static int? sceneToLoad;

        /// <summary>Every message that the game logged, in order.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>Exceptions thrown by the game's scripts; as in Unity they are logged and the loop goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Raised after a scene load, so that the host can create that scene's objects.</summary>
        public static event Action<Scene> SceneLoaded;

        /// <summary>Empties the world: objects, time, PlayerPrefs, input, the active scene.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            Log.Clear();
            Errors.Clear();
            SceneLoaded = null;
            sceneToLoad = null;
            fixedAccumulator = 0f;
            Time.Reset();
            PlayerPrefs.DeleteAll();
            Random.Reset();
            Input.Reset();
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.Reset();
            QualitySettings.Reset();
            SceneManager.Reset();
            GoogleMobileAds.Api.InterstitialAd.Reset();
            UnityEngine.Purchasing.UnityPurchasing.Reset();
        }

        /// <summary>Makes a prefab: an object that is not in the scene, gets no messages and is copied by Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            go.isAsset = true;
            return go;
        }

        /// <summary>Advances the world by the given number of frames, each of the given length in seconds.</summary>
        public static void Run(int frames, float step = 0.02f)
        {
            for (int i = 0; i < frames; i++) Frame(step);
        }

        private static void Frame(float step)
        {
            Time.frameCount++;
            float dt = step * Time.timeScale;
            Time.time += dt;
            Time.deltaTime = dt;
            RunStarts();
            fixedAccumulator += dt;
            // Unity caps a frame's fixed steps through Time.maximumDeltaTime. This loop has no
            // cap: it runs as many FixedUpdate steps as the accumulated time holds.
            while (Time.timeScale > 0f && fixedAccumulator >= Time.fixedDeltaTime - 1e-5f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                RunStarts();
            }
            Time.deltaTime = dt;
            Broadcast("Update");
            RunInvokes();
            RunRoutines();
            Broadcast("LateUpdate");
            RunDestroys();
            RunSceneLoad();
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static IEnumerable<GameObject> Live()
        {
            return objects.Where(g => !g.destroyed && !InAsset(g)).ToList();
        }

        private static bool InAsset(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
                if (t.gameObject.isAsset) return true;
            return false;
        }

        private static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
        {
            return go.components.OfType<MonoBehaviour>().ToList();
        }

        private static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject g in Tree(child.gameObject)) yield return g;
        }

        // ---- lifecycle ----

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy) Wake(mb);
        }

        private static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Message(mb, "Awake", null);
            }
            if (mb.enabled && !mb.destroyed) Message(mb, "OnEnable", null);
        }

        internal static void Activated(GameObject root)
        {
            foreach (GameObject go in Tree(root))
                if (go.activeInHierarchy)
                    foreach (MonoBehaviour mb in Behaviours(go)) Wake(mb);
        }

        internal static void ActiveChanged(GameObject root, bool wasActive)
        {
            bool nowActive = root.activeInHierarchy;
            if (nowActive == wasActive) return;
            if (nowActive)
            {
                Activated(root);
                return;
            }
            // Deactivating disables the hierarchy's scripts and stops their coroutines, as in Unity.
            foreach (GameObject go in Tree(root))
                foreach (MonoBehaviour mb in Behaviours(go))
                {
                    if (mb.enabled && mb.awoken) Message(mb, "OnDisable", null);
                    StopRoutines(mb);
                }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) Wake(mb);
            else Message(mb, "OnDisable", null);
        }

        private static void RunStarts()
        {
            foreach (GameObject go in Live())
                foreach (MonoBehaviour mb in Behaviours(go))
                    if (!mb.started && mb.enabled && !mb.destroyed && go.activeInHierarchy)
                    {
                        mb.started = true;
                        Message(mb, "Start", null);
                    }
        }

        private static void Broadcast(string message)
        {
            foreach (GameObject go in Live())
                foreach (MonoBehaviour mb in Behaviours(go))
                    if (mb.started && mb.enabled && !mb.destroyed && go.activeInHierarchy && Find(mb.GetType(), message) != null)
                        Message(mb, message, null);
        }

        // ---- messages ----

        private static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            methods[(type, name)] = found;
            return found;
        }

        internal static object Call(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Fail(e.InnerException);
                return null;
            }
        }

        /// <summary>Calls a message by name whatever its access; one that returns IEnumerator runs as a coroutine.</summary>
        internal static void Message(MonoBehaviour mb, string name, object arg)
        {
            if (Call(mb, name, arg) is IEnumerator routine) StartRoutine(mb, routine);
        }

        private static void Fail(Exception e)
        {
            Errors.Add(e);
            Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        // ---- coroutines, Invoke, Destroy ----

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
        {
            Routine r = new Routine { owner = owner };
            if (e == null) { r.handle.done = true; return r.handle; }
            r.stack.Push(e);
            routines.Add(r);
            Step(r);
            return r.handle;
        }

        private static void Step(Routine r)
        {
            r.steppedFrame = Time.frameCount;
            r.waitFor = null;
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Fail(e);
                    break;
                }
                if (!moved)
                {
                    r.stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    r.stack.Push(nested);
                    continue;
                }
                if (y is Coroutine c)
                {
                    if (c.done) continue;
                    r.waitFor = c;
                    return;
                }
                // Anything else yielded, null included, resumes in the next frame's coroutine pass
                // after Update. Unity instead resumes WaitForFixedUpdate after the physics step
                // and WaitForEndOfFrame after rendering.
                r.resumeAt = y is WaitForSeconds w ? Time.time + w.seconds : 0f;
                return;
            }
            r.handle.done = true;
            routines.Remove(r);
        }

        private static void StopRoutines(MonoBehaviour mb)
        {
            foreach (Routine r in routines.Where(r => r.owner == (object)mb).ToList())
            {
                r.handle.done = true;
                routines.Remove(r);
            }
        }

        private static void RunRoutines()
        {
            foreach (Routine r in routines.ToList())
            {
                if (r.handle.done || r.steppedFrame == Time.frameCount) continue;
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                {
                    r.handle.done = true;
                    routines.Remove(r);
                    continue;
                }
                if (r.waitFor != null && !r.waitFor.done) continue;
                if (Time.time + 1e-4f < r.resumeAt) continue;
                Step(r);
            }
        }

        internal static void ScheduleInvoke(MonoBehaviour mb, string method, float delay)
        {
            invokes.Add(new Pending { owner = mb, method = method, at = Time.time + delay });
        }

        private static void RunInvokes()
        {
            foreach (Pending p in invokes.Where(p => p.at <= Time.time + 1e-4f).ToList())
            {
                invokes.Remove(p);
                if (!p.owner.destroyed) Message(p.owner, p.method, null);
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys.Add(new Pending { target = obj, at = Time.time + delay });
        }

        private static void RunDestroys()
        {
            foreach (Pending p in destroys.Where(p => p.at <= Time.time + 1e-4f).ToList())
            {
                destroys.Remove(p);
                DestroyNow(p.target);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                bool wasActive = go.activeInHierarchy;
                foreach (GameObject g in Tree(go).Reverse().ToList())
                {
                    foreach (Component c in g.components.ToList()) DestroyComponent(c, wasActive);
                    g.destroyed = true;
                    objects.Remove(g);
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (obj is Component comp)
            {
                DestroyComponent(comp, comp.gameObject.activeInHierarchy);
                comp.gameObject.components.Remove(comp);
            }
            else obj.destroyed = true;
        }

        private static void DestroyComponent(Component c, bool wasActive)
        {
            if (c is MonoBehaviour mb)
            {
                if (wasActive && mb.enabled && mb.awoken) Message(mb, "OnDisable", null);
                if (mb.awoken) Message(mb, "OnDestroy", null);
                StopRoutines(mb);
            }
            c.destroyed = true;
        }

        // ---- scenes ----

        private static void RunSceneLoad()
        {
            if (sceneToLoad == null) return;
            int index = sceneToLoad.Value;
            sceneToLoad = null;
            foreach (GameObject go in Live().Where(g => g.transform.parent == null && !g.keptOnLoad).ToList())
                DestroyNow(go);
            SceneManager.Activate(index);
            Debug.Log("Loaded scene " + index + " \"" + SceneManager.GetActiveScene().name + "\"");
            SceneLoaded?.Invoke(SceneManager.GetActiveScene());
        }
    }
}
