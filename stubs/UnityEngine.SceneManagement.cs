/*
 * Stand-in for Unity's UnityEngine.SceneManagement: scenes are the ones UnityHost.Engine registers,
 * in build order; a load takes effect at the end of the frame.
 */
using UnityHost;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Pending = sceneName;
        public static void LoadScene(int sceneBuildIndex) => Engine.Pending = Engine.Names[sceneBuildIndex];
        public static Scene GetActiveScene() => new() { name = Engine.Scene, buildIndex = Engine.Names.IndexOf(Engine.Scene) };
    }
}
