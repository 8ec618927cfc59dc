// Stands in for UnityEngine.SceneManagement.SceneManager: loading a scene (by build index) destroys the current
// one at the end of the frame and rebuilds through the scene builder the host registers.
using System;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Host: builds scene N (creates its GameObjects). Called by PlayerLoop.LoadScene.</summary>
		public static Action<int> sceneBuilder;

		/// <summary>Loads the scene at the end of this frame.</summary>
		public static void LoadScene(int sceneBuildIndex)
		{
			PlayerLoop.RequestSceneLoad(sceneBuildIndex, null);
		}

		/// <summary>Loads the scene at the end of this frame; the operation is done from then on.</summary>
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			AsyncOperation operation = new AsyncOperation();
			operation.progressValue = 0.9f;
			PlayerLoop.RequestSceneLoad(sceneBuildIndex, operation);
			return operation;
		}
	}
}
