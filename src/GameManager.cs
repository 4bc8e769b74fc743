/*
 * Runs one delivery level: it reads the chosen level and its destination count from PlayerPrefs,
 * shows that level's object, and counts a 90-second timer down once stopwatch_activation is set.
 * Each cleared destination calls level_complete_checker. That method either fades to the
 * Level_Complete scene after a short wait or shows the mission popup again for the next drop. When
 * the timer falls below 1, the Level_Failed scene is faded in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour
{
    public GameObject Player;
    public GameObject[] Lvl;
    public  bool stopwatch_activation;
    public float timer;
    public int number_of_destinations;
    public GameObject canvas;
    public int destination_cleared;
    public int currentlvl;
	public GameObject arow;
    public GameObject panelfade;
    public GameObject pizaboy;
    public GameObject Gx;
    // Start is called before the first frame update
    void Start()
    {
        GameObject.Find("MusicManager").GetComponent<MusicManager>().pauseMusic();
        timer = 90;
        currentlvl = PlayerPrefs.GetInt("Level_Choosed");
		// Level numbers are 1-based, so level 3 activates Lvl[2]. A stored value of 0, or one
		// above Lvl.Length, gives an index outside the array.
		Lvl [currentlvl - 1].SetActive (true);
		// Builds keys such as "level6Destination", which the first-run setup stores as 2.
		number_of_destinations = PlayerPrefs.GetInt ("level" + currentlvl + "Destination");
    }
    
    // Update is called once per frame
    void Update()
    {
        if(stopwatch_activation)
        {
            Stopwatch();
        }
        LevelFailed();
		// Points the arrow at the first child of the active level object on every frame.
		arow.GetComponent<LookAtTargetController> ().Target = Lvl [currentlvl - 1].transform.GetChild (0);
    }
    void Stopwatch()
    {
        // Counts down in scaled seconds: 90 falls below 1 after 89 s. Pausing at timeScale 0
        // freezes it.
        timer = timer - Time.deltaTime;
    }
    void LevelFailed()
    {
        // Checked every frame whatever stopwatch_activation is. The timer stays at 90 until the
        // stopwatch runs.
        if (timer < 1)
        {
            Debug.Log("level failed");
            // Stops the countdown, so the timer stays below 1.
            stopwatch_activation = false;
            Initiate.Fade("Level_Failed",Color.black,3);
	    GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();



        }
    }
    void LevelComplete()
    {
	GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
        Initiate.Fade("Level_Complete",Color.black,3);
    }
    public void level_complete_checker()
    {
        // Equality test: with 2 destinations, the first delivery gives 1 of 2 and shows the popup,
        // and the second gives 2 of 2 and completes the level.
        if (destination_cleared == number_of_destinations)
        {
            StartCoroutine(lvl_complete());
        }
        else
        {
            StartCoroutine(pop_delay());
        }
    }
    IEnumerator lvl_complete()
    {   
        yield return new WaitForSeconds(0.5f);
            LevelComplete();
          
    }
    IEnumerator pop_delay()
    {
        yield return new WaitForSeconds(0.7f);
       GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().DisplayPopUp();
		    GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().popUpHeadingText.text ="Mission Description";
        GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().popUpMessageText.text = "Reach the other destination and deliver the pizza within the given time period";
       
    }
}
