// Stand-in for the Unity engine (namespace UnityEngine.SceneManagement): only the members that src/ calls.
namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Only Single exists here; Unity also has Additive.
    /// </summary>
    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        // At the end of the frame every object not kept by DontDestroyOnLoad goes, and the host builds the scene.
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Engine.sceneToLoad = sceneName;
        }
    }
}
