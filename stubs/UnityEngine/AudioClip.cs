// Stand-in for the Unity engine: a sound clip, known by its name only.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }
}
