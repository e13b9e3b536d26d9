/*
 * The host's part that Unity's player does, apart from the Unity names: scenes registered in build
 * order with the code that builds them, one frame at a time, keys, trigger contacts and quitting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityHost
{
    public static class Engine
    {
        public static List<GameObject> Objects { get; private set; } = new();
        public static readonly List<string> Names = new();
        public static string Scene;
        public static bool Quit;
        internal static string Pending;
        internal static readonly HashSet<KeyCode> Keys = new();
        static readonly Dictionary<string, Action> builders = new();
        static readonly HashSet<MonoBehaviour> awoken = new(), started = new();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new();
        static readonly List<(MonoBehaviour owner, string method, double due, float rate)> invokes = new();
        static double now;

        public static void AddScene(string name, Action build)
        {
            if (!builders.ContainsKey(name)) Names.Add(name);
            builders[name] = build;
        }

        // Destroys the current scene's objects and builds the named one.
        public static void Load(string name)
        {
            foreach (var o in Objects)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            Objects = new();
            awoken.Clear();
            started.Clear();
            routines.Clear();
            invokes.Clear();
            Pending = null;
            Scene = name;
            builders[name]();
        }

        // Takes an object out of the scene, as a prefab asset that Instantiate copies.
        public static GameObject Prefab(GameObject o)
        {
            Objects.Remove(o);
            return o;
        }

        public static void Press(KeyCode key) => Keys.Add(key);

        public static void Touch(GameObject o, Collider other) => Each(o, b => Call(b, "OnTriggerEnter", other));

        // Runs one frame of 1/60 s; true when it ended with a scene load.
        public static bool Frame()
        {
            Time.deltaTime = Time.timeScale / 60f;
            now += Time.deltaTime;
            // Awake and Start wait for the next Frame here, so a script made by a scene builder or
            // by Instantiate gets Awake then, not at creation as in Unity.
            All(b => { if (awoken.Add(b)) Call(b, "Awake"); });
            All(b => { if (started.Add(b)) Call(b, "Start"); });
            All(b => Call(b, "Update"));
            var dueRoutines = routines.FindAll(r => r.due <= now);
            routines.RemoveAll(r => r.due <= now);
            dueRoutines.ForEach(r => Resume(r.owner, r.routine));
            var dueInvokes = invokes.FindAll(i => i.due <= now);
            invokes.RemoveAll(i => i.due <= now);
            foreach (var i in dueInvokes)
            {
                if (i.rate > 0) invokes.Add(i with { due = i.due + i.rate });
                Call(i.owner, i.method);
            }
            All(b => Call(b, "LateUpdate"));
            Keys.Clear();
            if (Pending == null) return false;
            Load(Pending);
            return true;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            // A yield of anything but WaitForSeconds is due at once, so a routine started before
            // the coroutine step resumes in that same frame, where Unity waits for the next.
            if (routine.MoveNext()) routines.Add((owner, routine, now + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        internal static void Later(MonoBehaviour owner, string method, float delay, float rate) => invokes.Add((owner, method, now + delay, rate));

        static void All(Action<MonoBehaviour> act) => Objects.ToList().ForEach(o => Each(o, act));

        static void Each(GameObject o, Action<MonoBehaviour> act)
        {
            if (o.activeSelf) o.components.OfType<MonoBehaviour>().ToList().ForEach(act);
        }

        static void Call(MonoBehaviour b, string method, params object[] args) =>
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}
