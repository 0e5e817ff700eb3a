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
        private static string pending;

        public static event System.Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void LoadPending()
        {
            if (pending != null)
            {
                active = new Scene { name = pending };
                pending = null;
                Engine.Clear();
                sceneLoaded?.Invoke(active, LoadSceneMode.Single);
            }
        }
    }
}
