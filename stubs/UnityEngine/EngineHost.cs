// Stand-in for the Unity engine: what the host program does in Unity's place (scenes, prefabs, frames,
// mouse and keys, the data folder, the layer table, quitting).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static void RegisterScene(string name, Action build) => Engine.builders[name] = build;

        /// <summary>
        /// Builds and wakes the first scene at once, as a player does at launch.
        /// </summary>
        public static void LoadFirstScene(string name) => Engine.BuildScene(name);

        /// <summary>
        /// What the builder makes is an asset: no lifecycle, in no scene, copied by Instantiate.
        /// </summary>
        public static GameObject Prefab(Func<GameObject> build)
        {
            Engine.buildingAsset = true;
            try
            {
                return build();
            }
            finally
            {
                Engine.buildingAsset = false;
            }
        }

        public static void Step(float deltaTime) => Engine.Step(deltaTime);

        /// <summary>
        /// OnApplicationQuit to every live script, then the settings are written.
        /// </summary>
        public static void Quit()
        {
            Engine.SendToAll("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Forgets every object, scene and setting in memory, as a fresh start of the player.
        /// </summary>
        public static void Reset() => Engine.Reset();

        public static void SetDataPath(string path) => Application.persistentDataPath = path;

        public static void SetLayer(int index, string name) => LayerMask.names[index] = name;

        public static void SetMouse(Vector2 position, bool pressed)
        {
            Input.mousePosition = position;
            Input.SetButton(pressed);
        }

        public static void PressKey(KeyCode key) => Input.PressKey(key);

        /// <summary>
        /// Live objects active in the hierarchy, in hierarchy order.
        /// </summary>
        public static IEnumerable<GameObject> ActiveObjects() => Engine.Hierarchy(true);
    }
}
