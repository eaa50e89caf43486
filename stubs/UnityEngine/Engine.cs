// Stand-in for the Unity engine's player loop (the engine is not rebuilt): scene loading through
// builders that a host registers, Awake/Start/Update, coroutines, and trigger contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// One frame is 1/30 s of real time; the game sees it times Time.timeScale.
        /// </summary>
        public const float FrameSeconds = 1f / 30f;

        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string LoadedLevelName { get; private set; }
        public static bool Quitting { get; internal set; }

        internal static bool loading;
        internal static object pendingLevel;

        static readonly List<string> sceneNames = new List<string>();
        static readonly List<Action> builders = new List<Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
        }

        /// <summary>
        /// Scenes take build indexes in the order they are registered.
        /// </summary>
        public static void Register(string name, Action build)
        {
            sceneNames.Add(name);
            builders.Add(build);
        }

        /// <summary>
        /// level is a build index or a scene name. Every object of the old scene goes; the new
        /// scene's active objects wake once all of them are placed.
        /// </summary>
        public static void Load(object level)
        {
            int index = level is string name ? sceneNames.IndexOf(name) : (int)level;
            Objects.Clear();
            routines.Clear();
            contacts.Clear();
            pendingLevel = null;
            LoadedLevelName = sceneNames[index];
            loading = true;
            builders[index]();
            loading = false;
            foreach (GameObject o in Objects.ToArray())
            {
                if (o.activeSelf)
                {
                    o.Wake();
                }
            }
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameSeconds * Time.timeScale;
            Time.now += Time.deltaTime;
            Input.NextFrame();

            MonoBehaviour[] scripts = Objects.Where(o => o.activeSelf)
                .SelectMany(o => o.Components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour b in scripts)
            {
                if (!b.started && b.enabled && b.gameObject.activeSelf)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in scripts)
            {
                if (b.started && b.enabled && b.gameObject.activeSelf)
                {
                    Send(b, "Update");
                }
            }

            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner.gameObject.activeSelf)
                {
                    // Unity stops the coroutines of an object that is hidden.
                    routines.Remove(r);
                }
                else if (r.frame < frame && Time.now + 1e-6 >= r.resumeAt && routines.Contains(r))
                {
                    Step(r);
                }
            }

            Touch();

            if (pendingLevel != null)
            {
                Load(pendingLevel);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
            return new Coroutine();
        }

        /// <summary>
        /// Runs the coroutine to its next yield: null waits a frame, WaitForSeconds waits scaled
        /// time. A coroutine that throws ends there.
        /// </summary>
        static void Step(Routine r)
        {
            routines.Remove(r);
            bool more = false;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            if (more)
            {
                r.frame = frame;
                r.resumeAt = Time.now + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
                routines.Add(r);
            }
        }

        /// <summary>
        /// Two active objects with a Collider that come within 1 unit send OnTriggerEnter to each
        /// other once, until they part again.
        /// </summary>
        static void Touch()
        {
            GameObject[] bodies = Objects.Where(o => o.activeSelf && o.GetComponent<Collider>() != null).ToArray();
            HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < bodies.Length; i++)
            {
                for (int j = i + 1; j < bodies.Length; j++)
                {
                    GameObject a = bodies[i], b = bodies[j];
                    if (Vector3.Distance(a.transform.position, b.transform.position) <= 1f)
                    {
                        now.Add((a, b));
                        if (!contacts.Contains((a, b)))
                        {
                            a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
                            b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>());
                        }
                    }
                }
            }
            contacts = now;
        }

        /// <summary>
        /// Calls the named method, public or private, as Unity does; a script without it is passed
        /// over.
        /// </summary>
        internal static void Send(Component target, string method, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo m))
            {
                m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, method)] = m;
            }
            try
            {
                m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null,
                    m.GetParameters().Length == 0 ? null : args, null);
            }
            catch (Exception e)
            {
                // As in Unity, a script's exception goes to the console and the frame goes on.
                Console.Error.WriteLine(e);
            }
        }
    }
}
