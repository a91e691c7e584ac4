// Stand-in for the Unity engine: the members the scripts call, and a plain frame loop (Engine) that example/ drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { UpArrow, DownArrow, Space }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        /// <summary>
        /// Prints only x and y, to at most two decimals, e.g. (8, 0); Unity's Vector3 prints all
        /// three components.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public class AudioClip
    {
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth of a second, so every frame has the same length; Unity measures
        /// each frame's real duration.
        /// </summary>
        public static float deltaTime = 1f / 60;
    }

    public static class Random
    {
        static System.Random s_random = new();
        /// <summary>
        /// Gives values from 0 up to but not including 1, while Unity's Random.value can also
        /// return 1.
        /// </summary>
        public static float value => (float)s_random.NextDouble();
    }

    public static class Input
    {
        internal static KeyCode[] s_held = { }, s_heldBefore = { };
        public static bool GetKey(KeyCode key) => s_held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !s_heldBefore.Contains(key);
    }

    public class Transform
    {
        public Vector3 position;

        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        public Transform transform = new();
        internal List<Component> m_components = new();
        internal int m_destroyFrame = int.MaxValue;

        public GameObject(string name) => this.name = name;

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => m_components.OfType<T>().FirstOrDefault();

        public void AddComponent(Component component)
        {
            component.gameObject = this;
            m_components.Add(component);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public string name => gameObject.name;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Collider2D : Component
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool m_started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.s_invokes.Add((this, methodName, Engine.frameCount + Engine.Frames(time), Engine.Frames(repeatRate)));
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            foreach (var component in original.m_components)
            {
                clone.AddComponent(component.Clone());
            }
            Engine.objects.Add(clone);
            return clone;
        }

        public static void Destroy(GameObject obj, float t = 0)
        {
            obj.m_destroyFrame = Math.Min(obj.m_destroyFrame, Engine.frameCount + Engine.Frames(t));
        }
    }

    // The host's side: the scenes, the loaded scene's objects, and the frames.
    public static class Engine
    {
        public static Dictionary<string, Func<GameObject[]>> scenes = new();
        public static List<GameObject> objects = new();
        public static string sceneName;
        public static int frameCount;
        internal static string s_nextScene;
        internal static List<(MonoBehaviour script, string method, int frame, int every)> s_invokes = new();
        static HashSet<(GameObject, GameObject)> s_contacts = new();

        public static void Load(string name)
        {
            sceneName = name;
            s_nextScene = null;
            s_invokes.Clear();
            objects = scenes[name]().ToList();
        }

        internal static int Frames(float seconds) => (int)Math.Round(seconds / Time.deltaTime);

        public static void Frame(params KeyCode[] keys)
        {
            frameCount++;
            Input.s_heldBefore = Input.s_held;
            Input.s_held = keys;
            foreach (var script in objects.ToList().Where(o => o.activeSelf).SelectMany(o => o.m_components.OfType<MonoBehaviour>()))
            {
                if (!script.m_started)
                {
                    script.m_started = true;
                    Call(script, "Start");
                }
                Call(script, "Update");
            }

            foreach (var invoke in s_invokes.Where(i => i.frame <= frameCount).ToList())
            {
                s_invokes.Remove(invoke);
                if (invoke.every > 0)
                {
                    s_invokes.Add(invoke with { frame = invoke.frame + invoke.every });
                }
                Call(invoke.script, invoke.method);
            }

            // Contact: two boxes of 1 x 1 that begin to overlap.
            var bodies = objects.Where(o => o.activeSelf && o.GetComponent<Collider2D>() != null).ToList();
            var contacts = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < bodies.Count; i++)
            {
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    Vector3 d = bodies[i].transform.position - bodies[j].transform.position;
                    if (Math.Abs(d.x) < 1 && Math.Abs(d.y) < 1)
                    {
                        contacts.Add((bodies[i], bodies[j]));
                    }
                }
            }
            // OnTriggerEnter2D goes to both objects of every newly overlapping pair that has
            // Collider2D components, with no Rigidbody2D or trigger flag needed, unlike Unity,
            // which needs a Rigidbody2D on one of the two and a trigger collider.
            foreach (var (a, b) in contacts.Except(s_contacts))
            {
                Touch(a, b);
                Touch(b, a);
            }
            s_contacts = contacts;

            objects.RemoveAll(o => o.m_destroyFrame <= frameCount);
            if (s_nextScene != null)
            {
                Load(s_nextScene);
            }
        }

        static void Touch(GameObject obj, GameObject other)
        {
            foreach (var script in obj.m_components.OfType<MonoBehaviour>())
            {
                Call(script, "OnTriggerEnter2D", other.GetComponent<Collider2D>());
            }
        }

        static void Call(MonoBehaviour script, string method, params object[] args)
        {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.s_nextScene = sceneName;
    }
}
