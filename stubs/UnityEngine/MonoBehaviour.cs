// Stand-in for the Unity engine: the base of scripts; messages are found by name at any access level.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs to the first yield at once; the rest runs in the frames while the object stays active.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutine(c => c.routine == routine);

        public static void print(object message) => Debug.Log(message);
    }
}
