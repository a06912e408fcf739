// Stand-in for the Unity engine: texture pixel formats.
namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3
    }
}
