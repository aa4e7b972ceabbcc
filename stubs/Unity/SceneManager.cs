// Stand-in for UnityEngine.SceneManagement (Unity can't run here): scenes are plain files built at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            PlayerLoop.pendingScene = sceneName;
            return PlayerLoop.pendingLoad = new AsyncOperation();
        }

        public static Scene GetActiveScene() => new Scene { name = PlayerLoop.activeScene };
    }
}
