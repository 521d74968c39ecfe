// Stands in for the Unity engine's UnityEngine.SceneManagement, written from what the game's scripts call.
// This is not Unity's code.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string activeScene;
        internal static Dictionary<string, System.Action> builders = new Dictionary<string, System.Action>();

        public static Scene GetActiveScene()
        {
            return new Scene { name = activeScene };
        }

        // Carried out at the end of the frame; the last name asked wins.
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }

        // The host's side: what makes a scene's objects, as the scene's file does in Unity.
        public static void AddScene(string sceneName, System.Action build)
        {
            builders[sceneName] = build;
        }
    }
}
