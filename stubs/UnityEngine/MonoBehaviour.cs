// Stand-in for Unity's MonoBehaviour and WaitForSeconds: coroutines and repeating invokes, run by the Engine's frames.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the named coroutine at once up to its first yield; StopCoroutine with the name stops it.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            IEnumerator body = Engine.Call(this, methodName) as IEnumerator;
            if (body != null)
            {
                Engine.Begin(this, methodName, body);
            }
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Begin(this, null, routine);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Engine.Routine routine in Engine.Routines)
            {
                if (routine.Owner == this && routine.Name == methodName)
                {
                    routine.Done = true;
                }
            }
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Invokes.Add(new Engine.Repeat { Owner = this, Name = methodName, Next = Engine.Clock + time, Rate = repeatRate });
        }
    }

    /// <summary>
    /// Waits scaled time.
    /// </summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
