// Host side of the Unity stand-in (not Unity's API): what Unity's player does around the scripts. It loads a
// level, keeps the scene's objects, and runs the frames in Unity's order: Awake and OnEnable, Start, FixedUpdate
// with the physics step, Update, due Invoke calls and coroutines, LateUpdate, then due destroys. Time is
// simulated: one fixed step of 0.02 s a frame, scaled by Time.timeScale.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FrameSeconds = 0.02f;
        const double Eps = 1e-6;
        static readonly List<GameObject> scene = new List<GameObject>(), pending = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(GameObject target, double due)> destroys = new List<(GameObject, double)>();
        static double now;
        static bool building;
        public static readonly List<Exception> errors = new List<Exception>();

        internal static List<GameObject> Scene() { return scene; }

        internal static void Register(GameObject go)
        {
            scene.Add(go);
            pending.Add(go);
        }

        // Clears everything, kept objects and saved settings in memory too, as a new start of the player.
        public static void Reset()
        {
            foreach (var go in scene.ToArray()) DestroyNow(go);
            scene.Clear();
            pending.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            errors.Clear();
            Physics2D.Clear();
            Input.held.Clear();
            Input.released.Clear();
            now = 0;
            Time.time = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            // Reseeding with 1 makes every run draw the same numbers, whereas Unity seeds its
            // generator differently at each launch.
            Random.source = new System.Random(1);
            Handheld.vibrations = 0;
            Advertisement.Reset();
        }

        // Unloads the scene but the objects kept by DontDestroyOnLoad, then lets build make the new one, as the
        // scene file would: the fields set first, Awake and the rest at the next frame.
        public static void LoadLevel(string name, Action build)
        {
            foreach (var go in scene.ToArray())
                if (!go.keep && go.transform.parent == null) DestroyNow(go);
            Application.loadedLevelName = name;
            building = true;
            try { build(); }
            finally { building = false; }
        }

        // Takes the object out of the scene: an asset to Instantiate from.
        public static void Prefab(GameObject go)
        {
            go.transform.Walk(t =>
            {
                t.gameObject.prefab = true;
                scene.Remove(t.gameObject);
                pending.Remove(t.gameObject);
            });
        }

        public static void Press(KeyCode key) { Input.held.Add(key); }

        public static void Release(KeyCode key)
        {
            if (Input.held.Remove(key)) Input.released.Add(key);
        }

        public static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = FrameSeconds * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;
            foreach (var go in scene)
                foreach (var c in go.components)
                    if (c is Animator a) a.ConsumeTriggers();
            foreach (var go in pending.ToArray()) Refresh(go);
            pending.Clear();
            bool any;
            do
            {
                any = false;
                foreach (var b in Behaviours())
                    if (!b.started)
                    {
                        b.started = any = true;
                        Messages.Send(b, "Start");
                    }
            } while (any);
            // FixedUpdate and the physics step run exactly once a frame, or not at all when
            // timeScale is 0, whereas Unity may run them several times or not at all in one frame.
            if (Time.deltaTime > 0)
            {
                Broadcast("FixedUpdate");
                Physics2D.Step(Time.deltaTime);
            }
            Broadcast("Update");
            foreach (var call in invokes.ToArray())
                if (call.due <= now + Eps)
                {
                    invokes.Remove(call);
                    if (!call.target.destroyed) Messages.Send(call.target, call.method);
                }
            foreach (var c in coroutines.ToArray())
            {
                if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (Time.frameCount >= c.resumeFrame && now >= c.resumeTime - Eps) Step(c);
            }
            Broadcast("LateUpdate");
            Input.released.Clear();
            foreach (var d in destroys.ToArray())
                if (d.due <= now + Eps)
                {
                    destroys.Remove(d);
                    DestroyNow(d.target);
                }
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in scene.ToArray())
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is MonoBehaviour b && b.enabled && b.awoken && !b.destroyed) list.Add(b);
            return list;
        }

        static void Broadcast(string message)
        {
            foreach (var b in Behaviours())
                if (b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Messages.Send(b, message);
        }

        // Awake, OnEnable and OnDisable as the object's activity and the behaviours' enabled flags now stand.
        internal static void Refresh(GameObject root)
        {
            if (building) return;
            root.transform.Walk(t =>
            {
                var go = t.gameObject;
                if (go.prefab || go.destroyed) return;
                var active = go.activeInHierarchy;
                foreach (var c in go.components.ToArray())
                {
                    if (!(c is MonoBehaviour b)) continue;
                    if (active && !b.awoken)
                    {
                        b.awoken = true;
                        Messages.Send(b, "Awake");
                    }
                    if (active && b.enabled && !b.onEnabled)
                    {
                        b.onEnabled = true;
                        Messages.Send(b, "OnEnable");
                    }
                    else if ((!active || !b.enabled) && b.onEnabled)
                    {
                        b.onEnabled = false;
                        Messages.Send(b, "OnDisable");
                    }
                    if (!active) coroutines.RemoveAll(r => r.owner == b);
                }
            });
        }

        internal static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                c.done = true;
                Fail(e);
                return;
            }
            c.resumeFrame = Time.frameCount + 1;
            c.resumeTime = c.routine.Current is WaitForSeconds w ? now + w.seconds : 0;
            if (!coroutines.Contains(c)) coroutines.Add(c);
        }

        internal static void StopCoroutine(System.Collections.IEnumerator routine)
        {
            coroutines.RemoveAll(c => c.routine == routine);
        }

        internal static void Invoke(MonoBehaviour target, string method, float time)
        {
            invokes.Add((target, method, now + time));
        }

        internal static void ScheduleDestroy(GameObject go, float t)
        {
            destroys.Add((go, now + t));
        }

        static void DestroyNow(GameObject root)
        {
            if (root.destroyed) return;
            root.transform.Walk(t =>
            {
                foreach (var c in t.gameObject.components.ToArray())
                    if (c is MonoBehaviour b)
                    {
                        if (b.onEnabled) Messages.Send(b, "OnDisable");
                        if (b.awoken) Messages.Send(b, "OnDestroy");
                    }
            });
            root.transform.Walk(t =>
            {
                t.gameObject.destroyed = true;
                foreach (var c in t.gameObject.components) c.destroyed = true;
                scene.Remove(t.gameObject);
            });
            root.transform.parent?.children.Remove(root.transform);
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var building0 = building;
            building = true;
            var root = CloneTree(original, null, map);
            foreach (var pair in map)
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            root.name = original.name + "(Clone)";
            root.transform.position = position;
            root.transform.rotation = rotation;
            building = building0;
            Refresh(root);
            return root;
        }

        static GameObject CloneTree(GameObject from, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(from.name) { tag = from.tag, layer = from.layer };
            go.transform.parent = parent;
            if (!from.activeSelf) go.SetActive(false);
            map[from] = go;
            map[from.transform] = go.transform;
            foreach (var c in from.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType());
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in from.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        // Copies what Unity would serialize: public fields of the scripts, and the engine components' state.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var type = from.GetType(); type != typeof(Object); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private script fields are skipped even when they are marked SerializeField,
                    // which Unity would copy.
                    if (f.IsNotSerialized || f.IsInitOnly || (!f.IsPublic && type.Assembly != typeof(Object).Assembly)) continue;
                    var value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out var mapped)) value = mapped;
                    // Arrays and lists reach the clone as the same object, whereas Unity's
                    // Instantiate gives the clone its own copy.
                    f.SetValue(to, value);
                }
        }

        internal static void Fail(Exception e)
        {
            errors.Add(e);
            Console.Error.WriteLine(e);
        }
    }
}
