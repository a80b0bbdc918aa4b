// Stand-in for the Unity engine, not the engine itself: the objects, components and transforms
// that src/ uses, with only the members it calls and those the example needs to build scenes.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destroys a whole object or one component at the end of the frame, t seconds from now.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            Engine.destroys.Add((obj, Engine.frame + (int)System.Math.Round(t / Time.deltaTime)));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static GameObject Instantiate(GameObject original)
        {
            return original.Clone(original.transform.localPosition);
        }

        // The rotation is not applied, as the stand-in keeps rotation only as a value.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return original.Clone(position);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool prefab;
        internal bool kept;

        /// <summary>
        /// A new object joins the scene; a prefab stays outside it and only its clones join.
        /// </summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            this.prefab = prefab;
            transform = new Transform();
            transform.gameObject = this;
            if (!prefab)
            {
                Engine.objects.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(obj => obj.tag == tag).ToArray();
        }

        internal GameObject Clone(Vector3 position)
        {
            GameObject clone = new GameObject(name + "(Clone)");
            clone.tag = tag;
            clone.transform.localPosition = position;
            clone.transform.angles = transform.angles;
            Engine.Print("instantiate " + clone.name);
            foreach (Component component in components)
            {
                clone.Attach(component.Copy());
            }
            return clone;
        }

        // Awake runs as soon as a script joins a scene object.
        private void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (!prefab && component is MonoBehaviour script)
            {
                Engine.scripts.Add(script);
                Engine.Send(script, "Awake");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public virtual bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    /// <summary>
    /// World position is the parent's position plus the local one; rotation is only kept.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Transform parent;
        internal Vector3 angles;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 eulerAngles
        {
            get { return angles; }
            set
            {
                if (!value.Equals(angles))
                {
                    Engine.Print("rotate " + gameObject.name + " " + value);
                }
                angles = value;
            }
        }
    }

    /// <summary>
    /// A box trigger: it touches another where their boxes, world position ± size/2, overlap.
    /// </summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }
}
