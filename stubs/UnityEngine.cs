/*
 * Stand-in for the Unity engine's UnityEngine namespace, which is not on these machines: only the
 * members the game's scripts call, kept as plain values, with scenes and frames run by UnityHost.Engine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityHost;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        // Copies the object and its components into the current scene; fields of the copies that
        // pointed at the original or its components point at the copy's.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            var map = new Dictionary<object, object> { [original] = copy, [original.transform] = copy.transform };
            foreach (var c in original.components.Where(c => c is not Transform))
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var k in copy.components)
                for (var t = k.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(k) is object v && map.TryGetValue(v, out var n)) f.SetValue(k, n);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public void SetActive(bool value) => active = value;
        /// <summary>
        /// Any string works as a tag here, while Unity reports an error for a tag not defined in
        /// its tag list.
        /// </summary>
        public bool CompareTag(string t) => tag == t;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            // The name is copied when the component is added, so renaming the object later leaves
            // it behind, unlike Unity, where a component's name is its object's.
            c.name = name;
            components.Add(c);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.active && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Returns nothing, where Unity's StartCoroutine returns a Coroutine that StopCoroutine can
        /// take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
        public void Invoke(string methodName, float time) => Engine.Later(this, methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Later(this, methodName, time, repeatRate);
        public static void print(object message) => Console.WriteLine(message);
    }

    public class ScriptableObject : Object { }
    public class Texture2D : Object { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public void Translate(Vector3 translation) => position = position + rotation * translation;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new(0, 1, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        // Turns the direction and blends the length; straight blend when either is zero or they are in line.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float la = a.magnitude, lb = b.magnitude;
            float angle = la * lb == 0 ? 0 : MathF.Acos(Math.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / (la * lb), -1f, 1f));
            if (angle < 1e-4f || MathF.PI - angle < 1e-4f) return a + (b - a) * t;
            float s = MathF.Sin(angle);
            var direction = a * (MathF.Sin((1 - t) * angle) / s / la) + b * (MathF.Sin(t * angle) / s / lb);
            return direction * (la + (lb - la) * t);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new(0, 0, 0, 1);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            var t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1, ka = 1 - t, kb = t;
            dot *= sign;
            if (dot < 0.9995f)
            {
                float angle = MathF.Acos(dot), s = MathF.Sin(angle);
                ka = MathF.Sin((1 - t) * angle) / s;
                kb = MathF.Sin(t * angle) / s;
            }
            kb *= sign;
            var r = new Quaternion(ka * a.x + kb * b.x, ka * a.y + kb * b.y, ka * a.z + kb * b.z, ka * a.w + kb * b.w);
            float n = MathF.Sqrt(r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w);
            return new(r.x / n, r.y / n, r.z / n, r.w / n);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color green => new(0, 1, 0);
        public static Color white => new(1, 1, 1);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Engine.Frame sets this to timeScale / 60 on every frame, whatever real time passed,
        /// unlike Unity's measured frame time.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static void Quit() => Engine.Quit = true;
    }

    /// <summary>
    /// Only these three keys exist, with Unity's values for them.
    /// </summary>
    public enum KeyCode { None = 0, Space = 32, R = 114 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.Keys.Contains(key);
    }

    // Saved values, kept as "key<TAB>value" lines in PlayerPrefs.txt in the current folder.
    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in this file and written on every set or delete, where Unity keeps prefs in a
        /// platform store and writes them on Save or at quit.
        /// </summary>
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
            : new();

        static void Save() => File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "\t" + p.Value));
        static void Set(string key, float value) { Prefs[key] = value.ToString(CultureInfo.InvariantCulture); Save(); }

        public static float GetFloat(string key) => Prefs.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0;
        public static int GetInt(string key) => (int)GetFloat(key);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetInt(string key, int value) => Set(key, value);
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteKey(string key) { Prefs.Remove(key); Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
    }

    public static class Random
    {
        static readonly System.Random random = new();

        // From min up to but not including max; with the bounds reversed, above max up to and including min.
        public static int Range(int min, int max) => min <= max ? random.Next(min, max) : random.Next(max + 1, min + 1);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Collider : Component { public bool isTrigger; }
    public class BoxCollider : Collider { }
    public class Rigidbody : Component { public bool isKinematic; }
    public class SpringJoint : Component { }
    public class Camera : Component { public float fieldOfView = 60; }

    public class AudioSource : Component
    {
        /// <summary>
        /// Play, SetTrigger and Vibrate below only count or record calls, with no sound, animation
        /// or vibration, so the console and tests can read them.
        /// </summary>
        public int plays;
        public void Play() => plays++;
    }

    public class Animator : Component
    {
        public readonly List<string> triggers = new();
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class LineRenderer : Component
    {
        /// <summary>
        /// Fixed at two points, where Unity sizes the array by positionCount; an index above 1
        /// throws here.
        /// </summary>
        public readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public static class Handheld
    {
        public static int vibrations;
        public static void Vibrate() => vibrations++;
    }
}
