// Stand-in for the game engine's scene loading: the scenes are the ones the host registered, in
// build order (Engine.AddScene). A load switches at the end of the frame; an asynchronous one
// climbs to 0.9 over a few frames and waits there for allowSceneActivation.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Engine.LoadAtEndOfFrame(sceneBuildIndex); }
		public static void LoadScene(string sceneName) { Engine.LoadAtEndOfFrame(Engine.SceneIndex(sceneName)); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(Engine.SceneIndex(sceneName)); }

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			var load = new AsyncOperation { _scene = sceneBuildIndex };
			Engine._loads.Add(load);
			return load;
		}
	}
}
