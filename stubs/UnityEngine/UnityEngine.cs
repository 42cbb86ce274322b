// Stand-in for Unity's engine, written from what the scripts in src/ call: only those members,
// and the part of Unity that runs them (Host: the scenes, the frame loop, the keys, the labels).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates only the UnityEngine members the game's scripts call, with Host running each frame
    /// as Start once, then FixedUpdate, Update, due coroutines, new box overlaps and OnGUI, before
    /// destroyed objects leave and a requested scene loads.
    /// </summary>
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 operator /(Vector3 a, float f) => new Vector3(a.x / f, a.y / f, a.z / f);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion { public static Quaternion identity => default; }

    public struct Rect { public Rect(float x, float y, float width, float height) { } }

    public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow, Q, D, Z, S }

    /// <summary>
    /// Fixed at 0.02 s in this stub, unlike Unity, where deltaTime is the measured length of the
    /// last frame.
    /// </summary>
    public static class Time { public static float deltaTime => 0.02f; }

    public static class Input { public static bool GetKey(KeyCode key) => Host.Keys.Contains(key); }

    public static class Random
    {
        /// <summary>
        /// Max is never returned in this stub, while Unity's float Range can return it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
    }

    /// <summary>
    /// The rectangle is ignored and the text only recorded for the frame, where Unity draws it at
    /// that position.
    /// </summary>
    public static class GUI { public static void Label(Rect position, string text) => Host.Labels.Add(text); }

    public static class Application
    {
        public static void LoadLevel(string name) => Host.Next = Host.Scenes.FindIndex(s => s.name == name);
        public static void Quit() => Host.QuitRequested = true;
    }

    public class Object
    {
        public string name;

        /// <summary>Copies a prefab with all its components and their fields into the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            foreach (var part in original.parts)
            {
                var clone = (Component)part.MemberwiseClone();
                clone.owner = copy;
                clone.started = false;
                copy.parts.Add(clone);
            }
            Host.Objects.Add(copy);
            return copy;
        }

        /// <summary>
        /// Only GameObjects can be destroyed here: the cast throws for a component, which Unity
        /// would remove from its object.
        /// </summary>
        public static void Destroy(Object obj) => Host.Doomed.Add((GameObject)obj);
        public static void DestroyObject(Object obj) => Destroy(obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> parts = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { owner = this };
        }

        public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var part = new T { owner = this };
            parts.Add(part);
            return part;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool started;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public T GetComponent<T>() => owner.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public void Translate(Vector3 translation) => position = position + translation;
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Host.Resume(this, routine);
    }

    public class Rigidbody2D : Component { }

    public class BoxCollider2D : Component { public Vector2 size = new Vector2(1, 1); }

    public class SpriteRenderer : Component { public Sprite sprite; }

    public class Sprite : Object { }

    public class Collision2D { public GameObject gameObject; }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// What Unity's player does: holds the registered scenes, the live objects, the held keys, the
    /// labels of the last frame and the quit flag, and runs one frame at a time.
    /// </summary>
    public static class Host
    {
        public static readonly List<(string name, System.Func<IEnumerable<GameObject>> build)> Scenes = new();
        public static readonly List<GameObject> Objects = new();
        public static readonly HashSet<KeyCode> Keys = new();
        public static readonly List<string> Labels = new();
        public static bool QuitRequested;
        public static string Scene;
        public static float Clock => frames * Time.deltaTime;
        internal static int? Next;
        internal static readonly List<GameObject> Doomed = new();
        static int frames;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int due)> routines = new();
        static HashSet<(GameObject, GameObject)> touching = new();

        public static void Load(int index)
        {
            Objects.Clear();
            routines.Clear();
            touching.Clear();
            Scene = Scenes[index].name;
            Objects.AddRange(Scenes[index].build());
        }

        public static void Frame()
        {
            frames++;
            var behaviours = Objects.SelectMany(o => o.parts).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            // Called once per frame in this stub, unlike Unity, which runs FixedUpdate on its own
            // fixed timestep, zero or more times a frame.
            behaviours.ForEach(b => Send(b, "FixedUpdate"));
            behaviours.ForEach(b => Send(b, "Update"));
            foreach (var r in routines.Where(r => r.due <= frames).ToList())
            {
                routines.Remove(r);
                Resume(r.owner, r.routine);
            }
            Collide();
            Labels.Clear();
            behaviours.ForEach(b => Send(b, "OnGUI"));
            Objects.RemoveAll(Doomed.Contains);
            routines.RemoveAll(r => Doomed.Contains(r.owner.gameObject));
            Doomed.Clear();
            if (Next is int next)
            {
                Next = null;
                Load(next);
            }
        }

        /// <summary>Runs a coroutine up to its next yield; a WaitForSeconds puts it off that long.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                var seconds = (routine.Current as WaitForSeconds)?.seconds ?? 0;
                routines.Add((owner, routine, frames + (int)System.Math.Ceiling(seconds / Time.deltaTime - 0.001)));
            }
        }

        /// <summary>Tells both objects of each pair of boxes that has begun to overlap.</summary>
        static void Collide()
        {
            // Any two boxes report a collision here, even with no Rigidbody2D, unlike Unity, which
            // sends OnCollisionEnter2D only when a Rigidbody2D is in the pair.
            var bodies = Objects.Where(o => o.GetComponent<BoxCollider2D>() != null).ToList();
            var now = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < bodies.Count; i++)
                for (int j = i + 1; j < bodies.Count; j++)
                    if (Overlap(bodies[i], bodies[j]) && now.Add((bodies[i], bodies[j])) && !touching.Contains((bodies[i], bodies[j])))
                    {
                        Hit(bodies[i], bodies[j]);
                        Hit(bodies[j], bodies[i]);
                    }
            touching = now;
        }

        static bool Overlap(GameObject a, GameObject b)
        {
            Vector2 sa = a.GetComponent<BoxCollider2D>().size, sb = b.GetComponent<BoxCollider2D>().size;
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return System.Math.Abs(pa.x - pb.x) * 2 < sa.x + sb.x && System.Math.Abs(pa.y - pb.y) * 2 < sa.y + sb.y;
        }

        static void Hit(GameObject self, GameObject other)
        {
            foreach (var b in self.parts.OfType<MonoBehaviour>().ToList())
                Send(b, "OnCollisionEnter2D", new Collision2D { gameObject = other });
        }

        // Unity calls these messages by name, private as they are.
        static void Send(MonoBehaviour target, string message, params object[] args) =>
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { public static void LoadScene(int sceneBuildIndex) => Host.Next = sceneBuildIndex; }
}

namespace UnityEngine.UI
{
    public class Text { }
}
