// The scenes that Unity would load, each built from the objects, names, tags and references that the
// scripts find or use.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builders create each scene's objects under the names the scripts find, and fill the public
/// fields the scripts read.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// A child stays active itself but counts as inactive whenever its parent is, since
	/// activeInHierarchy checks every ancestor.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		var o = new GameObject (name);
		if (parent)
			o.transform.parent = parent.transform;
		o.SetActive (active);
		return o;
	}

	public static void Register ()
	{
		// Only the Splash builder makes the global managers and the pop-up canvas; their Awake and
		// Start run on the next Engine.Frame.
		Engine.scenes ["Splash"] = () => {
			Make ("LoadingMenu").AddComponent<LoadingMenu> ();
			var global = Make ("GlobalGameObject");
			global.AddComponent<GlobalGameObject_Script> ();
			global.AddComponent<AdsInappManager> ();
			var music = Make ("MusicManager", global);
			music.AddComponent<AudioSource> ();
			music.AddComponent<MusicManager> ();
			var sound = Make ("SoundManager", global);
			sound.AddComponent<AudioSource> ();
			sound.AddComponent<SoundManager> ();
			Make ("CrossPromotion", global).AddComponent<CrossPromotion> ();
			var popUp = Make ("PopupCanvas").AddComponent<PopUpManager> ();
			// PopUpPanel starts inactive, so it and every button under it stay hidden from
			// GameObject.Find until the panel is activated.
			var panel = popUp.popUpCanvas = Make ("PopUpPanel", popUp.gameObject, false);
			popUp.popUpHeadingText = Make ("Heading", panel).AddComponent<Text> ();
			popUp.popUpMessageText = Make ("Message", panel).AddComponent<Text> ();
			popUp.okButton = Make ("OK", panel).AddComponent<Image> ();
			popUp.appQuitYesButton = Make ("QuitYes", panel).AddComponent<Image> ();
			popUp.appQuitNoButton = Make ("QuitNo", panel).AddComponent<Image> ();
			popUp.rateYesButton = Make ("RateYes", panel).AddComponent<Image> ();
			popUp.rateLaterButton = Make ("RateLater", panel).AddComponent<Image> ();
			popUp.rateNeverButton = Make ("RateNever", panel).AddComponent<Image> ();
		};
		Engine.scenes ["Main_Menu"] = () => Make ("Canvas").AddComponent<Main_Menu_UI_Manager> ();
		Engine.scenes ["Loading"] = () => Make ("Canvas").AddComponent<Loading_UI_Manager> ();
		Engine.scenes ["Main_Game"] = () => {
			var scripts = Make ("ScriptManager");
			var game = scripts.AddComponent<GameManager> ();
			var ui = scripts.AddComponent<Main_Game_UI_Manager> ();
			game.Lvl = new GameObject [15];
			for (int i = 1; i <= 15; i++) {
				game.Lvl [i - 1] = Make ("Level" + i, null, false);
				// Destination counts come from prefs when the scene is built, so a level whose key
				// is missing gets none; with level6Destination 2, Level6 gets Destination1 at
				// (100, 0, 60) and Destination2 at (200, 0, 60).
				for (int j = 1; j <= PlayerPrefs.GetInt ("level" + i + "Destination"); j++) {
					var place = Make ("Destination" + j, game.Lvl [i - 1]);
					place.transform.position = new Vector3 (100 * j, 0, 10 * i);
					place.AddComponent<Collider> ();
					place.AddComponent<destination> ();
				}
			}
			Make ("Main Camera");
			// One Bike object serves as both GameManager.Player and the UI's Bike, and its Player
			// tag makes it the default for the example's enter command.
			game.Player = ui.Bike = Make ("Bike");
			ui.Bike.tag = "Player";
			// This Collider is what Engine.Trigger passes to a destination's OnTriggerEnter when
			// the bike enters it.
			ui.Bike.AddComponent<Collider> ();
			game.arow = Make ("Arrow");
			game.arow.AddComponent<LookAtTargetController> ();
			ui.PausePannel = Make ("PausePanel", null, false);
			ui.PausePannel.AddComponent<Image> ();
			ui.PauseButton = Make ("PauseButton");
			ui.PauseButton.AddComponent<Image> ();
			ui.stopwatch = Make ("Stopwatch", null, false);
			ui.show_time = ui.stopwatch.AddComponent<Text> ();
			game.panelfade = Make ("PanelFade");
			game.panelfade.AddComponent<Animation> ();
			game.Gx = Make ("PizzaBoy");
		};
		Engine.scenes ["Level_Complete"] = () => Make ("Canvas").AddComponent<Level_Complete_UI_Manager> ();
		Engine.scenes ["Level_Failed"] = () => Make ("Canvas").AddComponent<Level_failed_UI_manager> ();
	}
}
