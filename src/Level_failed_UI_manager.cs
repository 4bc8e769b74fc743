/*
 * Drives the level-failed screen and shows an interstitial ad on arrival. Its buttons replay the
 * same level through the Loading scene, return to the main menu, or open more apps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level_failed_UI_manager : MonoBehaviour {
	public GameObject canvas;
	// Use this for initialization
	void Start () {
		FindObjectOfType<AdsInappManager> ().showInterstitialAd();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void replay ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// Level_Choosed is left untouched, so the failed level is the one loaded again.
		Initiate.Fade ("Loading",Color.black,3);
	}
	
	public void menu ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Initiate.Fade ("Main_Menu",Color.black,3);
		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion> ().showCPIcon ();

	}
	public void MoreGamePressed()
	{
		FindObjectOfType<AdsInappManager>().showMoreApps();
	}
}
