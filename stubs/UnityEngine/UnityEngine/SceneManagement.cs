// Stand-in for the Unity engine's UnityEngine.SceneManagement: one scene the host builds, plus Unity's DontDestroyOnLoad scene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal static readonly Scene main = new Scene { handle = 1, name = "Main" }, dontDestroyOnLoadScene = new Scene { handle = 2, name = "DontDestroyOnLoad" };
        public int handle { get; private set; }
        public string name { get; private set; }
        public bool IsValid() => handle != 0;
        public static bool operator ==(Scene a, Scene b) => a.handle == b.handle;
        public static bool operator !=(Scene a, Scene b) => a.handle != b.handle;
        public override bool Equals(object other) => other is Scene s && s == this;
        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        static Scene active = Scene.main;
        public static Scene GetActiveScene() => active;
        public static bool SetActiveScene(Scene scene)
        {
            // Here any scene with a nonzero handle other than DontDestroyOnLoad is accepted. Unity
            // also refuses a scene that is not loaded.
            if (!scene.IsValid() || scene == Scene.dontDestroyOnLoadScene) return false;
            active = scene;
            return true;
        }
    }
}
