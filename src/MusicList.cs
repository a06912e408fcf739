using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 빈 게임오브젝트에 붙인 뒤, List에 AudioClip을 넣으면,
/// 이름을 키값으로 하여 캐싱단에 넣어둡니다.
/// 
/// 이 컴포넌트는 Hirarchy 시점에서 넣어두므로,
/// SoundManager에 오브젝트 프리팹으로 박아주도록 합니다.
/// 
/// MusicList 인덱싱은 SoundManager에서 S_key를 검색하여
/// 같은 것이 있으면 클립을 play 해주도록 합니다.
/// </summary>
public class MusicList : MonoSingleton<MusicList>
{
    public Dictionary<string, AudioClip> dicMusicList = new Dictionary<string, AudioClip>();

    public List<AudioClip> listMusicClip = new List<AudioClip>();

    public override void Awake()
    {
        base.Awake();
        for (int i = 0; i < listMusicClip.Count; i++)
        {
            // Clip names are the lookup keys; two clips with the same name make Dictionary.Add
            // throw here.
            dicMusicList.Add(listMusicClip[i].name, listMusicClip[i]);
        }
    }

    /// <summary>
    /// An unknown key returns null, which SoundManager treats as nothing to play.
    /// </summary>
    public AudioClip GetMusic(string type)
    {
        if (dicMusicList.ContainsKey(type))
        {
            return dicMusicList[type];
        }

        return null;
    }
}
