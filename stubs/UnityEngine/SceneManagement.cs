// Stand-in for the Unity engine (it is not rebuilt here): scenes are the host's builders, one per
// build index (Engine.Scenes); LoadScene builds the scene at the end of the frame.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static int sceneCountInBuildSettings { get { return Engine.Scenes.Count; } }

		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = Engine.activeScene };
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.pendingLoad = sceneBuildIndex;
		}
	}
}
