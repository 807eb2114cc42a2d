// Stand-in for UnityEngine.SceneManagement: scenes are built by the code that the host registers with
// Engine.RegisterScene, since engine scene files are not written.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string s_ActiveScene;

        public static string activeSceneName => s_ActiveScene;

        /// <summary>Destroys the loaded scene's objects, bar DontDestroyOnLoad ones, then builds and awakens the named scene.</summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);

        /// <summary>Progress rises to 0.9 over frames; the scene is switched once allowSceneActivation is set.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadSceneAsync(sceneName);
    }
}
