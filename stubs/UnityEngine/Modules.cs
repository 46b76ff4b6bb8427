// Stand-in for the Unity engine (not the engine itself): input, 2D physics, camera, animator,
// sound, sprites, UI, scenes and attributes, with only the members that the game's scripts call,
// plus the host calls that define the input axes and bind animation events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, A, D, S, W, Space, Return, LeftControl, LeftArrow, RightArrow, UpArrow, DownArrow }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly Dictionary<string, (KeyCode negative, KeyCode positive)> axes = new Dictionary<string, (KeyCode, KeyCode)>();
        static readonly Dictionary<string, KeyCode> buttons = new Dictionary<string, KeyCode>();

        public static void DefineAxis(string name, KeyCode negative, KeyCode positive) => axes[name] = (negative, positive);
        public static void DefineButton(string name, KeyCode key) => buttons[name] = key;

        /// <summary>The keys held this frame; those not held last frame are down for this frame only.</summary>
        internal static void Hold(IEnumerable<KeyCode> keys)
        {
            var now = keys.ToHashSet();
            down = now.Except(held).ToHashSet();
            held = now;
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttons[buttonName]);
        public static float GetAxisRaw(string axisName) => (GetKey(axes[axisName].positive) ? 1 : 0) - (GetKey(axes[axisName].negative) ? 1 : 0);
    }

    /// <summary>While awake, moves its object each physics step; a force added acts at the next step.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1, mass = 1;
        bool awake = true;
        Vector2 force;

        public void AddForce(Vector2 force) => this.force += force;
        public void Sleep() => awake = false;
        public void WakeUp() => awake = true;

        internal void Simulate(float step)
        {
            if (awake)
            {
                velocity += (force * (1 / mass) + new Vector2(0, -9.81f * gravityScale)) * step;
                transform.position += (Vector3)(velocity * step);
            }
            force = Vector2.zero;
        }
    }

    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5, aspect = 16f / 9;
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera main => Object.FindObjectOfType<Camera>();

        /// <summary>(0, 0) is the view's bottom left corner and (1, 1) its top right.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position) =>
            transform.position + new Vector3((position.x - 0.5f) * 2 * orthographicSize * aspect, (position.y - 0.5f) * 2 * orthographicSize, position.z);
    }

    /// <summary>Logs every trigger; one that the host binds in `events` sends that message to the
    /// object's behaviours, as an animation event would.</summary>
    public class Animator : Behaviour
    {
        public Dictionary<string, string> events = new Dictionary<string, string>();

        public void SetTrigger(string name)
        {
            Console.Error.WriteLine($"{gameObject.name}: animation {name}");
            if (events.TryGetValue(name, out var message)) gameObject.SendMessage(message);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void PlayOneShot(AudioClip clip) => Console.Error.WriteLine($"{gameObject.name}: sound {clip.name}");
    }

    /// <summary>A named blank placeholder.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    /// <summary>A named blank placeholder; the screen draws it as the first letter of its name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX, flipY;
        public int sortingOrder;
    }

    public class CreateAssetMenuAttribute : Attribute { public string menuName; }
    public class ExecuteInEditModeAttribute : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class RequireComponentAttribute : Attribute { public RequireComponentAttribute(Type requiredComponent) { } }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public RectTransform rectTransform => (RectTransform)transform;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    /// <summary>A load takes effect at the start of the next frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pending = Engine.scenes.IndexOf(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.active, name = Engine.scenes.GetAt(Engine.active).Key };
    }
}
