// Stand-in for the Unity engine: scene loading. The host registers a builder per scene name with
// Engine.RegisterScene; a load asked for during a frame happens at the end of that frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}
