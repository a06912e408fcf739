// Stand-in for the Unity engine: mouse and keys as the host sets them; Down and Up last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static bool button;
        private static bool buttonDown;
        private static bool buttonUp;
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only button 0 is tracked in this stub, so 1 and 2 always give false, while Unity also
        /// reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && Input.button;

        public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;

        public static bool GetMouseButtonUp(int button) => button == 0 && buttonUp;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        internal static void SetButton(bool pressed)
        {
            if (pressed == button) return;
            button = pressed;
            if (pressed) buttonDown = true;
            else buttonUp = true;
        }

        internal static void PressKey(KeyCode key) => keysDown.Add(key);

        internal static void EndFrame()
        {
            buttonDown = buttonUp = false;
            keysDown.Clear();
        }

        internal static void Reset()
        {
            button = false;
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }
}
