// Stand-in for the Unity engine (namespace UnityEngine): only the types and members that the game's
// scripts call, and the few that the host needs to build a scene. Player.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        /// <summary>
        /// In this stub every object has its own name; in Unity a component's name is its
        /// GameObject's name, so reading or setting it on a component reads or sets the
        /// GameObject's name.
        /// </summary>
        public string name { get; set; }

        // An active T of the loaded scene, else null.
        public static T FindObjectOfType<T>() where T : Object => Player.Active<T>().FirstOrDefault();

        // Once destroyed (its scene unloaded) an object compares equal to null, as the engine's do.
        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => this == other as Object;
        public override int GetHashCode() => base.GetHashCode();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Only the flag changes; Unity would also call OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the method of that name on each script of this object; a script's exception is logged.
        public void SendMessage(string methodName)
        {
            var receivers = components.OfType<MonoBehaviour>().Where(s => Player.Call(s, methodName)).ToList();
            if (receivers.Count == 0)
            {
                Debug.Log($"SendMessage {methodName} has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    // Position only: no rotation or scale.
    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToList())
            {
                child.parent = null;
            }
        }

        public void Translate(Vector3 translation) => position += translation;

        // Enumerates the children.
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        // Equal within 1e-5, as the engine compares.
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();

        // t is clamped to 0..1.
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = (target - current).magnitude;
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 left => new Vector2(-1, 0);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public class Collider2D : Component
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public static class Physics2D
    {
        // Hits the first box collider that holds the ray's origin point (the ray looks straight into the
        // 2-D world), else a hit with no collider.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => new RaycastHit2D
        {
            collider = Player.Active<BoxCollider2D>().FirstOrDefault(c =>
                Math.Abs(c.transform.position.x - origin.x) <= c.size.x / 2 &&
                Math.Abs(c.transform.position.y - origin.y) <= c.size.y / 2)
        };
    }

    public class Camera : Component
    {
        /// <summary>
        /// Unity returns the first enabled camera tagged "MainCamera"; this stub checks no tag and
        /// returns any active Camera.
        /// </summary>
        public static Camera main => Object.FindObjectOfType<Camera>();

        // Screen points are world points.
        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray { origin = new Vector3(position.x, position.y, transform.position.z), direction = Vector3.forward };
    }

    public class Sprite : Object
    {
    }

    public static class Input
    {
        internal static bool pressed;

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only button 0 can report a press here; in Unity, buttons 1 and 2 report the right and
        /// middle mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
    }

    // Kept for the run of the program.
    public static class PlayerPrefs
    {
        /// <summary>
        /// These values live only in memory and Player.Boot clears them; Unity's PlayerPrefs are
        /// stored on disk and kept between runs.
        /// </summary>
        internal static readonly Dictionary<string, int> keys = new Dictionary<string, int>();

        public static int GetInt(string key) => keys.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => keys[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// This only sets Player.quit, which ends the host's read loop; Unity closes the player
        /// application.
        /// </summary>
        public static void Quit() => Player.quit = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
