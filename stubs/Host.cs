// Stand-in for the Unity player: the scene, the frame loop, callbacks, coroutines, physics and the typed commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace StandIn
{
    public static class Host
    {
        public const float Step = 0.02f;
        public static TextWriter Out = Console.Out;
        public static bool Quit;

        internal static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        internal static readonly List<Touch> Touches = new List<Touch>();
        internal static readonly List<string> Labels = new List<string>();
        internal static double Time, UnscaledTime;

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<GameObject> scene = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly List<Object> doomed = new List<Object>();
        static string pending;
        static bool building;
        static int frame;
        static double fixedTime;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string method;
            public double due, rate;
            public int frame;
        }

        // ---- scenes ----
        public static void Register(string name, Action build) => builders[name] = build;

        /// <summary>Starts the player on a scene: time runs, nothing is paused or quit.</summary>
        public static void Begin(string name)
        {
            Quit = false;
            pending = null;
            UnityEngine.Time.timeScale = 1;
            Load(name);
        }

        internal static void RequestLoad(string name)
        {
            if (builders.ContainsKey(name)) pending = name;
            else Out.WriteLine($"Scene '{name}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
        }

        static void Load(string name)
        {
            foreach (var g in scene.ToList()) Kill(g);
            scene = new List<GameObject>();
            routines = new List<Routine>();
            contacts = new HashSet<(Collider, Collider)>();
            doomed.Clear();
            building = true;
            builders[name]();
            building = false;
            foreach (var g in scene.Where(g => g.transform.parent is null).ToList()) Awaken(g);
        }

        /// <summary>A prefab: a GameObject kept out of the scene, which only its clones join.</summary>
        public static GameObject Prefab(string name)
        {
            var g = new GameObject(name);
            scene.Remove(g);
            return g;
        }

        /// <summary>Any object of the scene by name, active or not.</summary>
        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name);

        internal static void Join(GameObject g) => scene.Add(g);
        internal static IEnumerable<GameObject> Live() => scene.Where(g => !g.destroyed && g.activeInHierarchy).ToList();

        internal static void Awaken(GameObject g)
        {
            if (building || !g.activeInHierarchy) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            foreach (var c in g.transform.children.ToList()) Awaken(c.gameObject);
        }

        internal static GameObject Clone(GameObject original, Transform parent, Vector3 offset)
        {
            var g = new GameObject(original.name) { tag = original.tag, active = original.active };
            g.transform.position = original.transform.position + offset;
            g.transform.rotation = original.transform.rotation;
            g.transform.parent = parent;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)c.Copy();
                copy.gameObject = g;
                if (copy is MonoBehaviour b) b.awoken = b.started = false;
                g.components.Add(copy);
            }
            foreach (var child in original.transform.children) Clone(child.gameObject, g.transform, offset);
            return g;
        }

        internal static void Destroy(Object o, bool now)
        {
            if (now) Kill(o);
            else doomed.Add(o);
        }

        static void Kill(Object o)
        {
            if (o is GameObject g)
            {
                foreach (var c in g.transform.children.ToList()) Kill(c.gameObject);
                foreach (var c in g.components) c.destroyed = true;
                g.transform.parent = null;
                scene.Remove(g);
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
            o.destroyed = true;
        }

        // ---- callbacks ----
        static void Call(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            Guard(() => m.Invoke(b, m.GetParameters().Length == 0 ? null : args), b.GetType().Name + "." + name);
        }

        /// <summary>Runs a piece of the game's code; an exception is printed as Unity's console does and play goes on.</summary>
        static void Guard(Action action, string where)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Out.WriteLine($"{e.GetType().Name}: {e.Message}\n{where} ()");
            }
        }

        static List<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        static bool Alive(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        static void Each(string name)
        {
            foreach (var b in Behaviours()) if (b.started && Alive(b)) Call(b, name);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Resume(r);
        }

        internal static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner && r.steps != null);

        internal static void InvokeRepeating(MonoBehaviour owner, string method, float delay, float rate) =>
            routines.Add(new Routine { owner = owner, method = method, due = Time + delay, rate = rate });

        static void Resume(Routine r)
        {
            bool more = false;
            Guard(() => more = r.steps.MoveNext(), r.owner.GetType().Name + ".MoveNext");
            if (!more) { routines.Remove(r); return; }
            r.frame = frame;
            // Only WaitForSeconds is waited for. Any other yielded value, including a nested
            // coroutine, waits one frame here, whereas Unity waits for a nested coroutine to
            // finish.
            r.due = r.steps.Current is WaitForSeconds w ? Time + w.seconds : 0;
        }

        static void RunRoutines()
        {
            foreach (var r in routines.ToList())
            {
                if (!routines.Contains(r)) continue; // stopped earlier in this pass
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
                if (Time < r.due - 1e-6) continue;
                if (r.method != null) { r.due += r.rate; Call(r.owner, r.method); }
                else if (frame > r.frame) Resume(r);
            }
        }

        // ---- physics ----
        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            // Boxes are tested axis-aligned around the object's position, ignoring rotation and
            // any collider centre, unlike Unity, where box colliders turn with their transform.
            return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2
                && Math.Abs(p.z - q.z) < (a.size.z + b.size.z) / 2;
        }

        static void Send(GameObject to, string name, object arg)
        {
            foreach (var b in to.components.OfType<MonoBehaviour>().ToList()) Call(b, name, arg);
        }

        static void Physics()
        {
            var colliders = Live().SelectMany(g => g.components.OfType<BoxCollider>()).ToList();
            var bodies = colliders.Where(c => c.GetComponent<Rigidbody>() != null).ToHashSet();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider a = colliders[i], b = colliders[j];
                    // Two triggers never meet here, whereas Unity sends trigger messages between
                    // two triggers when one has a Rigidbody.
                    if (a.gameObject == b.gameObject || (a.isTrigger && b.isTrigger) || !Overlap(a, b)) continue;
                    if (!bodies.Contains(a) && !bodies.Contains(b)) continue;
                    now.Add((a, b));
                    bool fresh = !contacts.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        string name = fresh ? "OnTriggerEnter" : "OnTriggerStay";
                        Send(a.gameObject, name, b);
                        Send(b.gameObject, name, a);
                    }
                    else if (fresh)
                    {
                        // Only OnCollisionEnter is sent; Unity also sends OnCollisionStay and
                        // OnCollisionExit, which this stub never calls.
                        Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            foreach (var (a, b) in contacts.Where(p => !now.Contains(p)))
                if ((a.isTrigger || b.isTrigger) && new[] { a, b }.All(c => !c.destroyed && c.gameObject.activeInHierarchy))
                {
                    Send(a.gameObject, "OnTriggerExit", b);
                    Send(b.gameObject, "OnTriggerExit", a);
                }
            contacts = now;
        }

        // ---- the frame ----
        /// <summary>One frame; the player's input, if any, comes after Start, as the event system's does.</summary>
        public static void Frame(Action input = null)
        {
            frame++;
            double dt = Step * (double)UnityEngine.Time.timeScale;
            Time += dt;
            UnscaledTime += Step;
            foreach (var b in Behaviours())
                if (!b.started && Alive(b)) { b.started = true; Call(b, "Start"); }
            if (input != null) Guard(input, "input");
            for (fixedTime += dt; fixedTime >= Step - 1e-9; fixedTime -= Step)
            {
                Each("FixedUpdate");
                Physics();
            }
            // LateUpdate is never called here, though Unity runs it after Update each frame.
            Each("Update");
            RunRoutines();
            Labels.Clear();
            // OnGUI runs once per frame here; Unity can call it several times a frame, once per
            // GUI event.
            Each("OnGUI");
            foreach (var o in doomed.ToList()) Kill(o);
            doomed.Clear();
            // Keys are cleared every frame, so GetKey is true only for the frame of a key command,
            // not while a key is held as in Unity.
            Keys.Clear();
            Touches.Clear();
            if (pending != null)
            {
                var name = pending;
                pending = null;
                Load(name);
            }
        }

        // ---- the player's hands and the screen ----
        static GameObject Named(string name)
        {
            var g = GameObject.Find(name);
            if (g == null) Out.WriteLine($"no active object named {name}");
            return g;
        }

        static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>Carries out one typed command; false once the game has quit.</summary>
        public static bool Run(string line)
        {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (w.FirstOrDefault())
                {
                    case null:
                        break;
                    case "wait":
                        for (int n = (int)Math.Round(Number(w[1]) / Step); n > 0 && !Quit; n--) Frame();
                        break;
                    case "click":
                        Frame(() =>
                        {
                            var g = Named(w[1]);
                            var button = g?.GetComponent<Button>();
                            if (g != null && (button == null || !button.interactable)) Out.WriteLine($"{w[1]} can't be clicked");
                            else button?.onClick.Invoke();
                        });
                        break;
                    case "down":
                        Frame(() => Named(w[1])?.GetComponent<IPointerDownHandler>()?.OnPointerDown(new PointerEventData()));
                        break;
                    case "up":
                        Frame(() => Named(w[1])?.GetComponent<IPointerUpHandler>()?.OnPointerUp(new PointerEventData()));
                        break;
                    case "key":
                        Keys.Add(Enum.Parse<KeyCode>(w[1]));
                        Frame();
                        break;
                    case "touch":
                        Touches.Add(new Touch { phase = Enum.Parse<TouchPhase>(w[1]), position = new Vector2(Number(w[2]), Number(w[3])) });
                        Frame();
                        break;
                    case "move":
                        var place = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
                        Frame(() => { var g = Named(w[1]); if (g != null) g.transform.position = place; });
                        break;
                    case "show":
                        Show(w.Length > 1 ? w[1] : null);
                        break;
                    case "quit":
                        Application.Quit();
                        break;
                    default:
                        Out.WriteLine($"unknown command: {w[0]}");
                        break;
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Out.WriteLine($"can't read the command: {line}");
            }
            return !Quit;
        }

        static void Show(string name)
        {
            var roots = name == null ? Live().Where(g => g.transform.parent is null) : new[] { Named(name) }.Where(g => g != null);
            foreach (var g in roots) Print(g, 0);
            foreach (var label in Labels) Out.WriteLine("label: " + label);
        }

        static void Print(GameObject g, int depth)
        {
            if (!g.activeInHierarchy) return;
            var s = new StringBuilder(new string(' ', depth * 2) + g.name);
            if (g.tag != "Untagged") s.Append($" [{g.tag}]");
            var t = g.transform;
            if (t.placed || g.GetComponent<Collider>() != null) s.Append(" at " + t.position);
            if (!t.rotation.Equals(Quaternion.identity)) s.Append(" facing " + t.forward + " up " + t.rotation * Vector3.up);
            foreach (var text in g.components.Select(c => c.Show()).Where(x => x != null)) s.Append(", " + text);
            Out.WriteLine(s);
            foreach (var c in t.children.ToList()) Print(c.gameObject, depth + 1);
        }
    }
}
