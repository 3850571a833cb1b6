/*
 * Drives the in-game pause, game-over and navigation UI of a Unity scene by toggling button and
 * panel objects and controlling Time.timeScale. Pause switches between a frozen paused state and a
 * resume-pending state, and unPause then restores a speed chosen from the NeonController power-up
 * flags. GameOverActivate shows the end screen and turns score into a stored currency, while
 * SetHighscore keeps a best score per mode in PlayerPrefs and reports new ones to a Google Play
 * Games leaderboard. Replay, Menu and MenuTuto share one exit sequence: clear lasers, run the
 * pause/resume pair, reset time to normal, then fade to another scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class UIManager : MonoBehaviour {

	public sceneFader FADE;

	public GameObject VolOFF;
	public GameObject VolON;

	public GameObject CDR;
	public GameObject CDC;

	public GameObject POZBUTT;
	public GameObject UNpauzer;

	public GameObject Neonytes;


	public GameObject Pauz;
	public GameObject Pley;

	public Text ScoreText;
	public Text Neonytss;

  	/// <summary>
  	/// Current run score; reset in Start, and at game over every full 10 points becomes one
  	/// Neonytes unit.
  	/// </summary>
  	public int Score = 0;
	public int ScoreSpeed;

	public bool GameOver;
	public GameObject ReplayButtDeath;
	public GameObject ReplayButt;
	public GameObject leaderboard;
	public GameObject MenuButt;

	public GameObject ButtBackG;
	public NeonController NEON;
	public GameObject Neo;
	public GameObject LBS;
	public GameObject HS;

	/// <summary>
	/// True both while paused and after game over; Update shows the pause background whenever it is
	/// set.
	/// </summary>
	public bool ISPAUSED;
	/// <summary>
	/// Set true by Replay, Menu, MenuTuto and Exit before they leave the scene or quit.
	/// </summary>
	public bool DESTROYADS;

	public Text HighScore;
	public GameObject HighS;

	public GameObject score;
	public GameObject PauseBackground;
	public GameObject pressResume;

	public bool AdStartWait;


	public bool UnPauseAnim;
	public AdManagerLevel AML;
	bool MUSICOOFF;


	public LBSpawner LBSScript;


	public Animator PauseButton;
	public Animator PauseCanvas;
	public Animator flip;

	public Text gameOverPause;
	// Use this for initialization

	public void Awake()
	{
		// Runs before Start: shows the pause icon and hides the play, replay, menu and backdrop
		// buttons.
		VolOFF.SetActive (false);
		Pauz.SetActive (true);
		Pley.SetActive (false);
		ReplayButt.SetActive (false);
		ReplayButtDeath.SetActive (false);
		MenuButt.SetActive (false);
		ButtBackG.SetActive (false);
	}
	void Start () {
		// Requests a 720x1280 full-screen resolution, a portrait layout.
		Screen.SetResolution (720, 1280, true);
		leaderboard.SetActive(false);
		pressResume.SetActive(false);
		VolON.SetActive (false);
		VolOFF.SetActive (false);
		GameOver = false;
		Score = 0;
		HighScore.text = string.Empty;
		HighS.SetActive (false);
		ButtBackG.SetActive (false);
		PauseBackground.SetActive (false);
		Neonytes.SetActive(false);
	}


	void Update () {
		// Escape toggles pause during play; after game over it leaves for the menu scene instead.
		if (Input.GetKeyDown ("escape")) {
			if (!GameOver) {
				Pause ();
			} else {
				FADE.FadeTo ("menu");
			}
		}


		// Checked every frame, so the volume buttons stay hidden while play runs and the pause
		// backdrop always follows ISPAUSED.
		if (!ISPAUSED) {
			VolON.SetActive (false);
			VolOFF.SetActive (false);
			PauseBackground.SetActive (false);
		} else {
			PauseBackground.SetActive (true);

		}
	}

	public void GameOverActivate()
	{
		leaderboard.SetActive(true);
		// The leaderboard button is usable only when a Play Games user is signed in.
		if (!GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
		{
			leader.interactable = false;
		}
		else{
			leader.interactable = true;
		}
		PauseCanvas.Play ("pauseCanvas");
		// Game over restores normal speed instead of freezing; GameOver makes Escape go to the
		// menu, and ISPAUSED keeps the backdrop visible.
		Time.timeScale = 1;
		// Counts one more finished game on the ad manager.
		AML.AdCount += 1;
		GameOver = true;
		ISPAUSED = true;
		ReplayButt.SetActive (false);
		Pley.SetActive (false);
		ReplayButtDeath.SetActive (true);
		MenuButt.SetActive (true);
		ButtBackG.SetActive (true);
		score.SetActive (false);
		ButtBackG.SetActive (true);
		CDC.SetActive (false);
		CDR.SetActive (false);
		gameOverPause.text = "Game\n Over";

		// Scores of 10 or more earn Score / 10 Neonytes by integer division, e.g. 37 gives 3; the
		// amount is added to the stored total, or starts it when the key is absent, and is saved
		// at once.
		if (Score >= 10) {
			flip.Play ("coinflip");
			int Earned = Score / 10;
			Neonytes.SetActive (true);
			Neonytss.text = "Neonytes\n" + Earned;
			if (PlayerPrefs.HasKey ("Neonytes")) {
				PlayerPrefs.SetInt ("Neonytes", PlayerPrefs.GetInt ("Neonytes") + Earned);
			} else {
				PlayerPrefs.SetInt ("Neonytes", Earned);
			}
			PlayerPrefs.Save ();
		}

	}




	void OnApplicationPause() 
	{
		
		PlayerPrefs.DeleteKey ("Login");
	}

	/// <summary>
	/// Speed that unPause restores; Pause sets it from the power-up flags or from the current
	/// Time.timeScale.
	/// </summary>
	public float TimeScale;

	public void Pause()
	{
		gameOverPause.text = string.Empty;	
		// Resume rate: 0.25 while slow is on, 1 otherwise, and 2 when red power is on, which wins
		// over slow because it is checked last.
		if (NEON.SLOWON) {
			TimeScale = 0.25f;
		} else {

			TimeScale = 1f;
		}

		if (NEON.REDPOWER) {
			TimeScale = 2f;
		}
		// The first call pauses; a second call does not restart time but only enters the UNPAUSING
		// state, and time stays at 0 until unPause runs.
		if (!ISPAUSED) {

			// The AkxinothRed skin draws through child sprites G1 and G2, so those are enabled
			// instead of Neo's own renderer.
			if (PlayerPrefs.GetString ("SKIN") == "AkxinothRed") {
				Neo.transform.Find ("G1").gameObject.GetComponent<SpriteRenderer> ().enabled = true;
				Neo.transform.Find ("G2").gameObject.GetComponent<SpriteRenderer> ().enabled = true;
			} else
				Neo.GetComponent<SpriteRenderer> ().enabled = true;
			HighS.SetActive (true);
			HighScore.text = "\n\nGame Paused";

			// On the pausing branch the current speed overwrites the power-up value computed
			// above.
			TimeScale = Time.timeScale;
			ISPAUSED = true;
         
			Pley.SetActive (true);
			// A scale of 0 stops all scaled time, so movement and physics halt while paused.
			Time.timeScale = 0;
			ReplayButt.SetActive (true);
			ReplayButtDeath.SetActive (false);
			MenuButt.SetActive (true);
			ButtBackG.SetActive (false);

			PauseButton.Play ("pauseButton");
			PauseCanvas.Play ("pauseCanvas");
		} else if (ISPAUSED) {

			HighS.SetActive (true);
			HighScore.text = string.Empty;
			PauseButton.Play ("pauseButtonOUT");
			PauseCanvas.Play ("pauseCanvasOUT");
			ISPAUSED = false;
			ButtBackG.SetActive (false);
			// Arms unPause and shows the resume prompt; the power-up TimeScale computed above is
			// what will be restored.
			UNPAUSING = true;
			pressResume.SetActive (true);
		}
	}
	/// <summary>
	/// True from the resume branch of Pause until unPause consumes it.
	/// </summary>
	public bool UNPAUSING;

	public void unPause()
	{
		// Ignored unless Pause has entered the resume-pending state, so a stray call does not
		// unfreeze a paused game.
		if (UNPAUSING == true)
		{
			Time.timeScale = TimeScale;
		UNPAUSING = false;
			pressResume.SetActive(false);
			UNpauzer.SetActive (false);
		}
	}
		


	public void Replay()
	{
		DESTROYADS = true;
		GameObject[] Lasers;
		// Every object tagged LaserBeam is destroyed before the scene change.
		Lasers = GameObject.FindGameObjectsWithTag ("LaserBeam");

		for (int i = 0; i < Lasers.Length; i++) {
			Destroy (Lasers[i]);
		}

		// Any speed other than 1, such as 0 while paused or 0.25 under slow, hides Neo, LBS and HS
		// and restores normal speed.
		if (Time.timeScale != 1) {
			Neo.SetActive(false);
			LBS.SetActive(false);
		HS.SetActive (false);
			Time.timeScale = 1;
		}
		// From a paused or game-over state, this pair runs the resume path before the fade. That path
		// restores a power-up's rate, so time is put back to normal after it.
		Pause ();
		unPause();
		Time.timeScale = 1;
		// Reloads the active scene by name, restarting the run.
		FADE.FadeTo (SceneManager.GetActiveScene ().name);
	}
	public float SavedBeamSpeed;
	public float SavedPUSpeed;
	public float SavedLifeSpeed;
	/// <summary>
	/// Same exit sequence as Replay, ending in the menu scene.
	/// </summary>
	public void Menu()
	{
		DESTROYADS = true;
		GameObject[] Lasers;
		Lasers = GameObject.FindGameObjectsWithTag ("LaserBeam");

		for (int i = 0; i < Lasers.Length; i++) {
			Destroy (Lasers[i]);
		}

		if (Time.timeScale != 1) {
			Neo.SetActive(false);
			LBS.SetActive(false);
			HS.SetActive (false);
			Time.timeScale = 1;
		}
		Pause ();
		unPause();
		Time.timeScale = 1;
		FADE.FadeTo ("menu");
	}
	/// <summary>
	/// Same exit sequence as Replay, ending in the HowTo scene.
	/// </summary>
	public void MenuTuto()
	{
		DESTROYADS = true;
		GameObject[] Lasers;
		Lasers = GameObject.FindGameObjectsWithTag ("LaserBeam");

		for (int i = 0; i < Lasers.Length; i++) {
			Destroy (Lasers[i]);
		}

		if (Time.timeScale != 1) {
			Neo.SetActive(false);
			LBS.SetActive(false);
			HS.SetActive(false);
			Time.timeScale = 1;
		}
		Pause ();
		unPause();
		Time.timeScale = 1;
		FADE.FadeTo ("HowTo");
	}
	public void Exit()
	{
		DESTROYADS = true;
		// Application.Quit has no effect when running in the editor.
		Application.Quit ();
	}
	public UnityEngine.UI.Button leader;
	public void LeaderBoard()
	{
		// net() returns true unconditionally, so this branch always runs.
		if (net ()) {
			
				// Classic board by default; Zig mode switches it, and MODE "Mid" overrides both
				// because it is checked last.
				string board = "LEADERBOARD_ID_CLASSIC";

			if (NEON.ZigMode)
				board = "LEADERBOARD_ID_ZIG";

			if(NEON.MODE == "Mid")
				board = "LEADERBOARD_ID_MID";
			
			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI (board);

		}
	}

	/// <summary>
	/// Stores and reports the best score for the current mode; the parameter hides the Score field.
	/// </summary>
	public void SetHighscore(int Score)
	{
		string HighSKey;
		string board;
		// Same precedence as LeaderBoard: MODE "Mid" wins over ZigMode, e.g. ZigMode together with
		// Mid uses HighScoreMid.
		if (NEON.ZigMode) {
			HighSKey = "HighScoreZig";
			board = "LEADERBOARD_ID_ZIG";
		} else {
			HighSKey = "HighScore";
			board = "LEADERBOARD_ID_CLASSIC";
		}

		if (NEON.MODE == "Mid") {
			HighSKey = "HighScoreMid";
			board = "LEADERBOARD_ID_MID";
		}
		ButtBackG.SetActive (true);
		HighS.SetActive (true);
		if (PlayerPrefs.HasKey (HighSKey)) {
			// Only a strictly higher score replaces the stored best; an equal score falls to the
			// else branch and shows both values.
			if (PlayerPrefs.GetInt (HighSKey) < Score) {
				PlayerPrefs.SetInt (HighSKey, Score);
				HighScore.text = "\nnew highscore !\n" + Score;
				if (net ()) {
					// The score is reported only after authentication succeeds, and the report's
					// outcome is only logged.
					Social.localUser.Authenticate ((bool success) => {
						if (success) {

							PlayGamesPlatform.Instance.ReportScore (Score, board, (bool success1) => {
								Debug.Log ("Leaderboard 1 update success: " + success1);

							});

						}

					});
				}
			} else {
				HighScore.text = "score\n" + Score + "\nhighscore\n" + PlayerPrefs.GetInt (HighSKey);
			}
		} else {
			// The first score under this key becomes the best without any comparison.
			PlayerPrefs.SetInt (HighSKey, Score);
			HighScore.text = "\nnew highscore\n" + Score;
			if (net ()) {
				Social.localUser.Authenticate ((bool success) => {
					if (success) {

						PlayGamesPlatform.Instance.ReportScore (Score, board, (bool success2) => {
							Debug.Log ("Leaderboard 1 update success: " + success2);

						});

					}

				});
			}
		}
		// Runs on every path, saving whichever key changed.
		PlayerPrefs.Save ();
	}
	public bool net()
	{
		
		return true;
	}


}
