/*
 * Drives the example game through the engine with xUnit tests. The constructor registers the
 * scenes, points PlayerPrefs at a new temporary file, restarts the engine at Splash and runs a
 * frame so the splash behaviours have had Awake and Start. Game time moves only through Engine.Run
 * and Engine.Frame, and a scene requested with SceneManager.LoadScene switches on the following
 * frame, so checks after a scene change first call Frame. Engine and PlayerPrefs are static, so
 * each test's setup replaces the state the last one left.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Each test: a fresh engine at the splash with its own PlayerPrefs file, the example's scenes.
public class GameTests
{
	public GameTests ()
	{
		Scenes.Register ();
		// Engine.Start drops the cached prefs, so they are next read from this path; a file that
		// doesn't exist yet gives empty prefs.
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".txt");
		Engine.Start ("Splash");
		Engine.Frame ();
	}

	static T Find<T> (string name) => GameObject.Find (name).GetComponent<T> ();
	static bool Active (string name) => GameObject.Find (name);
	static bool Music => Find<AudioSource> ("MusicManager").isPlaying;

	static void Load (string scene)
	{
		SceneManager.LoadScene (scene);
		Engine.Frame ();
	}

	// Into the level with the mission pop-up's OK pressed.
	static GameManager Play (int level)
	{
		// Level_Choosed must be set before Main_Game is built; the half second lets the mission
		// pop-up appear, which the level-start test shows happens between 0.4 and 0.5 s.
		PlayerPrefs.SetInt ("Level_Choosed", level);
		Load ("Main_Game");
		Engine.Run (0.5);
		Find<PopUpManager> ("PopupCanvas").OKPressed ();
		return Find<GameManager> ("ScriptManager");
	}

	[Fact]
	public void Splash_goes_to_the_menu_after_3_seconds ()
	{
		// 2.9 s is 174 frames and 0.2 s is 12 more, so the switch falls between 2.9 and 3.1 s.
		Engine.Run (2.9);
		Assert.Equal ("Splash", Engine.scene);
		Engine.Run (0.2);
		Assert.Equal ("Main_Menu", Engine.scene);
	}

	[Fact]
	public void First_run_writes_defaults_once_and_keeps_one_instance ()
	{
		Assert.Equal (0, PlayerPrefs.GetInt ("level1Locked"));
		Assert.Equal (1, PlayerPrefs.GetInt ("level2Locked"));
		Assert.Equal (2, PlayerPrefs.GetInt ("level6Destination"));
		PlayerPrefs.SetInt ("level2Locked", 0);
		PlayerPrefs.Save ();
		// Restart clears prefs from memory, so reading 0 for level2Locked shows the saved value
		// survived the first-run defaults.
		Engine.Start ("Splash");
		Engine.Frame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("level2Locked"));

		var kept = UnityEngine.Object.FindObjectOfType<GlobalGameObject_Script> ();
		// Reloading Splash runs its builder again, yet only one global object and one pop-up
		// canvas may remain, the global one being the original instance.
		Load ("Splash");
		Assert.Single (Engine.objects, o => o.GetComponent<GlobalGameObject_Script> ());
		Assert.Single (Engine.objects, o => o.GetComponent<PopUpManager> ());
		Assert.Same (kept, UnityEngine.Object.FindObjectOfType<GlobalGameObject_Script> ());
	}

	[Fact]
	public void Menu_opens_only_unlocked_levels ()
	{
		Load ("Main_Menu");
		// Level 2 is locked by default, so the next frame must still be on Main_Menu.
		Find<Main_Menu_UI_Manager> ("Canvas").play (2);
		Engine.Frame ();
		Assert.Equal ("Main_Menu", Engine.scene);
		Find<Main_Menu_UI_Manager> ("Canvas").play (1);
		Engine.Frame ();
		Assert.Equal ("Loading", Engine.scene);
		Engine.Start ("Splash");
		Assert.Equal (1, PlayerPrefs.GetInt ("Level_Choosed"));
	}

	[Fact]
	public void Loading_holds_4_seconds_then_switches_a_second_after_0_9 ()
	{
		PlayerPrefs.SetInt ("Level_Choosed", 1);
		Load ("Loading");
		Engine.Run (4.9);
		Assert.Equal ("Loading", Engine.scene);
		Engine.Run (0.2);
		Assert.Equal ("Main_Game", Engine.scene);
	}

	[Fact]
	public void Level_start_pauses_music_and_shows_the_mission ()
	{
		PlayerPrefs.SetInt ("Level_Choosed", 6);
		Load ("Main_Game");
		var game = Find<GameManager> ("ScriptManager");
		Assert.False (Music);
		Assert.True (game.Lvl [5].activeInHierarchy);
		Assert.False (game.Lvl [0].activeInHierarchy);
		Assert.Equal (2, game.number_of_destinations);
		Engine.Run (0.4);
		Assert.False (Active ("PopUpPanel"));
		Engine.Run (0.1);
		Assert.Equal ("Mission Description", Find<UnityEngine.UI.Text> ("Heading").text);
		Assert.True (Active ("OK"));
		Assert.False (Active ("QuitYes") || Active ("QuitNo") || Active ("RateYes") || Active ("RateLater") || Active ("RateNever"));
		Assert.False (game.stopwatch_activation);
		Find<PopUpManager> ("PopupCanvas").OKPressed ();
		Assert.True (game.stopwatch_activation);
		Assert.False (Active ("PopUpPanel"));
	}

	[Fact]
	public void Countdown_shows_seconds_and_fails_below_1 ()
	{
		PlayerPrefs.SetInt ("Level_Choosed", 1);
		Load ("Main_Game");
		Assert.False (Active ("Stopwatch"));
		Play (1);
		Engine.Run (1);
		Assert.Equal ("89 Sec", Find<UnityEngine.UI.Text> ("Stopwatch").text);
		// Counted from OK, the level still runs at 88.5 s and has failed by 89.1 s.
		Engine.Run (87.5);
		Assert.Equal ("Main_Game", Engine.scene);
		var (log, stdout) = (new StringWriter (), Console.Out);
		Console.SetOut (log);
		Engine.Run (0.6);
		Console.SetOut (stdout);
		Assert.Contains ("level failed", log.ToString ());
		Assert.Equal ("Level_Failed", Engine.scene);
		Assert.True (Music);
	}

	[Fact]
	public void Deliveries_count_only_the_player_and_complete_the_level ()
	{
		var game = Play (6);
		var first = GameObject.Find ("Destination1");
		// This box has a Collider but no Player tag, so its entry must not count.
		var box = new GameObject ("Box");
		box.AddComponent<Collider> ();
		Engine.Trigger (first, box);
		Engine.Run (3.1);
		Assert.Equal (0, game.destination_cleared);

		Engine.Trigger (first, GameObject.Find ("Bike"));
		Engine.Run (1.5);
		Assert.False (Active ("Bike") || Active ("Main Camera"));
		Assert.True (Active ("PizzaBoy(Clone)"));
		// Lowering the timer mid-delivery lets the check below show that a cleared destination
		// raises it above 89 again.
		game.timer = 50;
		Engine.Run (1.5);
		Assert.Equal (1, game.destination_cleared);
		Assert.True (game.timer > 89);
		Engine.Run (0.7);
		Assert.True (Active ("PopUpPanel"));
		Engine.Run (0.4);
		Assert.True (Active ("Bike") && Active ("Main Camera"));
		// first still holds Destination1, which tests false once destroyed; the arrow then points
		// at Destination2.
		Assert.False (Active ("PizzaBoy(Clone)") || first);
		Assert.Same (GameObject.Find ("Destination2").transform, Find<LookAtTargetController> ("Arrow").Target);

		Engine.Trigger (GameObject.Find ("Destination2"), GameObject.Find ("Bike"));
		Engine.Run (3.6);
		Assert.Equal ("Level_Complete", Engine.scene);
	}

	[Fact]
	public void Pause_freezes_the_countdown_and_leaving_resets_time ()
	{
		var game = Play (1);
		var ui = Find<Main_Game_UI_Manager> ("ScriptManager");
		// While paused, frames still run but timeScale 0 stops scaled time, so the countdown
		// holds, and the music plays again.
		ui.OnPauseButton ();
		float timer = game.timer;
		Engine.Run (1);
		Assert.Equal (0, Time.timeScale);
		Assert.True (Active ("PausePanel") && Music);
		Assert.Equal (timer, game.timer);
		ui.OnResumeButton ();
		Engine.Run (1);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Active ("PausePanel") || Music);
		Assert.True (game.timer < timer);

		// The press is read by Input.GetKeyDown in the next frame, where Escape pauses like the
		// button.
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.Equal (0, Time.timeScale);
		// replay must restore timeScale before the switch, or the reloaded level would start with
		// scaled time stopped.
		ui.replay ();
		Assert.Equal (1, Time.timeScale);
		Engine.Frame ();
		Assert.Equal ("Loading", Engine.scene);

		Play (1);
		Find<Main_Game_UI_Manager> ("ScriptManager").OnPauseButton ();
		Find<Main_Game_UI_Manager> ("ScriptManager").menu ();
		Engine.Frame ();
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("Main_Menu", Engine.scene);
	}

	[Fact]
	public void Level_complete_unlocks_the_next_level_wrapping_15_to_1 ()
	{
		PlayerPrefs.SetInt ("Level_Choosed", 4);
		Load ("Level_Complete");
		Assert.Equal (0, PlayerPrefs.GetInt ("level5Locked"));
		Find<Level_Complete_UI_Manager> ("Canvas").next ();
		Engine.Frame ();
		Assert.Equal ("Loading", Engine.scene);
		Assert.Equal (5, PlayerPrefs.GetInt ("Level_Choosed"));

		// With level 1 relocked, completing level 15 must unlock it again, so the unlock wraps
		// round.
		PlayerPrefs.SetInt ("level1Locked", 1);
		PlayerPrefs.SetInt ("Level_Choosed", 15);
		Load ("Level_Complete");
		Assert.Equal (0, PlayerPrefs.GetInt ("level1Locked"));
		Find<Level_Complete_UI_Manager> ("Canvas").replay ();
		Engine.Frame ();
		Assert.Equal ("Loading", Engine.scene);
		Assert.Equal (15, PlayerPrefs.GetInt ("Level_Choosed"));
	}

	[Fact]
	public void Level_failed_replays_the_level_or_goes_to_the_menu ()
	{
		PlayerPrefs.SetInt ("Level_Choosed", 3);
		Load ("Level_Failed");
		Find<Level_failed_UI_manager> ("Canvas").replay ();
		Engine.Frame ();
		Assert.Equal ("Loading", Engine.scene);
		Assert.Equal (3, PlayerPrefs.GetInt ("Level_Choosed"));
		Load ("Level_Failed");
		Find<Level_failed_UI_manager> ("Canvas").menu ();
		Engine.Frame ();
		Assert.Equal ("Main_Menu", Engine.scene);
	}

	[Fact]
	public void Quit_and_rating_pop_ups ()
	{
		var popUp = Find<PopUpManager> ("PopupCanvas");
		popUp.displayApplicationQuitPopup ();
		Assert.Equal ("Alert", popUp.popUpHeadingText.text);
		Assert.True (Active ("QuitYes") && Active ("QuitNo"));
		Assert.False (Active ("OK") || Active ("RateYes") || Active ("RateLater") || Active ("RateNever"));
		popUp.quitGame ();
		Assert.True (Engine.quit);

		popUp.showRatingPopup ();
		popUp.RatingNeverPressed ();
		Assert.False (Active ("PopUpPanel"));
		Engine.Start ("Splash");
		Assert.Equal (1, PlayerPrefs.GetInt ("NeverRate"));
	}
}
