/*
 * Controls one shared popup canvas that persists across scenes. Each display method turns on the
 * buttons for its purpose (OK, quit confirmation or rating) and hides the rest before showing the
 * canvas. DisplayPopUp leaves the heading and message to its callers, which set the text after
 * calling it; the quit and rating popups fill in their own text. Pressing OK hides the canvas and
 * starts GameManager's countdown on the ScriptManager object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour
{
    public GameObject popUpCanvas;
    public Text popUpHeadingText;
    public Text popUpMessageText;

    public Image okButton;
    public Image appQuitYesButton;
    public Image appQuitNoButton;
    public Image rateYesButton;
    public Image rateLaterButton;
    public Image rateNeverButton;

    private static PopUpManager instance = null;

    /// <summary>
    /// A later copy, such as one brought in by a reloaded scene, is destroyed at once, so the first
    /// copy is the one that stays alive.
    /// </summary>
    void Awake()
    {
        if (instance)
            DestroyImmediate(gameObject);
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }

    public void DisplayPopUp()
    {
        appQuitNoButton.gameObject.SetActive(false);
        appQuitYesButton.gameObject.SetActive(false);
        rateYesButton.gameObject.SetActive(false);
        rateLaterButton.gameObject.SetActive(false);
        rateNeverButton.gameObject.SetActive(false);
        okButton.gameObject.SetActive(true);

        popUpCanvas.gameObject.SetActive(true);
    }

    public void OKPressed()
    {
        popUpCanvas.gameObject.SetActive(false);
        // Requires an object named ScriptManager that carries a GameManager in the loaded scene.
        GameObject.Find("ScriptManager").GetComponent<GameManager>().stopwatch_activation=true;
    }

    public void displayApplicationQuitPopup()
    {
        appQuitNoButton.gameObject.SetActive(true);
        appQuitYesButton.gameObject.SetActive(true);
        okButton.gameObject.SetActive(false);
        rateYesButton.gameObject.SetActive(false);
        rateLaterButton.gameObject.SetActive(false);
        rateNeverButton.gameObject.SetActive(false);

        popUpHeadingText.text = "Alert";
        popUpMessageText.text = "Are you sure you want to quit this game?";

        popUpCanvas.gameObject.SetActive(true);
    }

    public void quitGame()
    {
        Application.Quit();
    }

    public void showRatingPopup()
    {
        rateYesButton.gameObject.SetActive(true);
        rateLaterButton.gameObject.SetActive(true);
        rateNeverButton.gameObject.SetActive(true);
        appQuitNoButton.gameObject.SetActive(false);
        appQuitYesButton.gameObject.SetActive(false);
        okButton.gameObject.SetActive(false);

        popUpHeadingText.text = "RATE THIS GAME";
        popUpMessageText.text = "How do you like this game? Help others by rating it on the AppStore";

        popUpCanvas.gameObject.SetActive(true);
    }

    public void RatingYesPressed()
    {
        // Hands the rating request to the AdsInappManager found by type in the scene, then hides
        // the popup.
        FindObjectOfType<AdsInappManager>().showRateUs();
        popUpCanvas.gameObject.SetActive(false);
    }

    public void RatingNeverPressed()
    {
        PlayerPrefs.SetInt("NeverRate", 1);
        PlayerPrefs.Save();
        popUpCanvas.gameObject.SetActive(false);
    }
}
