// Stand-in for the Unity engine: the frame loop, scenes, time, input, saved preferences and physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> doomed = new List<GameObject>();
        static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
        public static Action<int> setup;
        public static int scene, next = -1;
        public static KeyCode key;
        public static bool quit;

        internal static IEnumerable<GameObject> Live => objects.Where(o => o.activeInHierarchy);

        public static void Step()
        {
            Time.deltaTime = step * Time.timeScale;
            var live = Live.ToList();
            var behaviours = live.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            // Each behaviour gets Awake and then Start back to back, so one behaviour's Start can
            // run before another's Awake; Unity runs all Awake calls of a loaded scene before any
            // Start.
            foreach (var b in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                Call(b, "Awake");
                Call(b, "Start");
            }
            Collide(live.SelectMany(o => o.GetComponents<SphereCollider>()).ToList());
            foreach (var b in behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy)) Call(b, "Update");
            key = KeyCode.None;
            foreach (var o in doomed)
            {
                o.transform.parent = null;
                Remove(o);
            }
            doomed.Clear();
            if (next < 0) return;
            objects.RemoveAll(o => !o.kept);
            touching.Clear();
            scene = next;
            next = -1;
            setup(scene);
            Step();
        }

        internal static void Call(MonoBehaviour b, string method, object value = null)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        static void Collide(List<SphereCollider> colliders)
        {
            var now = new HashSet<(SphereCollider, SphereCollider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    // Any two overlapping sphere colliders collide here, with no Rigidbody needed
                    // as in Unity, and only the enter message is sent.
                    if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    a.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    b.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            }
            touching = now;
        }

        static void Remove(GameObject o)
        {
            objects.Remove(o);
            foreach (var t in o.transform.children) Remove(t.gameObject);
        }
    }

    public static class Time
    {
        public static float deltaTime, timeScale = 1;
    }

    public enum KeyCode { None, Return, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => key == Engine.key;

        public static bool GetButtonDown(string button) => button == "Cancel" && Engine.key == KeyCode.Escape;
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static readonly Dictionary<string, int> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static int GetInt(string key) => values.GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            // Each write goes to disk at once; Unity keeps changes in memory until Save or quit.
            Save();
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
    }

    public class SphereCollider : Component
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine("    line " + from + " - " + to + " " + color);
    }
}
