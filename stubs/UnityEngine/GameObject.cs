// Stand-in for the Unity engine (not Unity's code): GameObject, Transform and RectTransform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform { get; internal set; }
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)Add(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform));
            Host.roots.Add(this);
            foreach (Type t in components)
            {
                if (t != typeof(RectTransform)) Add(t);
            }
        }

        public GameObject gameObject { get { return this; } }
        internal bool activeInHierarchy { get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>The legacy flag: reads activeInHierarchy, writes SetActive.</summary>
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was) Host.Disable(this, true);
            else Host.Enable(this);
        }

        public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }

        internal Component Add(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour && transform != null && activeInHierarchy) Host.Wake((MonoBehaviour)c);
            return c;
        }

        /// <summary>Calls the named method of each script on this object, with arg where it takes one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool found = false;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour && Host.Method(c.GetType(), methodName) != null)
                {
                    found = true;
                    Host.Call((MonoBehaviour)c, methodName, value);
                }
            }
            if (!found) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>Finds an active object by name, or by a path from a root object.</summary>
        public static GameObject Find(string name)
        {
            int slash = name.IndexOf('/');
            foreach (GameObject go in Host.Active())
            {
                if (slash < 0 && go.name == name) return go;
                if (slash > 0 && go.transform.parent is null && go.name == name.Substring(0, slash))
                {
                    Transform t = go.transform.Find(name.Substring(slash + 1));
                    return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
                }
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no object carries gives null, as in Unity, but in this stub a tag that
            // was never defined also gives null, unlike Unity, which throws.
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in Host.Active())
            {
                if (go.tag == tag) found.Add(go);
            }
            return found.ToArray();
        }
    }

    public enum Space { Self }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>Setting the parent keeps the local position and rotation.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            // Assigning a parent here keeps the local position and rotation, so the object moves
            // with its new parent, unlike Unity, which keeps the world position and rotation and
            // recomputes the local ones.
            set
            {
                if (parentTransform is null) Host.roots.Remove(gameObject);
                else parentTransform.children.Remove(this);
                parentTransform = value;
                if (value is null) Host.roots.Add(gameObject);
                else value.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parent is null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent is null ? value : parent.rotation.Inverse() * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent is null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent is null ? value : parent.rotation.Inverse() * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        /// <summary>Finds a child by name or path, active or not.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t is null) return null;
            }
            return t;
        }

        public Transform GetChild(int index) { return children[index]; }

        public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z, Space.Self); }

        /// <summary>Turns about the object's own axes.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) { position += rotation * translation; }

        internal Transform CloneTree(GameObject go)
        {
            Transform t = (Transform)Copy();
            t.gameObject = go;
            t.parentTransform = null;
            t.children = new List<Transform>();
            return t;
        }
    }

    public class RectTransform : Transform { }
}
