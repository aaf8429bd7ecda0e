// Plain stand-in for the Unity engine: objects, components and behaviours. Nothing is rendered;
// what the scripts read back is kept as state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal string objName;
        [NonSerialized] internal bool destroyed;

        public virtual string name
        {
            get { return objName; }
            set { objName = value; }
        }

        internal virtual bool IsDestroyed
        {
            get { return destroyed; }
        }

        /// <summary>A destroyed object counts as null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.IsDestroyed;
            bool bNull = b is null || b.IsDestroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other is null && this == null;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>Copies the object, its children and its components with their fields.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject original is passed on: for a component original, as GameObject
            // gives null, unlike Unity, which copies the component's whole object and returns the
            // matching component of the copy.
            return Engine.Clone(original as GameObject, position, rotation) as T;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Engine.destroyQueue.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.Newest())
            {
                T found = go.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool asset;
        [NonSerialized] internal bool active = true;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            objName = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                return active && !asset && !destroyed &&
                       (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
            {
                Engine.ActivationChanged(this, activeInHierarchy);
            }
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
            {
                Engine.Activate(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found && !component.destroyed)
                {
                    return found;
                }
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            return Engine.Newest().FirstOrDefault(go => go.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag is never checked against a list of defined tags, so an unknown one just finds
            // nothing and gives null, unlike Unity, which throws for a tag that is not defined.
            return Engine.Newest().FirstOrDefault(go => go.tag == tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }

        /// <summary>
        /// Calls the method on every MonoBehaviour of the object; one that returns IEnumerator is
        /// started as a coroutine.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                var method = Engine.FindMethod(behaviour.GetType(), methodName);
                if (method == null)
                {
                    continue;
                }
                received = true;
                var parameters = method.GetParameters();
                if (parameters.Length == 1 && !parameters[0].ParameterType.IsInstanceOfType(value))
                {
                    Console.WriteLine("Failed to call function " + methodName + " of class " + behaviour.GetType().Name +
                                      ": a " + (value == null ? "missing value" : value.GetType().Name) +
                                      " does not fit its " + parameters[0].ParameterType.Name + " parameter");
                    continue;
                }
                object result = Engine.Call(behaviour, method, parameters.Length == 1 ? new[] { value } : null);
                if (result is IEnumerator routine)
                {
                    behaviour.StartCoroutine(routine);
                }
            }
            if (!received)
            {
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        internal override bool IsDestroyed
        {
            get { return destroyed || owner.destroyed; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public void SendMessage(string methodName, object value = null)
        {
            owner.SendMessage(methodName, value);
        }
    }

    /// <summary>Position and rotation are kept per object, in world space.</summary>
    public class Transform : Component, IEnumerable
    {
        /// <summary>
        /// A plain stored value: moving or turning a parent leaves its children where they are,
        /// unlike Unity, where children follow their parent.
        /// </summary>
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        /// <summary>The example sets each parent once, as it builds a scene.</summary>
        public void SetParent(Transform newParent)
        {
            // The old parent keeps this transform among its children, and a null parent throws
            // NullReferenceException, unlike Unity, which moves the child to the new parent and
            // takes null to unparent it.
            parentTransform = newParent;
            newParent.children.Add(this);
        }

        /// <summary>The children, as Unity's foreach over a Transform gives them.</summary>
        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: setting it calls no OnEnable or OnDisable, unlike Unity, where enabled is
        /// a property that calls them.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;
        [NonSerialized] internal List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs the routine to its first yield at once; the rest follows frame by frame.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine };
            if (Engine.Advance(this, coroutine))
            {
                coroutines.Add(coroutine);
            }
            return coroutine;
        }

        /// <summary>Starts the behaviour's own method of that name; StopCoroutine(name) stops it.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            var coroutine = StartCoroutine((IEnumerator)Engine.Call(this, Engine.FindMethod(GetType(), methodName), null));
            coroutine.name = methodName;
            return coroutine;
        }

        public void StopCoroutine(string methodName)
        {
            coroutines.RemoveAll(coroutine => coroutine.name == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal string name;
        internal int frame;
        internal double until;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
