// Stand-in for the Unity engine: the frame loop, scene loading, time, input and the other static services.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // What the host (Unity's player) does: it registers scene builders, loads a scene and runs frames.
    public static class Engine
    {
        internal class Repeat { public MonoBehaviour target; public string method; public float due, rate; }

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Repeat> invokes = new List<Repeat>();
        internal static readonly List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static string scene, loading;
        internal static float levelStart;
        public static int loads;
        public static bool quit;

        public static void Reset()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); behaviours.Clear(); invokes.Clear(); destroys.Clear(); touching.Clear();
            Time.time = levelStart = 0f;
            loads = 0;
            quit = false;
            loading = null;
            Random.InitState(0);
        }

        // Loads a scene at once, as the player does with the first scene.
        public static void Load(string name)
        {
            loading = name;
            LoadPending();
        }

        public static void Step()
        {
            for (int i = 0; i < behaviours.Count; i++)
                if (!behaviours[i].started) { behaviours[i].started = true; behaviours[i].Send("Start"); }
            foreach (MonoBehaviour b in behaviours.ToArray()) if (b.alive) b.Send("Update");

            foreach (Repeat r in invokes.ToArray())
                if (invokes.Contains(r) && r.target.alive && Time.time >= r.due) { r.due += r.rate; r.target.Send(r.method); }

            Contacts();

            foreach (var d in destroys.ToArray())
                if (d.due <= Time.time) { destroys.Remove(d); Kill(d.obj); }

            Time.time += Time.deltaTime;
            LoadPending();
            Input.buttons.Clear();
        }

        // Two colliders that start to overlap: trigger messages if either is a trigger, else collision messages.
        static void Contacts()
        {
            Collider2D[] all = objects.Select(g => g.GetComponent<Collider2D>()).Where(c => c != null).ToArray();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    if (new Vector2(d.x, d.y).magnitude > a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.Send("OnTriggerEnter2D", b);
                        b.gameObject.Send("OnTriggerEnter2D", a);
                    }
                    else
                    {
                        a.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        b.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            touching = now;
        }

        static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            g.destroyed = true;
            objects.Remove(g);
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
            {
                behaviours.Remove(b);
                b.Send("OnDestroy");
            }
        }

        static void LoadPending()
        {
            if (loading == null) return;
            string name = loading;
            loading = null;
            foreach (GameObject g in objects.ToArray()) if (!g.kept) Kill(g);
            scene = name;
            levelStart = Time.time;
            scenes[name]();
            loads++;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 s in this stub, unlike Unity, where deltaTime is the measured length of
        /// the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad => time - Engine.levelStart;
    }

    public static class Input
    {
        // Set by the host for the coming frame; a button is down on that frame only.
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> buttons = new HashSet<string>();

        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);
        public static bool anyKeyDown => buttons.Count > 0;
    }

    public static class Application
    {
        /// <summary>
        /// Only raises the flag that the host's loops check, unlike Unity, which closes the player.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0 here and again on each Engine.Reset, unlike Unity, which seeds its
        /// generator differently at each start, so runs here repeat exactly.
        /// </summary>
        static System.Random rng = new System.Random(0);

        public static void InitState(int seed) => rng = new System.Random(seed);
        /// <summary>
        /// NextDouble is below 1, so this never returns maxInclusive, unlike Unity's float Range,
        /// which can.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);
        public static int Range(int minInclusive, int maxExclusive) => rng.Next(minInclusive, maxExclusive);

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = rng.NextDouble() * 2 * Math.PI, r = Math.Sqrt(rng.NextDouble());
                return new Vector2((float)(r * Math.Cos(angle)), (float)(r * Math.Sin(angle)));
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // The load takes place at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.loading = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.scene };
    }
}
