// A plain stand-in for the Unity engine, not the engine: the host's part. The program that plays
// the game builds each scene with new GameObject(name) and AddComponent, holds keys with SetKey and
// runs frames with RunFrame; the engine tells it which scene to build through BuildScene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        // Builds the scene of that name, or of that build index ("0").
        public static Action<string> BuildScene;
        // Set by Application.Quit: the host stops.
        public static bool Quit;

        internal static string pending;
        internal static float clock;
        internal static readonly List<(GameObject target, float due)> timed = new List<(GameObject, float)>();
        static readonly HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // A key pressed or released since the last frame is what GetKeyDown / GetKeyUp report in the next.
        public static void SetKey(KeyCode key, bool held)
        {
            if (held ? Input.held.Add(key) : Input.held.Remove(key)) (held ? Input.pressed : Input.released).Add(key);
        }

        // Every object not kept by DontDestroyOnLoad is destroyed, then the scene is built.
        public static void Load(string scene)
        {
            foreach (var g in GameObject.all.Where(g => !g.kept).ToList()) g.Remove();
            BuildScene(scene);
        }

        // Nothing is left of the game before: no object, kept or not, no key held, time running.
        public static void Reset()
        {
            foreach (var g in GameObject.all.ToList()) g.Remove();
            Input.held.Clear(); Input.pressed.Clear(); Input.released.Clear();
            timed.Clear(); touching.Clear();
            Time.timeScale = 1;
            Quit = false;
            pending = null;
        }

        // One frame of that many seconds. FixedUpdate and touching run only while time runs, as
        // physics steps do.
        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            foreach (var b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started).ToList())
                if (b.gameObject.Live)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            if (Time.deltaTime > 0)
            {
                Each("FixedUpdate");
                Touch();
            }
            Each("Update");
            Each("LateUpdate");
            foreach (var t in timed.Where(t => t.due <= clock).ToList())
            {
                t.target.Remove();
                timed.Remove(t);
            }
            Input.pressed.Clear();
            Input.released.Clear();
            if (pending != null)
            {
                var scene = pending;
                pending = null;
                Load(scene);
            }
        }

        static void Each(string message)
        {
            foreach (var b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.started).ToList()) Call(b, message);
        }

        // Each pair of objects whose colliders began or stopped touching tells both sides, each
        // getting the other's collider. Objects made this frame join on the next.
        static void Touch()
        {
            var bodies = GameObject.all.Where(g => g.Live && g.GetComponent<Collider2D>() != null
                && g.components.OfType<MonoBehaviour>().All(b => b.started)).ToList();
            touching.RemoveWhere(p => !p.Item1.Live || !p.Item2.Live);
            for (int i = 0; i < bodies.Count; i++)
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    var (a, b) = (bodies[i], bodies[j]);
                    var now = a.components.OfType<Collider2D>().Any(c => b.components.OfType<Collider2D>().Any(c.Touches));
                    var message = now && touching.Add((a, b)) ? "OnTriggerEnter2D" : !now && touching.Remove((a, b)) ? "OnTriggerExit2D" : null;
                    if (message == null) continue;
                    Send(a, message, b);
                    Send(b, message, a);
                }
        }

        static void Send(GameObject target, string message, GameObject other)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList()) Call(b, message, other.GetComponent<Collider2D>());
        }

        // Scripts' own methods, private ones too, on active objects that are not destroyed.
        static void Call(MonoBehaviour b, string message, params object[] args)
        {
            if (!b.gameObject.Live) return;
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
