// Stand-in for the Unity engine: a running coroutine and what it waits for.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal float readyTime;
        internal int stamp;
        internal bool done;
    }
}
