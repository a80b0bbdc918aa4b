// Stand-in for the Unity engine, not the engine itself: the player loop, input, time and scene
// loads. The example drives it one frame at a time and every event is printed as a line.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The player loop: Start, trigger messages, Update, a scene load asked for, due destroys.
    /// </summary>
    public static class Engine
    {
        internal static int frame;
        public static Action<string> sceneBuilder;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<(Object target, int due)> destroys = new List<(Object, int)>();
        internal static string nextScene;
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Print(string text)
        {
            Console.WriteLine(frame + " " + text);
        }

        /// <summary>
        /// Every object not kept by DontDestroyOnLoad goes, then the builder makes the new scene.
        /// </summary>
        public static void Load(string scene)
        {
            foreach (GameObject obj in objects.ToArray())
            {
                if (!obj.kept)
                {
                    Remove(obj);
                }
            }
            Print("scene " + scene);
            sceneBuilder(scene);
        }

        public static void RunFrame(IEnumerable<KeyCode> keys)
        {
            Input.last = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            foreach (MonoBehaviour script in scripts.ToArray())
            {
                if (!script.started)
                {
                    script.started = true;
                    Send(script, "Start");
                }
            }
            Collide();
            foreach (MonoBehaviour script in scripts.ToArray())
            {
                Send(script, "Update");
            }
            if (nextScene != null)
            {
                string scene = nextScene;
                nextScene = null;
                Load(scene);
            }
            foreach ((Object target, int due) destroy in destroys.ToArray())
            {
                if (destroy.due <= frame)
                {
                    destroys.Remove(destroy);
                    Remove(destroy.target);
                }
            }
            frame++;
        }

        internal static void Send(MonoBehaviour script, string message, params object[] args)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            script.GetType().GetMethod(message, flags)?.Invoke(script, args);
        }

        private static void Remove(Object target)
        {
            if (target.destroyed)
            {
                return;
            }
            target.destroyed = true;
            if (target is GameObject obj)
            {
                Print("destroy " + obj.name);
                objects.Remove(obj);
                foreach (Component component in obj.components.ToArray())
                {
                    Remove(component);
                }
            }
            else if (target is Component component)
            {
                component.gameObject.components.Remove(component);
                if (component is MonoBehaviour script)
                {
                    scripts.Remove(script);
                }
            }
        }

        // Enter on the first frame two boxes overlap, Stay on later ones, Exit on the frame after.
        private static void Collide()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject obj in objects)
            {
                foreach (Component component in obj.components)
                {
                    if (component is Collider collider)
                    {
                        colliders.Add(collider);
                    }
                }
            }
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    // Any two colliders on different objects send trigger messages here, whereas
                    // Unity sends them only when one of the two is marked as a trigger and at
                    // least one object has a Rigidbody.
                    if (a.gameObject != b.gameObject && Overlap(a, b))
                    {
                        now.Add((a, b));
                        Touch(a, b, touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
                    }
                }
            }
            foreach ((Collider a, Collider b) in touching)
            {
                if (!now.Contains((a, b)) && !a.destroyed && !b.destroyed)
                {
                    Touch(a, b, "OnTriggerExit");
                }
            }
            touching = now;
        }

        private static bool Overlap(Collider a, Collider b)
        {
            Vector3 distance = a.transform.position - b.transform.position;
            return Math.Abs(distance.x) * 2 < a.size.x + b.size.x
                && Math.Abs(distance.y) * 2 < a.size.y + b.size.y
                && Math.Abs(distance.z) * 2 < a.size.z + b.size.z;
        }

        private static void Touch(Collider a, Collider b, string message)
        {
            foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
            {
                foreach (Component component in self.gameObject.components.ToArray())
                {
                    if (component is MonoBehaviour script)
                    {
                        Send(script, message, other);
                    }
                }
            }
        }
    }

    public enum KeyCode
    {
        Return, Space, UpArrow, DownArrow, RightArrow, LeftArrow, A, D, S, W, Mouse0
    }

    /// <summary>
    /// The keys held in this frame and the last; the left mouse button is KeyCode.Mouse0.
    /// </summary>
    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> last = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !last.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            // Only button 0 has a named key here; Mouse0 plus any other number lands past the
            // enum's names, whereas Unity reads the right and middle buttons as 1 and 2.
            return GetKey(KeyCode.Mouse0 + button);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at a sixtieth of a second, so Destroy delays come out in whole frames; Unity's
        /// deltaTime is the measured time of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }

    public static class Application
    {
        public static int targetFrameRate;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print("log " + message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.nextScene = sceneName;
        }
    }
}
