// Plain stand-in for the Unity engine: the host's side. The example registers the scenes, loads
// one and steps the frames; the lifecycle, coroutines, triggers, deferred destroys and scene
// loads happen here, as Unity orders them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly SortedDictionary<int, KeyValuePair<string, Action>> scenes =
            new SortedDictionary<int, KeyValuePair<string, Action>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
        static bool building;
        internal static int pendingLevel = -1;
        internal static int frame;
        internal static double time;
        internal static int loadedLevel;
        internal static string loadedLevelName = "";

        /// <summary>True once Application.Quit was called.</summary>
        public static bool HasQuit { get; internal set; }

        /// <summary>Registers a scene by build index and name with the method that builds it.</summary>
        public static void AddScene(int index, string name, Action build)
        {
            scenes[index] = new KeyValuePair<string, Action>(name, build);
        }

        internal static int IndexOf(string name)
        {
            foreach (var scene in scenes)
            {
                if (scene.Value.Key == name)
                {
                    return scene.Key;
                }
            }
            throw new ArgumentException("Scene '" + name + "' is not registered");
        }

        /// <summary>Turns an object into a prefab: never in the scene's play, only a source for Instantiate.</summary>
        public static void Prefab(GameObject template)
        {
            template.asset = true;
        }

        /// <summary>The key reads as pressed during the next frame.</summary>
        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>The scene's objects without a parent, oldest first.</summary>
        public static IEnumerable<GameObject> Roots
        {
            get { return objects.Where(go => !go.asset && go.transform.parent is null).ToList(); }
        }

        public static IEnumerable<KeyValuePair<string, object>> Prefs
        {
            get { return PlayerPrefs.values; }
        }

        /// <summary>Forgets the scene, the saved preferences and the clock, as a new run would.</summary>
        public static void Reset()
        {
            Unload();
            PlayerPrefs.DeleteAll();
            operations.Clear();
            pressed.Clear();
            pendingLevel = -1;
            frame = 0;
            time = 0;
            Time.timeScale = 1;
            RenderSettings.skybox = null;
            HasQuit = false;
        }

        /// <summary>Destroys every object of the scene and builds the scene of that index.</summary>
        public static void Load(int index)
        {
            Unload();
            loadedLevel = index;
            loadedLevelName = scenes[index].Key;
            building = true;
            try
            {
                scenes[index].Value();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.ToList())
            {
                Awaken(go);
            }
        }

        static void Unload()
        {
            foreach (GameObject go in objects)
            {
                Kill(go);
            }
            objects.Clear();
            destroyQueue.Clear();
            touching.Clear();
        }

        static void Kill(GameObject go)
        {
            // Destroying here only marks the object and drops its coroutines, and no OnDisable or
            // OnDestroy is called. Unity, by contrast, calls both on each behaviour of a destroyed
            // active object.
            go.destroyed = true;
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>())
            {
                behaviour.coroutines.Clear();
            }
        }

        static void Awaken(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.awoken)
                {
                    Activate(behaviour);
                }
            }
        }

        /// <summary>
        /// One frame of 1/60 s: triggers, Start, the player's input (as Unity's event system
        /// handles it, before the other Updates), Update, coroutines, LateUpdate, then the end of the frame.
        /// </summary>
        public static void Step(Action input = null)
        {
            frame++;
            // Each frame is exactly 1/60 s scaled by timeScale, so one second of game time is
            // always 60 frames. In Unity, deltaTime follows the measured frame time.
            Time.deltaTime = Time.timeScale / 60f;
            time += Time.deltaTime;
            Triggers();
            var live = Behaviours();
            foreach (MonoBehaviour behaviour in live)
            {
                if (!behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            try
            {
                input?.Invoke();
            }
            catch (Exception e)
            {
                Report(e);
            }
            foreach (MonoBehaviour behaviour in live)
            {
                if (behaviour.started && Runs(behaviour))
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                foreach (Coroutine coroutine in behaviour.coroutines.ToList())
                {
                    if (!behaviour.coroutines.Contains(coroutine) || frame < coroutine.frame ||
                        coroutine.routine.Current is WaitForSeconds && (Time.timeScale == 0 || time + 1e-6 < coroutine.until))
                    {
                        continue;
                    }
                    if (!Advance(behaviour, coroutine))
                    {
                        behaviour.coroutines.Remove(coroutine);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in live)
            {
                if (behaviour.started && Runs(behaviour))
                {
                    Call(behaviour, "LateUpdate");
                }
            }
            pressed.Clear();
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (Object obj in destroyQueue.ToList())
            {
                if (obj is GameObject go)
                {
                    foreach (GameObject part in Subtree(go))
                    {
                        Kill(part);
                        objects.Remove(part);
                    }
                    go.transform.parent?.children.Remove(go.transform);
                }
                else if (obj is Component component)
                {
                    // A single component works the same way: it is removed at once with no
                    // OnDestroy, which Unity would call.
                    component.destroyed = true;
                    component.gameObject.components.Remove(component);
                    (component as MonoBehaviour)?.coroutines.Clear();
                }
            }
            destroyQueue.Clear();
            foreach (AsyncOperation operation in operations.ToList())
            {
                // A load reaches 0.9 by the first frame end and finishes at a later one once
                // allowSceneActivation is true. Unity's progress instead grows with the real
                // loading work.
                if (operation.progress >= 0.9f && operation.allowSceneActivation)
                {
                    operations.Remove(operation);
                    operation.progress = 1f;
                    operation.isDone = true;
                    pendingLevel = operation.level;
                }
                else
                {
                    operation.progress = 0.9f;
                }
            }
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                Load(level);
            }
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return !behaviour.IsDestroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>Active objects, newest first: the order in which the finds look.</summary>
        internal static IEnumerable<GameObject> Newest()
        {
            for (int i = objects.Count - 1; i >= 0; i--)
            {
                if (objects[i].activeInHierarchy)
                {
                    yield return objects[i];
                }
            }
        }

        static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
            {
                foreach (GameObject part in Subtree(child.gameObject))
                {
                    yield return part;
                }
            }
        }

        internal static IEnumerable<Collider> Colliders()
        {
            return objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<Collider>()).Where(c => c.enabled).ToList();
        }

        /// <summary>Sends OnTriggerEnter when two colliders, one a trigger, begin to overlap, and OnTriggerExit when they part.</summary>
        static void Triggers()
        {
            var colliders = Colliders().ToList();
            var now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Colliders count as spheres of their radius around the object's position, and
                    // any pair with one trigger qualifies. Unity uses each collider's true shape,
                    // needs a Rigidbody on one side and also sends OnTriggerStay, which is not
                    // sent here.
                    if ((a.isTrigger || b.isTrigger) &&
                        Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                    {
                        var pair = Tuple.Create(a, b);
                        now.Add(pair);
                        if (!touching.Contains(pair))
                        {
                            Touch(a, b, "OnTriggerEnter");
                        }
                    }
                }
            }
            foreach (var pair in touching)
            {
                if (!now.Contains(pair) && colliders.Contains(pair.Item1) && colliders.Contains(pair.Item2))
                {
                    Touch(pair.Item1, pair.Item2, "OnTriggerExit");
                }
            }
            touching = now;
        }

        static void Touch(Collider a, Collider b, string message)
        {
            foreach (MonoBehaviour behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Call(behaviour, message, b);
            }
            foreach (MonoBehaviour behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Call(behaviour, message, a);
            }
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            if (building)
            {
                return;
            }
            foreach (GameObject part in Subtree(go).ToList())
            {
                if (part.activeInHierarchy != active)
                {
                    continue;
                }
                foreach (MonoBehaviour behaviour in part.components.OfType<MonoBehaviour>().ToList())
                {
                    if (active)
                    {
                        Activate(behaviour);
                    }
                    else
                    {
                        // Deactivation here only stops coroutines and calls no OnDisable, whereas
                        // Unity calls OnDisable on each behaviour that goes inactive.
                        behaviour.coroutines.Clear();
                    }
                }
            }
        }

        /// <summary>Awake the first time, then OnEnable.</summary>
        internal static void Activate(MonoBehaviour behaviour)
        {
            if (building)
            {
                return;
            }
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
            {
                Call(behaviour, "OnEnable");
            }
        }

        /// <summary>The behaviour's own method of that name, whatever its access.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                                          BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
                }
                methods[key] = method;
            }
            return method;
        }

        static void Call(MonoBehaviour behaviour, string name, object argument = null)
        {
            MethodInfo method = FindMethod(behaviour.GetType(), name);
            if (method != null)
            {
                Call(behaviour, method, method.GetParameters().Length == 1 ? new[] { argument } : null);
            }
        }

        /// <summary>An exception is printed and the frame goes on, as in Unity.</summary>
        internal static object Call(MonoBehaviour behaviour, MethodInfo method, object[] arguments)
        {
            try
            {
                return method.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        internal static void Report(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }

        /// <summary>Runs the coroutine to its next yield; false once it has ended.</summary>
        internal static bool Advance(MonoBehaviour behaviour, Coroutine coroutine)
        {
            try
            {
                if (!coroutine.routine.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
            coroutine.frame = frame + 1;
            if (coroutine.routine.Current is WaitForSeconds wait)
            {
                coroutine.until = time + wait.seconds;
            }
            return true;
        }

        /// <summary>Copies the object, its children and its components with their fields, at that place.</summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            Vector3 offset = position - original.transform.position;
            foreach (var pair in map)
            {
                if (pair.Value is Transform t)
                {
                    t.position += offset;
                }
            }
            copy.transform.rotation = rotation;
            foreach (GameObject go in Subtree(copy).ToList())
            {
                Awaken(go);
            }
            return copy;
        }

        static GameObject CopyTree(GameObject original, GameObject parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(parent is null ? original.name + "(Clone)" : original.name);
            copy.tag = original.tag;
            copy.active = original.activeSelf;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components.Skip(1))
            {
                var added = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.Attach(added);
                map[component] = added;
            }
            if (!(parent is null))
            {
                copy.transform.parentTransform = parent.transform;
                parent.transform.children.Add(copy.transform);
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, copy, map);
            }
            return copy;
        }

        static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                        BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every instance field is copied, private ones too, unless it is marked
                    // NonSerialized, whereas Unity's Instantiate copies only serialized fields.
                    // Arrays and other reference values are shared with the original here, while
                    // Unity gives the copy its own serialized arrays and lists.
                    if (field.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }
                    object value = field.GetValue(source);
                    if (value is Object obj && map.TryGetValue(obj, out Object mapped))
                    {
                        value = mapped;
                    }
                    field.SetValue(target, value);
                }
            }
        }
    }
}
