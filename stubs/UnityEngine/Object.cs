// Stand-in for Unity's engine: objects, components and the hierarchy, only as far as the scripts use them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        /// <summary>
        /// A destroyed GameObject takes its children and components with it and is gone from the loaded scene.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                foreach (var child in gameObject.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
                foreach (var component in gameObject.components)
                {
                    component.destroyed = true;
                }
                gameObject.transform.parent = null;
                Engine.objects.Remove(gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// As in Unity, a new GameObject belongs to the loaded scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// The components on this object and on all of its descendants.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = components.OfType<T>().ToList();
            foreach (var child in transform.children)
            {
                found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }

        /// <summary>
        /// Calls the method of that name, public or private, on each MonoBehaviour of this object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.GetType().GetMethod(methodName, Engine.Flags)?.Invoke(behaviour, new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        private Vector3 localPosition;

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

        /// <summary>
        /// The world position: a child moves with its parent.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }
}
