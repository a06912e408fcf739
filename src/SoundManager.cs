using UnityEngine;

public class SoundManager : MonoSingleton<SoundManager>
{
    [SerializeField]
    private AudioSource AS_Music = null;

    [SerializeField]
    private AudioSource AS_SFX = null;

    [SerializeField]
    private SFXList SFXListPrefab = null;

    [SerializeField]
    private MusicList MusicListPrefab = null;

    public override void Awake()
    {
        base.Awake();

        // The lists are instantiated as children in Awake so their dictionaries are filled before
        // PlayMusic or PlaySFX look up keys.
        MonoSingleton<ObjectGenerator>.Instance.GenerateObject(SFXListPrefab.gameObject, this.transform);
        MonoSingleton<ObjectGenerator>.Instance.GenerateObject(MusicListPrefab.gameObject, this.transform);
    }

    /// <summary>
    /// 음악 삭제
    /// 함수 호출시 음악이 즉시 꺼짐
    /// </summary>
    public void RemoveMusic()
    {
        // The clip is cleared, so ResumeMusic has nothing to resume.
        AS_Music.Stop();
        AS_Music.clip = null;
    }

    /// <summary>
    /// 음악 일시 정지
    /// </summary>
    public void PauseMusic()
    {
        AS_Music.Pause();
    }

    /// <summary>
    /// 음악 일시 정지를 해제
    /// </summary>
    public void ResumeMusic()
    {
        AS_Music.UnPause();
    }

    /// <summary>
    /// 음악 재생
    /// 음악 재생 시 삭제 후 재생이 이루어짐
    /// </summary>
    /// <param name="clip"></param>
    public void PlayMusic(AudioClip clip)
    {
        // Replaces the current clip and restarts playback from the start.
        AS_Music.clip = clip;
        AS_Music.Play();
    }

    /// <summary>
    /// 음악 재생
    /// 클립 이름을 키로 사용
    /// </summary>
    /// <param name="key"></param>
    public void PlayMusic(string key)
    {
        var clip = MonoSingleton<MusicList>.Instance.GetMusic(key);

        if (clip == null) return;

        this.AS_Music.clip = clip;
        this.AS_Music.Play();
    }


    public void PlaySFX(string key)
    {
        var clip = MonoSingleton<SFXList>.Instance.GetSFX(key);

        if (clip == null) return;

        // PlayOneShot lets effects overlap without replacing the source's clip.
        this.AS_SFX.PlayOneShot(clip);
    }

    public void PlaySFX(AudioClip clip)
    {
        this.AS_SFX.PlayOneShot(clip);
    }
}
