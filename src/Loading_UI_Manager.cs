/*
 * Holds the loading screen for 4 seconds, then loads Main_Game in the background with activation
 * held back. It switches scenes a second after loading reaches 0.9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class Loading_UI_Manager : MonoBehaviour
{
	private AsyncOperation GoTonextScene;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(LoadingNextScene());
	}
	IEnumerator LoadingNextScene()
	{
		yield return new WaitForSeconds(4);
		GoTonextScene = SceneManager.LoadSceneAsync ("Main_Game");
		GoTonextScene.allowSceneActivation = false;
		while (!GoTonextScene.isDone) {
			// Unity holds progress at 0.9 while activation is disabled, so this value marks the
			// loaded-but-waiting state.
			if (GoTonextScene.progress == 0.9f) {
				yield return new WaitForSeconds(1);
				GoTonextScene.allowSceneActivation = true;
			}
			yield return null;
		}
	}			
}
