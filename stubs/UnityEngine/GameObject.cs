// Stand-in for Unity's GameObject: a named, tagged node of the scene holding its components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        /// <summary>
        /// A new object in the scene (HOST). A Transform type among the components replaces its Transform; each
        /// other component is added in order, its Awake run at once.
        /// </summary>
        public GameObject(string name, params Type[] components)
            : this(name, components.FirstOrDefault(type => typeof(Transform).IsAssignableFrom(type)) ?? typeof(Transform), true)
        {
            foreach (Type type in components.Where(type => !typeof(Transform).IsAssignableFrom(type)))
            {
                Engine.Call(Attach(type) as MonoBehaviour, "Awake");
            }
        }

        internal GameObject(string name, Type transformType, bool inScene)
        {
            this.name = name;
            transform = (Transform)Attach(transformType);
            if (inScene)
            {
                Engine.Objects.Add(this);
            }
        }

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Adds a component and runs its Awake (HOST).
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            T component = (T)Attach(typeof(T));
            Engine.Call(component as MonoBehaviour, "Awake");
            return component;
        }

        /// <summary>
        /// The first component assignable to T, Transform included.
        /// </summary>
        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Calls the method on every MonoBehaviour of this object that has it (HOST: contacts and clicks).
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Call(behaviour, methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.Live().FirstOrDefault(go => go.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Live().Where(go => go.tag == tag).ToArray();
        }

        internal Component Attach(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A copy in the scene of this object, its children and components, under the parent given.
        /// </summary>
        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name, transform.GetType(), true);
            copy.tag = tag;
            copy.activeSelf = activeSelf;
            copy.transform.parent = parent;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components.Where(component => !(component is Transform)))
            {
                component.Twin(copy);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }

        internal void Awaken()
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Call(behaviour, "Awake");
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Awaken();
            }
        }
    }
}
