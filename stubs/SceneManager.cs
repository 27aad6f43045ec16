// Stand-in for the Unity engine's scene loading (see README.md); Engine loads at the end of the frame.
namespace UnityEngine.SceneManagement;

public record struct Scene(int buildIndex);

public static class SceneManager
{
    public static Scene GetActiveScene() => new Scene(Engine.scene);

    public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
}
