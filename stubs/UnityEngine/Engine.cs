// Stand-in for the Unity engine's player loop: the host's side of the stand-in. It holds the
// objects, runs Awake, Start, Update, coroutines and Invoke frame by frame, destroys objects and
// loads scenes from builders that the host registers. Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Pending
        {
            internal readonly Object target;
            internal readonly string methodName;
            internal readonly double at;

            internal Pending(Object target, string methodName, double at)
            {
                this.target = target;
                this.methodName = methodName;
                this.at = at;
            }
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        private static readonly List<Pending> destroys = new List<Pending>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static bool building;
        private static string sceneToLoad;
        internal static double now;
        internal static int frame;
        internal static string activeScene = "";

        /// <summary>
        /// What the game logs: Debug.Log lines, and every exception that a script throws.
        /// </summary>
        public static event Action<string> Logged;
        public static event Action<string> Failed;

        public static bool QuitRequested { get; internal set; }

        public static IEnumerable<GameObject> Roots
        {
            get { return roots.ToList(); }
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// Destroys every object and forgets time, coroutines, scene handlers, log listeners and
        /// unsaved preferences: a fresh start.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToList())
            {
                DestroyNow(go);
            }
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            sceneToLoad = null;
            activeScene = "";
            now = 0;
            frame = 0;
            Time.deltaTime = 0;
            QuitRequested = false;
            Logged = null;
            Failed = null;
            SceneManager.ClearHandlers();
            PlayerPrefs.Forget();
            Input.Clear();
        }

        internal static void Log(string message)
        {
            Logged?.Invoke(message);
        }

        internal static void Fail(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            string where = e.TargetSite != null ? " (at " + e.TargetSite.DeclaringType?.Name + "." + e.TargetSite.Name + ")" : "";
            Failed?.Invoke(e.GetType().Name + ": " + e.Message + where);
        }

        /// <summary>
        /// Runs a piece of game code as the engine does: an exception is logged and play goes on.
        /// </summary>
        public static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Fail(e);
            }
        }

        /// <summary>
        /// Looked up once a type and name, since Start and Update are called by name every frame.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == 0);
            }
            return methods[(type, name)] = found;
        }

        /// <summary>
        /// Calls a method by name, whatever its visibility, on every script of the object that has
        /// one, as SendMessage and animation events do.
        /// </summary>
        public static void SendMessage(GameObject go, string methodName)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                Call(mb, methodName);
            }
        }

        /// <summary>
        /// Calls a method by name, whatever its visibility, on one script, as Unity's messages do.
        /// </summary>
        public static void Call(MonoBehaviour mb, string methodName)
        {
            MethodInfo m = FindMethod(mb.GetType(), methodName);
            if (m != null && !mb.destroyed)
            {
                Run(() => m.Invoke(mb, null));
            }
        }

        internal static IEnumerable<GameObject> AllObjects()
        {
            return roots.ToList().SelectMany(Subtree);
        }

        private static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
            {
                foreach (GameObject g in Subtree(child.gameObject))
                {
                    yield return g;
                }
            }
        }

        internal static void Awake(MonoBehaviour mb)
        {
            if (building || mb.awoken)
            {
                return;
            }
            mb.awoken = true;
            Call(mb, "Awake");
        }

        /// <summary>
        /// Awakes the scripts below an object that has become active in the hierarchy.
        /// </summary>
        internal static void AwakePending(GameObject go)
        {
            foreach (GameObject g in Subtree(go).Where(g => g.activeInHierarchy).ToList())
            {
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (g.activeInHierarchy)
                    {
                        Awake(mb);
                    }
                }
            }
        }

        internal static void StopInactiveCoroutines()
        {
            coroutines.RemoveAll(c => c.owner.destroyed || !c.owner.gameObject.activeInHierarchy);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        /// <summary>
        /// Runs the coroutine to its next yield and notes what it waits for.
        /// </summary>
        private static void Advance(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Fail(e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(c);
                return;
            }
            object current = c.routine.Current;
            c.readyFrame = frame + 1;
            c.endOfFrame = current is WaitForEndOfFrame;
            c.resumeAt = current is WaitForSeconds w ? now + w.seconds : 0;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys.Add(new Pending(obj, null, now + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
                if (go.transform.parent != null)
                {
                    go.transform.parent.children.Remove(go.transform);
                }
                roots.Remove(go);
                go.destroyed = true;
                StopInactiveCoroutines();
            }
            else if (obj is Component comp)
            {
                comp.gameObject.components.Remove(comp);
                comp.destroyed = true;
                StopInactiveCoroutines();
            }
            else
            {
                obj.destroyed = true;
            }
        }

        internal static void RequestScene(string name)
        {
            sceneToLoad = name;
        }

        private static List<MonoBehaviour> Live()
        {
            return AllObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(mb => mb.awoken && mb.enabled).ToList();
        }

        /// <summary>
        /// Runs one frame: Start, the frame's input (as the event system's turn), Update, Invoke,
        /// coroutines, the end of the frame, destruction and the scene load asked for during it.
        /// </summary>
        public static void Step(float deltaTime, Action input = null)
        {
            frame++;
            now += deltaTime;
            Time.deltaTime = deltaTime;

            foreach (MonoBehaviour mb in Live().Where(mb => !mb.started))
            {
                mb.started = true;
                Call(mb, "Start");
            }
            input?.Invoke();
            foreach (MonoBehaviour mb in Live().Where(mb => mb.started))
            {
                if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy)
                {
                    Call(mb, "Update");
                }
            }
            foreach (Pending p in invokes.Where(p => p.at <= now + 1e-6).ToList())
            {
                invokes.Remove(p);
                Call((MonoBehaviour)p.target, p.methodName);
            }
            foreach (Coroutine c in coroutines.Where(c => !c.endOfFrame && c.readyFrame <= frame && c.resumeAt <= now + 1e-6).ToList())
            {
                if (coroutines.Contains(c))
                {
                    Advance(c);
                }
            }
            foreach (Coroutine c in coroutines.Where(c => c.endOfFrame && c.readyFrame <= frame + 1).ToList())
            {
                if (coroutines.Contains(c))
                {
                    Advance(c);
                }
            }
            Input.EndFrame();
            foreach (Pending p in destroys.Where(p => p.at <= now + 1e-6).ToList())
            {
                destroys.Remove(p);
                DestroyNow(p.target);
            }
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                LoadNow(name);
            }
        }

        /// <summary>
        /// Destroys every object not kept by DontDestroyOnLoad, builds the scene (Awake waits
        /// until it all stands), then fires sceneLoaded. Start follows on the next frame.
        /// </summary>
        private static void LoadNow(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Fail(new ArgumentException("Scene '" + name + "' has no builder"));
                return;
            }
            foreach (GameObject go in roots.ToList().Where(g => !g.persistent))
            {
                DestroyNow(go);
            }
            activeScene = name;
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in roots.ToList())
            {
                AwakePending(go);
            }
            SceneManager.RaiseSceneLoaded(new Scene(name));
        }
    }
}
