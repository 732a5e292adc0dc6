// Stand-in for Unity's engine: the UI text and the scene loading that the scripts call.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Loads the named scene at the end of the frame. A name not in the build list logs an error and changes
        /// nothing.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (Engine.scenes.ContainsKey(sceneName))
            {
                Engine.pendingScene = sceneName;
            }
            else
            {
                System.Console.Error.WriteLine("Error: scene '" + sceneName + "' is not in the build list, so it can't be loaded.");
            }
        }
    }
}
