// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Gone(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        internal Object Copy() => (Object)MemberwiseClone();

        public static void Destroy(Object o) => Host.Destroy(o, false);
        public static void DestroyImmediate(Object o) => Host.Destroy(o, true);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = Host.Clone(original, null, position - original.transform.position);
            clone.name = original.name + "(Clone)";
            clone.transform.rotation = rotation;
            Host.Awaken(clone);
            return clone;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Host.Live().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
            var typed = (Object[])Array.CreateInstance(type, found.Length);
            Array.Copy(found, typed, found.Length);
            return typed;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.Join(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Host.Awaken(this);
        }

        /// <summary>
        /// Unlike Unity, adding a component here runs no Awake or OnEnable, and the type must have
        /// a parameterless constructor.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Host.Live().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// A tag that no object uses gives null here whether or not it is defined, while Unity
        /// throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.Live().FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        // What `show` prints of this component, or null.
        internal virtual string Show() => null;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Host.StopCoroutines(this);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.InvokeRepeating(this, methodName, time, repeatRate);
    }

    public class Transform : Component
    {
        Vector3 pos;
        Transform up;
        internal bool placed;
        internal List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;

        /// <summary>
        /// Setting the position moves only this transform: children keep their stored positions,
        /// whereas in Unity they move with the parent.
        /// </summary>
        public Vector3 position { get => pos; set { pos = value; placed = true; } }
        public Vector3 forward => rotation * Vector3.forward;

        public Transform parent
        {
            get => up;
            set { up?.children.Remove(this); up = value; value?.children.Add(this); }
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }
}
