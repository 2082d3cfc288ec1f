/*
 * Stand-in for the Unity engine, which can't be had here: the objects, maths types, textures and input
 * that the plugin calls, and the engine's own part, Engine, a frame loop that runs the live behaviours'
 * Awake, Start, Update, OnGUI and OnApplicationQuit in Unity's order and feeds them the player's input.
 * Nothing is rendered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        internal bool destroyed;

        // Scenes here destroy nothing, so there is nothing for DontDestroyOnLoad to keep.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// This takes effect at once, whereas Unity waits until the end of the frame. Destroying a
        /// GameObject here only flags it and leaves its components running, while Unity destroys
        /// them too.
        /// </summary>
        public static void Destroy(Object target)
        {
            target.destroyed = true;
            if (target is Component component)
            {
                component.gameObject.components.Remove(component);
                if (component is MonoBehaviour behaviour) Engine.Remove(behaviour);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// Clearing it here does not stop Engine from calling Update and OnGUI on the object's
        /// behaviours, as deactivation does in Unity.
        /// </summary>
        public bool active = true;

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.Add(behaviour);
            return component;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            transform.Collect(found, includeInactive);
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get => gameObject.transform; }
    }

    public class MonoBehaviour : Component
    {
    }

    public sealed class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();

        public Vector3 position;
        public Vector3 eulerAngles;

        public int childCount { get => children.Count; }

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// This matches only a direct child's exact name, while Unity's Find also follows paths
        /// such as "a/b".
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(child => child.gameObject.name == name);

        /// <summary>
        /// Unlike Unity, the transform is not taken out of an earlier parent's children, so calling
        /// this twice lists it under both.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);

        // Pitch is eulerAngles.x and yaw eulerAngles.y, in degrees, as in Unity.
        public Vector3 forward
        {
            get
            {
                double pitch = eulerAngles.x * Math.PI / 180, yaw = eulerAngles.y * Math.PI / 180;
                return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
            }
        }

        /// <summary>
        /// Roll (eulerAngles.z) is left out here, while in Unity right turns with it.
        /// </summary>
        public Vector3 right
        {
            get
            {
                double yaw = eulerAngles.y * Math.PI / 180;
                return new Vector3((float)Math.Cos(yaw), 0, (float)-Math.Sin(yaw));
            }
        }

        internal void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !gameObject.active) return;
            found.AddRange(gameObject.components.OfType<T>());
            foreach (Transform child in children) child.Collect(found, includeInactive);
        }
    }

    public sealed class Camera : Component
    {
        private static readonly List<Camera> cameras = new List<Camera>();

        public Camera()
        {
            cameras.Add(this);
        }

        // The newest live camera whose object is active stands for the one tagged MainCamera.
        public static Camera main { get => cameras.LastOrDefault(camera => !camera.destroyed && camera.gameObject.active); }

        internal static void Clear() => cameras.Clear();
    }

    public class Renderer : Component
    {
        /// <summary>
        /// This is a plain field here, while Unity's material getter gives the renderer its own
        /// copy of the material on first use.
        /// </summary>
        public Material material = new Material();
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }

        public void SetTexture(string name, Texture value) => textures[name] = value;

        public Texture GetTexture(string name) => textures.TryGetValue(name, out Texture texture) ? texture : null;
    }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public static class ImageConversion
    {
        private static readonly byte[] PngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        // Takes the size from a PNG's IHDR chunk; anything else is refused and leaves the texture as it was.
        public static bool LoadImage(Texture2D tex, byte[] data)
        {
            // Unity also decodes JPG and fills in the pixels, while no pixel data is kept here.
            if (data.Length < 24 || !data.Take(8).SequenceEqual(PngSignature)) return false;
            tex.width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            tex.height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

        public override string ToString() => $"({x}, {y}, {width}x{height})";
    }

    public struct Vector2
    {
        public float x, y;

        public static Vector2 zero { get => new Vector2(0, 0); }

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get => new Color(1, 1, 1); }

        public static Color HSVToRGB(float H, float S, float V)
        {
            float sector = (H - (float)Math.Floor(H)) * 6;
            int i = (int)sector;
            float f = sector - i, p = V * (1 - S), q = V * (1 - S * f), t = V * (1 - S * (1 - f));
            switch (i)
            {
                case 0: return new Color(V, t, p);
                case 1: return new Color(q, V, p);
                case 2: return new Color(p, V, t);
                case 3: return new Color(p, q, V);
                case 4: return new Color(t, p, V);
                default: return new Color(V, p, q);
            }
        }

        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public static class Mathf
    {
        public static float PingPong(float t, float length)
        {
            // A negative t gives a negative remainder, so t = -1 with length = 2 gives 2 - |-1 -
            // 2| = -1. Unity wraps t first and gives 1.
            float cycle = t % (length * 2);
            return length - Math.Abs(cycle - length);
        }

        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Time
    {
        public static float time { get; internal set; }

        /// <summary>
        /// This is fixed at a sixtieth of a second, so 60 RunFrames add about one second to
        /// Time.time. In Unity it is the measured length of the last frame.
        /// </summary>
        public static float deltaTime { get => 1 / 60f; }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown, Delete,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static bool rightButton;
        internal static Vector2 mouseDelta;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>
        /// Only the right button (1) can be held here, so the left (0) and middle (2) buttons
        /// always give false.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 1 && rightButton;

        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseDelta.x : axisName == "Mouse Y" ? mouseDelta.y : 0;
    }

    /// <summary>
    /// The engine's frame loop and the player's hands: each call runs whole frames with that input held.
    /// </summary>
    public static class Engine
    {
        private static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        public static IReadOnlyList<MonoBehaviour> Behaviours { get => live; }

        internal static void Add(MonoBehaviour behaviour)
        {
            live.Add(behaviour);
            Call(behaviour, "Awake");
        }

        internal static void Remove(MonoBehaviour behaviour) => live.Remove(behaviour);

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Time.time += Time.deltaTime;
                foreach (MonoBehaviour behaviour in live.ToArray())
                {
                    if (started.Add(behaviour)) Call(behaviour, "Start");
                }
                foreach (MonoBehaviour behaviour in live.ToArray()) Call(behaviour, "Update");
                GUI.BeginFrame();
                foreach (MonoBehaviour behaviour in live.ToArray()) Call(behaviour, "OnGUI");
                Input.down.Clear();
                GUI.click = null;
            }
        }

        /// <summary>Presses the key, holds it for the given frames, then lets go.</summary>
        public static void PressKey(KeyCode key, int frames = 1)
        {
            Input.down.Add(key);
            Input.held.Add(key);
            RunFrames(frames);
            Input.held.Remove(key);
        }

        /// <summary>A left click at a point of the screen, in GUI coordinates (from the top left).</summary>
        public static void Click(float x, float y)
        {
            GUI.click = new Vector2(x, y);
            RunFrames(1);
        }

        /// <summary>Holds the right mouse button while the mouse moves by (dx, dy) each frame.</summary>
        public static void Look(float dx, float dy, int frames = 1)
        {
            Input.rightButton = true;
            Input.mouseDelta = new Vector2(dx, dy);
            RunFrames(frames);
            Input.rightButton = false;
            Input.mouseDelta = Vector2.zero;
        }

        /// <summary>Ends the application: every live behaviour gets OnApplicationQuit, then all is gone.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour behaviour in live.ToArray()) Call(behaviour, "OnApplicationQuit");
            live.Clear();
            started.Clear();
            Camera.Clear();
            Time.time = 0;
        }

        // Like Unity, an exception in one behaviour is logged and the frame goes on.
        private static void Call(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
