/*
 * Handles the in-game HUD from the same object as GameManager. It shows the mission popup half a
 * second in and copies GameManager's timer into a text field every frame. It pauses and resumes by
 * switching Time.timeScale and the pause panel, and Escape triggers the same pause as the button.
 * Replay and menu set timeScale back to 1 first, because the global scale would otherwise stay at
 * 0 in the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Main_Game_UI_Manager : MonoBehaviour
{
    public GameObject stopwatch;
    public Text show_time;
	public string H_Message;
    public GameObject PausePannel;
	public GameObject canvas;
	public GameObject PauseButton;
	public GameObject Bike;

    // Start is called before the first frame update
    void Start()
    {
        // The popup's OK button sets stopwatch_activation, so the countdown begins when the player
        // presses OK.
        StartCoroutine(popup_delay());
    }

    // Update is called once per frame
    void Update()
    {
        stopwatchControl();
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnPauseButton();
        }
       
    }
	IEnumerator popup_delay()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().DisplayPopUp();
		GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().popUpHeadingText.text =
			"Mission Description";
		GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().popUpMessageText.text =
			"Reach the destination and deliver the pizza within the given time period";

	}
    void stopwatchControl()
    {
        if (GetComponent<GameManager>().stopwatch_activation)
        {
            stopwatch.SetActive(true);
        }else if(!GetComponent<GameManager>().stopwatch_activation)
        {
            stopwatch.SetActive(false);
        }
        // "F0" rounds to whole seconds, so a timer of 89.6 shows as "90 Sec".
        show_time.text = GetComponent<GameManager>().timer.ToString("F0") + " Sec";
    }
    public void OnResumeButton()
    {
	     GameObject.Find ("MusicManager").GetComponent<MusicManager> ().pauseMusic ();
		 PauseButton.SetActive(true);
         GameObject.Find ("MusicManager").GetComponent<MusicManager> ().pauseMusic ();
         Time.timeScale = 1;
         PausePannel.SetActive(false);
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
    }
    public void OnPauseButton()
    {
		PauseButton.SetActive(false);
		// Scale 0 also freezes GameManager's countdown, which subtracts Time.deltaTime.
		Time.timeScale = 0;
        	PausePannel.SetActive(true);
			FindObjectOfType<AdsInappManager> ().showInterstitialAd();
			GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
	}
	public void replay ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Time.timeScale = 1;
		Initiate.Fade ("Loading",Color.black,3);
	}
	
	public void menu ()
	{
		Time.timeScale = 1;Initiate.Fade ("Main_Menu",Color.black,3);
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion> ().showCPIcon ();
	}
}
