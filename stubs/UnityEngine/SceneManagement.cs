// Stands in for the Unity engine: UnityEngine.SceneManagement (the newer level loading API; it hands the level to EngineHost).
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
	}
}
