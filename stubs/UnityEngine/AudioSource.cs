// Stand-in for the Unity engine: logs what it would play; nothing sounds.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            if (isPlaying) Debug.Log("Audio: play " + clip.name);
        }

        public void Pause() => isPlaying = false;

        public void UnPause() => isPlaying = clip != null;

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip oneShot) => Debug.Log("Audio: one shot " + oneShot.name);
    }
}
