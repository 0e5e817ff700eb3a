// Stand-in for Unity's SceneManager: a scene is a name, and the host builds its objects when it
// loads. It leaves out build indexes, additive loading and asynchronous loads.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene active;

        public static event System.Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
        }
    }
}
