// Stand-in for the Unity engine (not Unity's code): the base object, components and behaviours.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be cloned here: a component fails the cast, whereas Unity
            // clones the component's GameObject and returns the copy's component.
            return (T)(Object)Host.Instantiate((GameObject)(Object)original, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)(Object)Host.Instantiate((GameObject)(Object)original, position, rotation);
        }

        /// <summary>Destroys the GameObject at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // A component fails the cast here, whereas Unity destroys just that component; this
            // stub also has no delay argument.
            Host.destroyQueue.Add((GameObject)obj);
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (GameObject go in Host.Active())
            {
                T c = go.GetComponent<T>();
                if (c != null) return c;
            }
            return null;
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = !(a is null) && !a.destroyed, aliveB = !(b is null) && !b.destroyed;
            return aliveA || aliveB ? ReferenceEquals(a, b) : true;
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object b && this == b; }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the named IEnumerator method up to its first yield; the host resumes it.</summary>
        public void StartCoroutine(string methodName)
        {
            Host.StartRoutine(this, (IEnumerator)Host.Call(this, methodName));
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
