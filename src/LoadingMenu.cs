/*
 * Waits 3 seconds on this scene, then fades to the main menu over 6.
 */
using UnityEngine;

public class LoadingMenu : MonoBehaviour {
    // Use this for initialization
    void Start() {
        
        Invoke("GoToMenu",3f);
    }

    void GoToMenu()
    {
        Initiate.Fade("Main_Menu",Color.black,6);
    }
}
