/*
 * Plain stand-in for the Unity engine: the scene loop a host drives, with game objects,
 * behaviours, coroutines, scene loading, a fixed time step and mouse input fed by the host.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();
        public static string Scene;
        public static float Now;
        internal static readonly List<GameObject> Objects = new List<GameObject> ();
        internal static readonly List<AsyncOperation> Loads = new List<AsyncOperation> ();
        internal static string pending;
        static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>> ();
        static readonly List<KeyValuePair<float, Action>> deferred = new List<KeyValuePair<float, Action>> ();

        public static void Load (string name)
        {
            Objects.Clear ();
            Loads.Clear ();
            coroutines.Clear ();
            pending = null;
            Scene = name;
            Scenes [name] ();
            // Only behaviours present when the builder returns get Awake and Start; Unity also
            // runs them for objects created later in the scene.
            var behaviours = Active ();
            foreach (var b in behaviours)
                Call (b, "Awake");
            foreach (var b in behaviours)
                Call (b, "Start");
        }

        public static void After (float seconds, Action action)
        {
            deferred.Add (new KeyValuePair<float, Action> (Now + seconds, action));
        }

        public static void Frame ()
        {
            Input.Step ();
            foreach (var d in deferred.ToArray ())
                if (d.Key <= Now) {
                    deferred.Remove (d);
                    d.Value ();
                }
            foreach (var b in Active ())
                Call (b, "Update");
            foreach (var c in coroutines.ToArray ())
                if (Ready (c.Value.Current) && !c.Value.MoveNext ())
                    coroutines.Remove (c);
            foreach (var op in Loads)
                if (op.allowSceneActivation && pending == null)
                    pending = op.scene;
            Now += Time.deltaTime;
            if (pending != null)
                Load (pending);
        }

        public static void Run (float seconds)
        {
            for (int i = 0; i < Mathf.Round (seconds / Time.deltaTime); i++)
                Frame ();
        }

        public static void Collide (GameObject target, Collision collision)
        {
            foreach (var b in target.GetComponents<MonoBehaviour> ())
                Call (b, "OnCollisionEnter", collision);
        }

        internal static void StartCoroutine (MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext ())
                coroutines.Add (new KeyValuePair<MonoBehaviour, IEnumerator> (owner, routine));
        }

        static bool Ready (object current)
        {
            if (current is WaitForSeconds w)
                return Now >= w.until;
            if (current is AsyncOperation op)
                return op.isDone;
            return true;
        }

        static List<MonoBehaviour> Active ()
        {
            var list = new List<MonoBehaviour> ();
            foreach (var o in Objects.ToArray ())
                if (o.activeSelf)
                    list.AddRange (o.GetComponents<MonoBehaviour> ());
            return list;
        }

        static void Call (MonoBehaviour b, string name, params object[] args)
        {
            var m = b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && m.GetParameters ().Length == args.Length)
                m.Invoke (b, args);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s per frame, where Unity measures each frame's real duration.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class Input
    {
        public static bool held;
        static bool last, down, up;

        internal static void Step ()
        {
            down = held && !last;
            up = !held && last;
            last = held;
        }

        /// <summary>
        /// The button number is ignored: every button reads the one held flag, where Unity tells
        /// buttons apart.
        /// </summary>
        public static bool GetMouseButton (int button) { return held; }
        public static bool GetMouseButtonDown (int button) { return down; }
        public static bool GetMouseButtonUp (int button) { return up; }
    }

    public class WaitForSeconds
    {
        internal float until;
        public WaitForSeconds (float seconds) { until = Engine.Now + seconds; }
    }

    public class AsyncOperation
    {
        internal string scene;
        public bool allowSceneActivation = true;
        /// <summary>
        /// Always false, unlike Unity, where it turns true when loading ends; a coroutine that
        /// yields the operation never resumes, and the scene switches in Engine.Frame instead.
        /// </summary>
        public bool isDone { get { return false; } }
    }

    public static class Application
    {
        public static void LoadLevel (string name) { Engine.pending = name; }

        public static AsyncOperation LoadLevelAsync (string name)
        {
            var op = new AsyncOperation { scene = name };
            Engine.Loads.Add (op);
            return op;
        }

        public static float GetStreamProgressForLevel (string name)
        {
            return Engine.Scenes.ContainsKey (name) ? 1f : 0f;
        }
    }

    public static class Debug
    {
        public static void Log (object message) { Console.WriteLine (message); }
    }
}
