/*
 * Keeps a single persistent object across scene loads. On first run it seeds PlayerPrefs with lock
 * flags and destination counts for 15 levels. A duplicate from a later scene destroys itself in
 * Awake before its Start runs, and the marker key stops the seeding from running again.
 */
using UnityEngine;
public class GlobalGameObject_Script : MonoBehaviour
{
	
	
	/// <summary>
	/// Static reference to the surviving copy. It is null until the first Awake and is cleared
	/// again in OnDestroy.
	/// </summary>
	private static GlobalGameObject_Script instance = null;
	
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
		// Only the presence of the marker key guards the seeding; its stored value is not read
		// here.
		if(!PlayerPrefs.HasKey("settingsDone276833"))
		{
			PlayerPrefs.SetInt("settingsDone276833", 2000);

        // 0 marks a level as open and 1 as locked, so level 1 is the only playable level at the
        // start.
        PlayerPrefs.SetInt("level1Locked", 0);
        PlayerPrefs.SetInt("level2Locked", 1);
        PlayerPrefs.SetInt("level3Locked", 1);
        PlayerPrefs.SetInt("level4Locked", 1);
        PlayerPrefs.SetInt("level5Locked", 1);
        PlayerPrefs.SetInt("level6Locked", 1);
        PlayerPrefs.SetInt("level7Locked", 1);
        PlayerPrefs.SetInt("level8Locked", 1);
        PlayerPrefs.SetInt("level9Locked", 1);
        PlayerPrefs.SetInt("level10Locked", 1);
        PlayerPrefs.SetInt("level11Locked", 1);
        PlayerPrefs.SetInt("level12Locked", 1);
        PlayerPrefs.SetInt("level13Locked", 1);
        PlayerPrefs.SetInt("level14Locked", 1);
        PlayerPrefs.SetInt("level15Locked", 1);
        //INITIALISING DESTINATION PREFS PER LEVEL
        PlayerPrefs.SetInt("level1Destination", 1);
        PlayerPrefs.SetInt("level2Destination", 1);
        PlayerPrefs.SetInt("level3Destination", 1);
        PlayerPrefs.SetInt("level4Destination", 1);
        PlayerPrefs.SetInt("level5Destination", 1);
        // GameManager reads these as the number of deliveries needed. Levels 6 to 10 need two, and
        // levels 11 and 12 need three.
        PlayerPrefs.SetInt("level6Destination", 2);
        PlayerPrefs.SetInt("level7Destination", 2);
        PlayerPrefs.SetInt("level8Destination", 2);
        PlayerPrefs.SetInt("level9Destination", 2);
        PlayerPrefs.SetInt("level10Destination", 2);
        PlayerPrefs.SetInt("level11Destination", 3);
        PlayerPrefs.SetInt("level12Destination", 3);
        PlayerPrefs.SetInt("level13Destination", 1);
        PlayerPrefs.SetInt("level14Destination", 1);
        PlayerPrefs.SetInt("level15Destination", 1);
        
        // Writes the seeded values to disk now rather than waiting for the application to exit.
        PlayerPrefs.Save();
		}
			DontDestroyOnLoad(gameObject);


    }
	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
