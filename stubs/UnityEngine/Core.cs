// Stand-in for the Unity engine (not the engine itself): objects, components, the frame loop and
// scenes, with only the members that the game's scripts call, plus the host calls in Engine that
// the example and the tests run it with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>A destroyed object compares equal to null, as the engine's does.</summary>
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        static GameObject Owner(Object o) => o as GameObject ?? ((Component)o).gameObject;

        /// <summary>Clones the object and its components' field values into the scene; fields that point
        /// into the original point into the clone. Awake runs on the clone.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = Owner(original), clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            var map = new Dictionary<Object, Object> { [source] = clone };
            clone.components.Clear();
            foreach (var component in source.components)
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                if (copy is MonoBehaviour behaviour) behaviour.started = false;
                clone.components.Add(copy);
                map[component] = copy;
            }
            foreach (var copy in clone.components)
                foreach (var field in copy.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (field.GetValue(copy) is Object value && map.TryGetValue(value, out var mapped)) field.SetValue(copy, mapped);
            clone.components.ToList().ForEach(copy => Engine.Send(copy, "Awake"));
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = Instantiate(original);
            Owner(clone).transform.position = position;
            Owner(clone).transform.rotation = rotation;
            return clone;
        }

        /// <summary>Removes the object from the scene at once; OnDestroy runs on its behaviours.</summary>
        public static void DestroyImmediate(GameObject obj)
        {
            Engine.scene.Remove(obj);
            obj.SendMessage("OnDestroy");
            obj.components.ForEach(component => component.destroyed = true);
            obj.destroyed = true;
        }

        public static T FindObjectOfType<T>() where T : Object => Engine.Components<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        /// <summary>A new object joins the active scene with a Transform (a RectTransform where asked)
        /// and the components named, in that order.</summary>
        public GameObject(string name = "GameObject", params Type[] componentTypes)
        {
            this.name = name;
            AddComponent(componentTypes.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (var type in componentTypes.Where(type => !typeof(Transform).IsAssignableFrom(type))) AddComponent(type);
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Engine.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, params object[] args) => components.ToList().ForEach(component => Engine.Send(component, methodName, args));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield now; Engine resumes it after the frames or game
        /// time it waits for, until it ends or this behaviour is destroyed.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });
        public void StopAllCoroutines() => Engine.Stop(this);
    }

    public class ScriptableObject : Object { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>The local x axis in the world; setting it turns the object about z.</summary>
        public Vector3 right
        {
            get { float angle = rotation.eulerAngles.z * Mathf.Deg2Rad; return new Vector3(MathF.Cos(angle), MathF.Sin(angle), 0); }
            set => rotation = Quaternion.Euler(new Vector3(0, 0, MathF.Atan2(value.y, value.x) * Mathf.Rad2Deg));
        }

        /// <summary>Moves along the object's own axes, or along the world's with Space.World.</summary>
        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.World) { position += translation; return; }
            Vector3 x = right;
            position += x * translation.x + new Vector3(-x.y, x.x, 0) * translation.y + new Vector3(0, 0, translation.z);
        }
    }

    public enum Space { World, Self }

    public class RectTransform : Transform { }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
    }

    /// <summary>The host's side of the engine: the scenes in build order, the frame loop and the screen.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        public static float step = 0.02f;
        internal static readonly OrderedDictionary<string, Action> scenes = new OrderedDictionary<string, Action>();
        internal static int active = -1, pending = -1;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; }

        /// <summary>Adds a scene at the next build index, or rebuilds one of that name in its place.</summary>
        public static void AddScene(string name, Action build) => scenes[name] = build;

        /// <summary>Takes the object out of the scene as a template: no Start, Update, triggers or drawing.</summary>
        public static GameObject Prefab(GameObject template)
        {
            scene.Remove(template);
            return template;
        }

        internal static List<T> Components<T>() => scene.SelectMany(go => go.components).OfType<T>().ToList();

        internal static void Send(Component component, string message, params object[] args)
        {
            var method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(component, args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        /// <summary>Runs frames of `step` seconds, at least one, with these keys held.</summary>
        public static void Run(float seconds, params KeyCode[] keys)
        {
            for (int i = Math.Max(1, (int)MathF.Round(seconds / step)); i > 0; i--) Frame(keys);
        }

        static void Frame(KeyCode[] keys)
        {
            if (pending >= 0) Load();
            Time.deltaTime = step;
            Time.time += step;
            Input.Hold(keys);
            StartAll();
            Physics();
            StartAll();
            foreach (var behaviour in Components<MonoBehaviour>()) if (behaviour.enabled && !behaviour.destroyed) Send(behaviour, "Update");
            foreach (var routine in routines.ToList())
                if (routine.owner.destroyed) routines.Remove(routine);
                else if (Time.time >= routine.resumeAt && routines.Contains(routine)) Resume(routine);
        }

        static void Load()
        {
            scene.ToList().ForEach(Object.DestroyImmediate);
            routines.Clear();
            touching.Clear();
            active = pending;
            pending = -1;
            scenes.GetAt(active).Value();
        }

        static void StartAll()
        {
            foreach (var behaviour in Components<MonoBehaviour>().Where(b => b.enabled && !b.started && !b.destroyed))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
        }

        internal static void Stop(MonoBehaviour owner) => routines.RemoveAll(routine => routine.owner == owner);

        internal static void Resume(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext()) return;
            routine.resumeAt = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(routine);
        }

        /// <summary>Moves the awake bodies, then sends OnTriggerEnter2D to both objects of every pair of
        /// enabled colliders that has started to overlap.</summary>
        static void Physics()
        {
            foreach (var body in Components<Rigidbody2D>()) body.Simulate(step);
            var colliders = Components<CircleCollider2D>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    CircleCollider2D a = colliders[i], b = colliders[j];
                    bool overlap = a.enabled && b.enabled && !a.destroyed && !b.destroyed
                        && ((Vector2)(a.transform.position - b.transform.position)).magnitude < a.radius + b.radius;
                    if (!overlap) touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        a.gameObject.SendMessage("OnTriggerEnter2D", b);
                        b.gameObject.SendMessage("OnTriggerEnter2D", a);
                    }
                }
        }

        /// <summary>The active scene as text: the sprites on a grid over the main camera's view (two
        /// characters a unit across, one a unit down, each the first letter of its sprite's name), then
        /// every Text and the fill of every Image.</summary>
        public static string Screen()
        {
            var text = new StringBuilder($"== {scenes.GetAt(active).Key} at {Time.time:F2} s ==\n");
            var cam = Camera.main;
            if (cam != null)
            {
                int rows = (int)(cam.orthographicSize * 2), cols = (int)(rows * cam.aspect * 2);
                var grid = Enumerable.Range(0, rows).Select(_ => new string(' ', cols).ToCharArray()).ToArray();
                Vector3 topLeft = cam.ViewportToWorldPoint(new Vector3(0, 1, 0));
                foreach (var sprite in Components<SpriteRenderer>().Where(r => r.sprite != null).OrderBy(r => r.sortingOrder))
                {
                    int row = (int)MathF.Floor(topLeft.y - sprite.transform.position.y), col = (int)MathF.Floor((sprite.transform.position.x - topLeft.x) * 2);
                    if (row >= 0 && row < rows && col >= 0 && col < cols) grid[row][col] = sprite.sprite.name[0];
                }
                foreach (var line in grid) text.Append('|').Append(line).Append("|\n");
            }
            foreach (var label in Components<UI.Text>()) text.Append($"{label.gameObject.name}: {label.text}\n");
            foreach (var bar in Components<UI.Image>())
            {
                int filled = (int)MathF.Round(bar.rectTransform.localScale.x * 10);
                text.Append($"{bar.gameObject.name}: [{new string('#', filled)}{new string('.', 10 - filled)}]\n");
            }
            return text.ToString();
        }
    }
}
