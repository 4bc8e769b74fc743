// Stand-in for the scene-fade asset's entry: loads the scene through SceneManager. The fade itself is
// drawing and is not done.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Initiate
{
	public static void Fade (string scene, Color colour, float speed)
	{
		SceneManager.LoadScene (scene);
	}
}
