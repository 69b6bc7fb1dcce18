// Stand-in for the Unity engine: the frame loop, coroutines, destruction and scene loading, driven by a host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's handle on the engine stand-in. Each Frame runs, in this order: Start of behaviours not
    /// yet started (in the order they were made), Update of active ones, coroutines, end-of-frame
    /// coroutines, pending Destroy calls, then a step of any scene being loaded.
    /// </summary>
    public static class Engine
    {
        /// <summary>The fixed frame time, Time.deltaTime.</summary>
        public static float FrameTime = 0.05f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<GameObject> pendingDestroy = new List<GameObject>();
        internal static int frameCount;

        /// <summary>Empties the scene and the clock, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
                DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            frameCount = 0;
            Input.touches = new Touch[0];
            SceneManagement.SceneManager.Reset();
        }

        public static void Frame()
        {
            frameCount++;
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (b.started && b.isActiveAndEnabled)
                    Call(b, "Update");
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!(c.waiting is WaitForEndOfFrame) && c.frame < frameCount && (!(c.waiting is WaitForSeconds) || Time.time >= c.resumeAt - 1e-6))
                    Step(c);
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.waiting is WaitForEndOfFrame)
                    Step(c);
            }
            foreach (GameObject o in pendingDestroy.ToList())
                DestroyNow(o);
            pendingDestroy.Clear();
            SceneManagement.SceneManager.Advance();
        }

        /// <summary>Takes the object out of the scene: it is not updated or shown, and Instantiate copies it into the scene.</summary>
        public static GameObject MakeAsset(GameObject go)
        {
            objects.Remove(go);
            return go;
        }

        internal static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null)
                return;
            try
            {
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner) => coroutines.RemoveAll(c => c.owner == owner);

        static void Step(Coroutine c)
        {
            if (!coroutines.Contains(c))
                return;
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
            {
                coroutines.Remove(c);
                return;
            }
            try
            {
                if (!c.routine.MoveNext())
                {
                    coroutines.Remove(c);
                    return;
                }
            }
            catch (Exception e)
            {
                coroutines.Remove(c);
                Debug.LogException(e);
                return;
            }
            c.waiting = c.routine.Current;
            c.frame = frameCount;
            if (c.waiting is WaitForSeconds w)
                c.resumeAt = Time.time + w.seconds;
        }

        internal static void DestroyLater(GameObject obj)
        {
            if (obj != null && !pendingDestroy.Contains(obj))
                pendingDestroy.Add(obj);
        }

        internal static void DestroyNow(GameObject go)
        {
            if (go == null || go.destroyed)
                return;
            go.destroyed = true;
            foreach (Transform child in go.transform.children.ToList())
                DestroyNow(child.gameObject);
            go.transform.SetParent(null);
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour b)
                {
                    behaviours.Remove(b);
                    StopCoroutines(b);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }

        public GameObject[] GetRootGameObjects() => Engine.objects.Where(o => o.transform.parent == null).ToArray();
    }

    /// <summary>Scenes are registered by build index by the host, each as the code that builds its objects.</summary>
    public static class SceneManager
    {
        /// <summary>Seconds of game time a LoadSceneAsync takes.</summary>
        public static float LoadTime = 1f;
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Queue<AsyncOperation> loads = new Queue<AsyncOperation>();
        static Scene active;

        public static void AddScene(int buildIndex, Action build) => builders[buildIndex] = build;

        public static Scene GetActiveScene() => active;

        /// <summary>Replaces the scene's objects with the built scene at once.</summary>
        public static void LoadScene(int buildIndex)
        {
            foreach (GameObject go in Engine.objects.ToList())
                Engine.DestroyNow(go);
            active = new Scene { buildIndex = buildIndex };
            builders[buildIndex]();
        }

        /// <summary>Loads over LoadTime seconds: progress rises to 0.9, then the scene is replaced and isDone is set.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            if (!builders.ContainsKey(sceneBuildIndex))
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it is not in the build");
                return null;
            }
            AsyncOperation op = new AsyncOperation { buildIndex = sceneBuildIndex };
            loads.Enqueue(op);
            return op;
        }

        internal static void Advance()
        {
            if (loads.Count == 0)
                return;
            AsyncOperation op = loads.Peek();
            op.elapsed += Time.deltaTime;
            op.progress = Math.Min(0.9f, 0.9f * op.elapsed / LoadTime);
            if (op.elapsed >= LoadTime - 1e-4f)
            {
                loads.Dequeue();
                LoadScene(op.buildIndex);
                op.progress = 1f;
                op.isDone = true;
            }
        }

        internal static void Reset()
        {
            loads.Clear();
            active = new Scene { buildIndex = -1 };
        }
    }
}
