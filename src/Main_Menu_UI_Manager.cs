/*
 * Plays the click sound, then, for an unlocked level only, stores it as Level_Choosed, saves prefs
 * and fades to Loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Main_Menu_UI_Manager : MonoBehaviour
{
	public void play (int level)
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// 1 means locked, 0 open. A locked level loads nothing.
		if (PlayerPrefs.GetInt ("level" + level + "Locked") == 0) {
			PlayerPrefs.SetInt ("Level_Choosed", level);
			PlayerPrefs.Save ();
			Initiate.Fade ("Loading",Color.black,3);
		}
	}
}
