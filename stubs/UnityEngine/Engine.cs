// Stand-in for Unity's player loop (HOST): the loaded scene's objects, frames at 60 a second, coroutines,
// repeating invokes, destruction at the frame's end, and the scripts' messages called by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Routine
        {
            public MonoBehaviour Owner;
            public string Name;
            public IEnumerator Body;
            public int Frame;
            public double Until;
            public bool Done;
        }

        internal sealed class Repeat
        {
            public MonoBehaviour Owner;
            public string Name;
            public double Next;
            public float Rate;
        }

        const float FrameSeconds = 1f / 60f;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Routine> Routines = new List<Routine>();
        internal static readonly List<Repeat> Invokes = new List<Repeat>();
        internal static readonly List<KeyValuePair<GameObject, double>> Doomed = new List<KeyValuePair<GameObject, double>>();
        internal static double Clock;
        static double fixedClock;
        static int frame;

        /// <summary>
        /// Every object of the loaded scene, in the order made (HOST).
        /// </summary>
        public static IReadOnlyList<GameObject> Scene
        {
            get { return Objects; }
        }

        /// <summary>
        /// Runs frames for that many real seconds (HOST).
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameSeconds); i > 0; i--)
            {
                Frame();
            }
        }

        /// <summary>
        /// One frame (HOST): Start where due, physics steps, Update, invokes, coroutines, then destroys and the
        /// input reset.
        /// </summary>
        public static void Frame()
        {
            frame++;
            // Here deltaTime is always 1/60 s times timeScale; in Unity it follows the real time a
            // frame took.
            Time.deltaTime = FrameSeconds * Time.timeScale;
            Clock += Time.deltaTime;
            Time.time = (float)Clock;
            foreach (MonoBehaviour behaviour in Behaviours().Where(behaviour => !behaviour.started))
            {
                if (Runs(behaviour) && behaviour.enabled)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            while (fixedClock + Time.fixedDeltaTime <= Clock)
            {
                fixedClock += Time.fixedDeltaTime;
                Each("FixedUpdate");
            }
            Each("Update");
            foreach (Repeat repeat in Invokes.ToArray())
            {
                if (Runs(repeat.Owner) && Clock >= repeat.Next)
                {
                    repeat.Next += repeat.Rate;
                    Call(repeat.Owner, repeat.Name);
                }
            }
            foreach (Routine routine in Routines.ToArray())
            {
                // A routine on an inactive object only pauses here and goes on once the object is
                // active again; in Unity, deactivating the GameObject stops its coroutines.
                if (!routine.Done && Runs(routine.Owner) && frame >= routine.Frame && Clock >= routine.Until)
                {
                    Step(routine);
                }
            }
            foreach (KeyValuePair<GameObject, double> doomed in Doomed.ToArray())
            {
                if (Clock >= doomed.Value)
                {
                    Doomed.Remove(doomed);
                    Remove(doomed.Key);
                }
            }
            Routines.RemoveAll(routine => routine.Done || routine.Owner.gameObject.destroyed);
            Invokes.RemoveAll(repeat => repeat.Owner.gameObject.destroyed);
            Input.Clear();
        }

        internal static IEnumerable<GameObject> Live()
        {
            return Objects.Where(go => go.activeInHierarchy);
        }

        /// <summary>
        /// Destroys every object of the scene, with its coroutines and invokes.
        /// </summary>
        internal static void Clear()
        {
            foreach (GameObject go in Objects)
            {
                go.destroyed = true;
            }
            Objects.Clear();
            Routines.Clear();
            Invokes.Clear();
            Doomed.Clear();
        }

        internal static void Begin(MonoBehaviour owner, string name, IEnumerator body)
        {
            Routine routine = new Routine { Owner = owner, Name = name, Body = body };
            Routines.Add(routine);
            Step(routine);
        }

        /// <summary>
        /// Calls a script's method by name, private ones included; an exception is printed and the caller goes on.
        /// </summary>
        internal static object Call(MonoBehaviour target, string methodName, params object[] args)
        {
            MethodInfo method = target == null ? null : target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        static MonoBehaviour[] Behaviours()
        {
            return Live().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return !behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        static void Each(string methodName)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (Runs(behaviour) && behaviour.enabled && behaviour.started)
                {
                    Call(behaviour, methodName);
                }
            }
        }

        static void Step(Routine routine)
        {
            try
            {
                routine.Done = !routine.Body.MoveNext();
            }
            catch (Exception e)
            {
                routine.Done = true;
                Debug.LogException(e);
            }
            WaitForSeconds wait = routine.Done ? null : routine.Body.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds waits exactly one frame here. A yielded
            // nested coroutine is therefore not waited for, unlike Unity, where the caller waits
            // until it ends.
            routine.Frame = frame + 1;
            routine.Until = wait == null ? 0 : Clock + wait.seconds;
        }

        static void Remove(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            go.destroyed = true;
            Objects.Remove(go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                Remove(child.gameObject);
            }
            go.transform.parent = null;
        }
    }

    public static class Debug
    {
        public static void LogException(Exception exception)
        {
            string where = (exception.StackTrace ?? "").Split('\n')[0].Trim();
            Console.WriteLine("exception: " + exception.GetType().Name + ": " + exception.Message + " " + where);
        }
    }
}
