// Stand-in for UnityEngine.SceneManagement: loading a scene takes every object of the last one away.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static void LoadScene(string sceneName)
    {
        foreach (GameObject root in Object.SceneRoots.ToArray())
        {
            Object.Destroy(root);
        }
    }
}
