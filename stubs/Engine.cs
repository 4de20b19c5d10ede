// Stand-in for the Unity engine: the frame loop, messages, coroutines and contacts, and the driver
// that the example and the tests use in place of Unity's player (scenes, frames, input, contacts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const float frame = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroys = new List<Object>();
        internal static int lastId;
        internal static string pendingLevel;
        internal static float guiAngle;

        // Input that the driver sets: keys held, touches (origin bottom left) and a click at a GUI point.
        public static readonly HashSet<string> keys = new HashSet<string>();
        public static readonly List<Vector2> touches = new List<Vector2>();
        public static Vector2? click;
        // What the last frame's OnGUI drew.
        public static List<Drawn> drawn = new List<Drawn>();
        public static bool quit;
        public static IEnumerable<GameObject> sceneObjects => objects;

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Contact> contacts = new List<Contact>();

        class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; }
        class Contact { public GameObject a, b; public bool trigger, entered, ending; }

        public static void Register(string name, Action build) => scenes[name] = build;

        public static void Load(string name)
        {
            foreach (GameObject g in objects.ToArray()) Kill(g);
            routines.Clear();
            contacts.Clear();
            destroys.Clear();
            pendingLevel = null;
            scenes[name]();
        }

        // Takes an object built by a scene out of it, to serve as a prefab.
        public static GameObject Prefab(GameObject g)
        {
            objects.Remove(g);
            foreach (Transform child in g.transform.children) Prefab(child.gameObject);
            return g;
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frame); i > 0; i--) Step();
        }

        public static void Step()
        {
            Time.deltaTime = frame * Time.timeScale;
            Time.time += Time.deltaTime;
            for (bool fresh = true; fresh;)
            {
                fresh = false;
                foreach (GameObject g in objects.ToArray())
                    if (!g.awoken)
                    {
                        g.awoken = fresh = true;
                        if (g.audio != null && g.audio.playOnAwake) g.audio.Play();
                        // Awake runs here, at the start of the next Step after an object is made.
                        // Unity calls Awake at once inside Instantiate or AddComponent.
                        foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) { b.state = 1; Send(b, "Awake"); }
                    }
                foreach (MonoBehaviour b in Behaviours())
                    if (b.state == 1 && b.enabled) { b.state = 2; fresh = true; Send(b, "Start"); }
            }
            if (Time.timeScale > 0)
            {
                // FixedUpdate runs exactly once per Step. Unity may run it zero or several times
                // per frame on its own fixed timestep.
                Each("FixedUpdate");
                Contacts();
                // Only bodies with useGravity move here, so an impulse on a body without gravity
                // moves nothing, unlike Unity.
                foreach (Rigidbody body in objects.ToArray().Select(g => g.rigidbody).Where(r => r != null && r.useGravity))
                {
                    body.velocity.y -= 9.81f * Time.deltaTime;
                    body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
                }
            }
            Each("Update");
            foreach (Routine r in routines.ToArray())
                if (r.owner.destroyed || Time.time >= r.until && !Advance(r)) routines.Remove(r);
            drawn = new List<Drawn>();
            Each("OnGUI");
            click = null;
            // Only GameObjects are removed here, so destroying a single component does nothing.
            // Unity removes that component.
            foreach (Object o in destroys.ToArray()) if (o is GameObject g) Kill(g);
            destroys.Clear();
            if (pendingLevel != null) Load(pendingLevel);
        }

        // Begins a contact, as the physics engine would when two colliders meet.
        public static void Touch(GameObject a, GameObject b)
        {
            if (a.collider == null || b.collider == null) throw new ArgumentException("both need a Collider");
            if (!contacts.Exists(c => c.a == a && c.b == b && !c.ending))
                contacts.Add(new Contact { a = a, b = b, trigger = a.collider.isTrigger || b.collider.isTrigger });
        }

        public static void Leave(GameObject a, GameObject b)
        {
            foreach (Contact c in contacts) if (c.a == a && c.b == b) c.ending = true;
        }

        static void Contacts()
        {
            foreach (Contact c in contacts.ToArray())
            {
                if (c.a.destroyed || c.b.destroyed) { contacts.Remove(c); continue; }
                if (!c.trigger)
                {
                    // A solid contact sends OnCollisionEnter once and is then dropped. Unity also
                    // sends OnCollisionStay and OnCollisionExit.
                    Both(c, "OnCollisionEnter", new Collision(c.b), new Collision(c.a));
                    contacts.Remove(c);
                    continue;
                }
                if (!c.entered) Both(c, "OnTriggerEnter", c.b.collider, c.a.collider);
                c.entered = true;
                Both(c, c.ending ? "OnTriggerExit" : "OnTriggerStay", c.b.collider, c.a.collider);
                if (c.ending) contacts.Remove(c);
            }
        }

        static void Both(Contact c, string message, object toA, object toB)
        {
            foreach (MonoBehaviour b in c.a.components.OfType<MonoBehaviour>().ToArray()) if (b.enabled) Send(b, message, toA);
            foreach (MonoBehaviour b in c.b.components.OfType<MonoBehaviour>().ToArray()) if (b.enabled) Send(b, message, toB);
        }

        static List<MonoBehaviour> Behaviours() => objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabled && b.state == 2 && !b.destroyed) { guiAngle = 0; Send(b, message); }
        }

        // Found by name whatever its access; an exception is printed and the frame goes on.
        static void Send(MonoBehaviour b, string message, object arg = null)
        {
            if (!methods.TryGetValue((b.GetType(), message), out MethodInfo m))
                methods[(b.GetType(), message)] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) Guard(() => m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }));
        }

        static bool Guard(Func<object> run)
        {
            try { return run() is true; }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
            catch (Exception e) { Console.Error.WriteLine(e); }
            return false;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Advance(r)) routines.Add(r);
        }

        static bool Advance(Routine r)
        {
            if (!Guard(() => r.body.MoveNext())) return false;
            r.until = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
            objects.Remove(g);
            g.transform.parentTransform?.children.Remove(g.transform);
        }
    }
}
