/*
 * Shown after a level is won: it unlocks the following level and shows an interstitial ad. Its
 * next, replay and menu buttons each fade to another scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level_Complete_UI_Manager : MonoBehaviour
{
	public GameObject canvas;
	private int level_choose;

	// Use this for initialization
	void Start ()
	{
		level_choose = PlayerPrefs.GetInt ("Level_Choosed");
		// Wraps after the last level: finishing 15 unlocks and queues level 1, while finishing 4
		// gives 5.
		if (level_choose == 15) {
			level_choose = 1;
		} else {
			level_choose = level_choose + 1;
		}
		PlayerPrefs.SetInt ("level" + level_choose + "Locked", 0);
		PlayerPrefs.Save ();
		FindObjectOfType<AdsInappManager> ().showInterstitialAd();

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	public void next ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// Only next stores the new choice. Replay leaves Level_Choosed unchanged, so the same
		// level is loaded again.
		PlayerPrefs.SetInt ("Level_Choosed", level_choose);
		PlayerPrefs.Save ();
		Initiate.Fade ("Loading",Color.black,3);
	}
	
	public void replay ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Initiate.Fade ("Loading",Color.black,3);
	}
	
	public void menu ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Initiate.Fade ("Main_Menu",Color.black,3);
		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion> ().showCPIcon ();
	}
}
