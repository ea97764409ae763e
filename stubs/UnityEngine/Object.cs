// Stand-in for the Unity engine: objects, components and the transform hierarchy.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only game objects can be passed, because a component fails the cast; Unity's Destroy
        /// also removes single components.
        /// </summary>
        public static void Destroy(Object o) => Engine.doomed.Add((GameObject)o);

        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;

        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live.SelectMany(o => o.GetComponents<T>()).ToArray();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var g = original as GameObject ?? ((Component)(Object)original).gameObject;
            var c = g.Clone(null);
            c.name += "(Clone)";
            // The clone is always made active, unlike Unity, which keeps the original's active
            // state.
            c.SetActive(true);
            c.transform.position = position;
            c.transform.rotation = rotation;
            return (T)(original is Component k ? c.components[g.components.IndexOf(k)] : (Object)c);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            if (c is Transform && components.Count > 0) components[0] = c;
            else components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SendMessage(string method, object value)
        {
            foreach (var b in GetComponents<MonoBehaviour>()) Engine.Call(b, method, value);
        }

        public static GameObject Find(string name) => Engine.Live.FirstOrDefault(o => o.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live.Where(o => o.tag == tag).ToArray();

        internal GameObject Clone(Transform parent)
        {
            var c = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            c.components = components.Select(x => x.Copy(c)).ToList();
            c.transform.parent = parent;
            foreach (var t in transform.children) t.gameObject.Clone(c.transform);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public void SendMessage(string method, object value) => gameObject.SendMessage(method, value);

        internal virtual Component Copy(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        Vector3 worldPosition;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get => worldPosition;
            set
            {
                // Moving a transform moves its children by the same offset, but unlike Unity,
                // rotation and scale are not passed down to them.
                foreach (var c in children) c.position += value - worldPosition;
                worldPosition = value;
            }
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        internal override Component Copy(GameObject owner)
        {
            var t = (Transform)base.Copy(owner);
            t.parentTransform = null;
            t.children = new List<Transform>();
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 pivot, anchorMin, anchorMax, anchoredPosition, sizeDelta;
    }
}
