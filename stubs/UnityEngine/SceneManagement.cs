// Stand-in for the Unity engine's scene loading: it records the scene asked for and builds none;
// Engine.NewScene starts the objects of the next one.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string active = "";

        public static void LoadScene(string sceneName) => active = sceneName;

        public static Scene GetActiveScene() => new Scene { name = active };
    }
}
