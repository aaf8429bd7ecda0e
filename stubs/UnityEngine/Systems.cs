// Plain stand-in for the Unity engine: time, saved preferences, input, the application and its
// scene loads, the log, a flat terrain and sphere colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    /// <summary>Kept in memory for the run; a missing key reads 0, 0f or "".</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int i ? i : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static float GetFloat(string key)
        {
            return values.TryGetValue(key, out object value) && value is float f ? f : 0f;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string s ? s : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        /// <summary>True during the one frame after the key was pressed.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.pressed.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static int loadedLevel
        {
            get { return Engine.loadedLevel; }
        }

        public static string loadedLevelName
        {
            get { return Engine.loadedLevelName; }
        }

        /// <summary>Loads at the end of the current frame.</summary>
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }

        public static void LoadLevel(string name)
        {
            LoadLevel(Engine.IndexOf(name));
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var operation = new AsyncOperation { level = Engine.IndexOf(name) };
            Engine.operations.Add(operation);
            return operation;
        }

        /// <summary>Nothing is opened: there is no browser and no network.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.HasQuit = true;
        }
    }

    /// <summary>
    /// Progress is 0.9 from the frame after the load began; while allowSceneActivation is false it
    /// waits there, and once true the scene loads at the end of the next frame.
    /// </summary>
    public class AsyncOperation
    {
        internal int level;
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360f + 360f) % 360f;
            if (delta > 180f)
            {
                delta -= 360f;
            }
            return a + delta * Math.Clamp(t, 0f, 1f);
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max)
        {
            return min < max ? generator.Next(min, max) : min;
        }
    }

    /// <summary>A sphere of radius round its object.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class CharacterController : Collider
    {
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 ray = direction.normalized;
            foreach (Collider collider in Engine.Colliders())
            {
                Vector3 fromCenter = origin - collider.transform.position;
                float b = Vector3.Dot(fromCenter, ray);
                float c = Vector3.Dot(fromCenter, fromCenter) - collider.radius * collider.radius;
                float discriminant = b * b - c;
                if (c <= 0 || discriminant < 0)
                {
                    continue;
                }
                float distance = -b - (float)Math.Sqrt(discriminant);
                if (distance >= 0 && distance <= maxDistance &&
                    (hitInfo.collider is null || distance < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = collider, distance = distance };
                }
            }
            return !(hitInfo.collider is null);
        }
    }

    /// <summary>Flat: every point of it stands at the terrain's own y.</summary>
    public class Terrain : Behaviour
    {
        public static Terrain activeTerrain
        {
            get { return Object.FindObjectOfType<Terrain>(); }
        }

        public float SampleHeight(Vector3 worldPosition)
        {
            return 0f;
        }
    }
}
