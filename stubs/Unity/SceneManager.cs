// Stand-in for Unity's SceneManager and Scene (UnityEngine.SceneManagement): the scenes are the builders
// the host registered with StandIn.RegisterScene (build index = order of registration); loading one
// destroys the roots not kept by DontDestroyOnLoad at once, then runs its builder.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name { get; internal set; }
    public int buildIndex { get; internal set; }
}

public static class SceneManager
{
    public static Scene GetActiveScene()
    {
        int i = StandIn.activeScene < 0 ? 0 : StandIn.activeScene;
        return new Scene { name = i < StandIn.scenes.Count ? StandIn.scenes[i].name : "", buildIndex = i };
    }

    public static void LoadScene(int sceneBuildIndex) => StandIn.LoadScene(sceneBuildIndex, sceneBuildIndex.ToString());
    public static void LoadScene(string sceneName) => StandIn.LoadScene(StandIn.scenes.FindIndex(s => s.name == sceneName), sceneName);
}
