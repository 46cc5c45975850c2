// Stand-in for the parts of the Unity engine beside its objects (see UnityEngine.cs): saved
// preferences, logging, math types, touch input, the line cast, audio, animation, movies, scene
// loading, UI and drag events. Not Unity: only what the game's scripts call, holding the state that
// Unity would show on screen so that a host or a test can read it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) => Console.WriteLine($"Line {start} to {end}");
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0, 0, 0);
        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SerializeField : Attribute { }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        /// <summary>The fingers on the screen; set by the host.</summary>
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { public Vector3 size = Vector3.one; }
    public class MeshRenderer : Component { public bool enabled = true; }
    public struct RaycastHit { public Collider collider; }

    public static class Physics
    {
        /// <summary>
        /// The nearest enabled box collider of an active object that the segment crosses; a box
        /// stands at its transform's position with its size.
        /// </summary>
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (var box in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()))
            {
                if (!box.enabled) continue;
                float enter = 0, leave = 1;
                for (int axis = 0; axis < 3 && enter <= leave; axis++)
                {
                    float from = start[axis], along = end[axis] - from;
                    float min = box.transform.position[axis] - box.size[axis] / 2, max = min + box.size[axis];
                    if (along == 0) { if (from < min || from > max) enter = 2; continue; }
                    float t1 = (min - from) / along, t2 = (max - from) / along;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    leave = Math.Min(leave, Math.Max(t1, t2));
                }
                if (enter <= leave && enter < nearest) { nearest = enter; hitInfo.collider = box; }
            }
            return hitInfo.collider != null;
        }
    }

    public class Animation : Component
    {
        /// <summary>The clip last played; Play() plays the default clip.</summary>
        public string clip = "";
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void CrossFade(string animation) { clip = animation; isPlaying = true; }
    }

    /// <summary>Art is not here: a clip is only its name.</summary>
    public class AudioClip : Object
    {
        public readonly string name;
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) =>
            Console.WriteLine("Movie played: " + path);
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> buildScenes = new Dictionary<int, Action>();

        /// <summary>The host registers how each build index is built; not a Unity member.</summary>
        public static void Register(int buildIndex, Action buildScene) => buildScenes[buildIndex] = buildScene;

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Load(buildScenes[sceneBuildIndex]);
            Debug.Log("Loaded scene " + sceneBuildIndex);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component { public bool interactable = true; }
    public class Image : Component { public float fillAmount = 1; public Color color = Color.white; }
    public class Text : Component { public string text = ""; }
    public class Slider : Component { public float value; }
}

namespace UnityEngine.EventSystems
{
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public class PointerEventData { public Vector2 delta; }
}

namespace UnityEngine.Purchasing
{
    // MyStoreHandler names this namespace and uses nothing of it.
}
