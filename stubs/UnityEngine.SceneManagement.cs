// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): the player loop builds the
// scene that LoadScene names at the end of the frame.
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public GameObject[] GetRootGameObjects() { return PlayerLoop.objects.Where(o => o.transform.parent == null).ToArray(); }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = PlayerLoop.activeScene }; }
		public static void LoadScene(string sceneName) { PlayerLoop.pendingScene = sceneName; }
	}
}
