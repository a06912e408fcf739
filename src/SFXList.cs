using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 빈 게임오브젝트에 붙인 뒤, List에 AudioClip을 넣으면,
/// 이름을 키값으로 하여 캐싱단에 넣어둡니다.
/// 
/// 이 컴포넌트는 Hirarchy 시점에서 넣어두므로,
/// SoundManager에 오브젝트 프리팹으로 박아주도록 합니다.
/// 
/// SFXList 인덱싱은 SoundManager에서 S_key를 검색하여
/// 같은 것이 있으면 클립을 play 해주도록 합니다.
/// </summary>
public class SFXList : MonoSingleton<SFXList>
{
    public Dictionary<string, AudioClip> dicSFXList = new Dictionary<string, AudioClip>();

    public List<AudioClip> listSFXClip = new List<AudioClip>();

    public override void Awake()
    {
        for (int i = 0; i < listSFXClip.Count; i++)
        {
            dicSFXList.Add(listSFXClip[i].name, listSFXClip[i]);
        }
    }

    public AudioClip GetSFX(string type)
    {
        if (dicSFXList.ContainsKey(type))
        {
            return dicSFXList[type];

        }

        return null;
    }
}
