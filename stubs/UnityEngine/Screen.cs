// Stand-in for the Unity engine: the screen size, 540x960 until something sets it.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 540;

        public static int height { get; private set; } = 960;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }
}
