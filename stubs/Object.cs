// Stand-in for the Unity engine: the object model (objects, components, transforms and the
// built-in components that the scripts reach), with Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // Clones the whole hierarchy; fields that point into it are pointed at the clones.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            // Only a GameObject can be cloned here. Unity's Instantiate also accepts a component,
            // which this cast rejects with InvalidCastException.
            GameObject root = Clone((GameObject)original, null, map);
            root.name += "(Clone)";
            root.transform.localPosition = position;
            root.transform.localRotation = rotation;
            foreach (Object clone in map.Values)
                for (Type t = clone.GetType(); clone is Component && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(clone);
                        if (value is Object o && map.TryGetValue(o, out Object mapped))
                            f.SetValue(clone, mapped);
                        else if (value is Object[] array && Array.Exists(array, e => e != null && map.ContainsKey(e)))
                        {
                            Object[] copy = (Object[])array.Clone();
                            for (int i = 0; i < copy.Length; i++)
                                if (copy[i] != null && map.TryGetValue(copy[i], out mapped)) copy[i] = mapped;
                            f.SetValue(clone, copy);
                        }
                    }
            foreach (Object clone in map.Values)
                if (clone is AudioSource source && source.playOnAwake) source.Play();
            return root;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(original.name) { tag = original.tag };
            map[original] = g;
            map[original.transform] = g.transform;
            g.transform.localPosition = original.transform.localPosition;
            g.transform.localRotation = original.transform.localRotation;
            if (parent != null) { g.transform.parentTransform = parent; parent.children.Add(g.transform); }
            foreach (Component c in original.components)
                if (!(c is Transform))
                {
                    Component copy = (Component)c.MemberwiseClone();
                    copy.gameObject = g;
                    copy.state = 0;
                    g.components.Add(copy);
                    map[c] = copy;
                }
            foreach (Transform child in original.transform.children)
                Clone(child.gameObject, g.transform, map);
            return g;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Engine.destroys.Add(obj);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal readonly int id = ++Engine.lastId;
        internal bool awoken;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public int GetInstanceID() => id;
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Camera camera => GetComponent<Camera>();
        public Collider collider => GetComponent<Collider>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // A new component's null public GUIStyle fields are created, as Unity's serializer does.
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            foreach (FieldInfo f in type.GetFields())
                if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null) f.SetValue(c, new GUIStyle());
            components.Add(c);
            return c;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.Find(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal int state; // 0 new, 1 awoken, 2 started
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public AudioSource audio => gameObject.audio;
        public Collider collider => gameObject.collider;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StartCoroutine_Auto(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Transform : Component
    {
        public Vector3 localPosition;
        Quaternion local = Quaternion.identity;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Quaternion localRotation { get => local; set => local = value.normalized; }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? local : parentTransform.rotation * local;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        // Setting the parent keeps the world pose.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        // By name, or by a path such as "a/b".
        public Transform FindChild(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
                if ((t = t?.children.Find(c => c.name == part)) == null) return null;
            return t;
        }

        public void Rotate(float x, float y, float z) => localRotation = local * Quaternion.Euler(x, y, z);
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Material : Object { public Texture mainTexture; }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class AudioSource : Behaviour
    {
        public bool playOnAwake = true;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop is called. In Unity it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour { }

    public class Collider : Component { public bool isTrigger; }

    public enum ForceMode { Impulse }

    // Keeps the impulses it is given and moves under gravity while useGravity is on.
    public class Rigidbody : Component
    {
        public bool useGravity;
        internal Vector3 velocity;
        /// <summary>
        /// The mode is ignored and the force is added to velocity as is, as with a mass of 1.
        /// Unity's Impulse divides it by the body's mass.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force;
        /// <summary>
        /// Torque is ignored here. In Unity it changes the body's angular velocity.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode) { }
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        internal Collision(GameObject other) { gameObject = other; }
    }
}
