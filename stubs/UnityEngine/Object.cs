// Stand-in for Unity's Object: names, cloning, destruction at the end of the frame and lookup of live components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static Object Instantiate(Object original)
        {
            GameObject source = Source(original);
            return Place(source, source.transform.position, source.transform.rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)(Object)Place(Source(original), position, rotation);
        }

        /// <summary>
        /// Removes the object at the end of the frame; null is ignored.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        /// <summary>
        /// Removes the object at the end of the first frame that is t scaled seconds or more from now.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            GameObject target = obj as GameObject;
            if (target != null)
            {
                Engine.Doomed.Add(new KeyValuePair<GameObject, double>(target, Engine.Clock + t));
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.Live())
            {
                foreach (Component component in go.components)
                {
                    if (component is T found)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        static GameObject Source(Object original)
        {
            GameObject source = original as GameObject;
            if (source == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            return source;
        }

        static GameObject Place(GameObject source, Vector3 position, Quaternion rotation)
        {
            GameObject copy = source.Copy(null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.Awaken();
            return copy;
        }
    }
}
