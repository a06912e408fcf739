// Stand-in for the Unity engine: a scene load or unload that completes in a later frame.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal Action run;
        internal bool isLoad;

        /// <summary>
        /// While false, a load waits and isDone stays false.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;

        public bool isDone { get; internal set; }
    }
}
