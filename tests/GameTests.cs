using System;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	[Fact]
	public void OpenSetsTheScreenAndHidesThePanels()
	{
		Load("Classic");
		// Three frames at 1/60 s, so every Start has run.
		Run("wait 0.05");
		UIManager ui = UI;
		Assert.Equal((720, 1280, true), (Screen.width, Screen.height, Screen.fullScreen));
		foreach (GameObject hidden in new[] { ui.VolON, ui.VolOFF, ui.Pley, ui.ReplayButt, ui.ReplayButtDeath, ui.MenuButt, ui.ButtBackG, ui.leaderboard, ui.pressResume, ui.HighS, ui.PauseBackground, ui.Neonytes })
			Assert.False(hidden.activeSelf, hidden.name);
		Assert.True(ui.Pauz.activeSelf);
		Assert.Equal(0, ui.Score);
	}

	[Fact]
	public void EscapePausesAndDrawsThePlayer()
	{
		Load("Classic");
		PlayerPrefs.SetString("SKIN", "AkxinothRed");
		Run("wait 0.05", "key escape");
		UIManager ui = UI;
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("\n\nGame Paused", ui.HighScore.text);
		Assert.All(new[] { ui.Pley, ui.ReplayButt, ui.MenuButt, ui.PauseBackground }, shown => Assert.True(shown.activeSelf, shown.name));
		Assert.True(ui.Neo.transform.Find("G1").GetComponent<SpriteRenderer>().enabled);
		Assert.True(ui.Neo.transform.Find("G2").GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void SecondPauseArmsTheResume()
	{
		Load("Classic");
		Run("wait 0.05", "tap UI Pause", "tap UI Pause");
		Assert.True(UI.pressResume.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Run("tap UI unPause");
		Assert.False(UI.pressResume.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GameOverPaysNeonytesAndOffersTheLeaderboardWhenSignedIn()
	{
		Load("Classic");
		Run("wait 0.05", "key escape", "set UI Score 47", "tap UI GameOverActivate");
		UIManager ui = UI;
		Assert.Equal("Game\n Over", ui.gameOverPause.text);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, ui.AML.AdCount);
		Assert.True(ui.ReplayButtDeath.activeSelf && ui.leaderboard.activeSelf && ui.Neonytes.activeSelf);
		// A tenth of the score, rounded down: 47 gives 4.
		Assert.Equal("Neonytes\n4", ui.Neonytss.text);
		Assert.Equal(4, PlayerPrefs.GetInt("Neonytes"));
		// Off until a best score is set; SetHighscore below turns it on.
		Assert.False(ui.leader.interactable);

		Run("tap UI SetHighscore 47", "tap UI GameOverActivate");
		Assert.True(ui.leader.interactable);
	}

	[Fact]
	public void NewBestScoreIsSavedAndReported()
	{
		Load("Classic");
		string board = Output("tap UI SetHighscore 47", "tap UI LeaderBoard");
		Assert.Equal(47, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal("\nnew highscore\n47", UI.HighScore.text);
		Assert.Contains("Leaderboard LEADERBOARD_ID_CLASSIC: ", board);
		Assert.EndsWith("47", board.Trim());
	}

	[Fact]
	public void LeaderboardFollowsTheMode()
	{
		foreach ((string scene, string board) in new[] { ("Classic", "CLASSIC"), ("Zig", "ZIG"), ("Mid", "MID") }) {
			Load(scene);
			Assert.StartsWith("Leaderboard LEADERBOARD_ID_" + board + ":", Output("tap UI LeaderBoard"));
		}
	}

	[Fact]
	public void ReplayReloadsTheSceneAfterTheFade()
	{
		Load("Zig");
		Run("wait 0.05", "tap UI Pause");
		UIManager before = UI;
		// Three frames in, the fade is still running on the old scene.
		Run("tap UI Replay", "wait 0.05");
		Assert.Null(GameObject.FindWithTag("LaserBeam"));
		Assert.Equal(1, Time.timeScale);
		Assert.Same(before, UI);
		// 1.1 s is 66 frames, past the fade, so the scene has been rebuilt.
		Run("wait 1.1");
		Assert.Equal("Zig", SceneName);
		Assert.NotSame(before, UI);
		Assert.NotNull(GameObject.FindWithTag("LaserBeam"));

		// A power-up's rate does not carry into the reloaded scene.
		before = UI;
		Run("set Neo SLOWON true", "tap UI Pause", "tap UI Replay", "wait 1.1");
		Assert.NotSame(before, UI);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MenuTutorialAndEscapeAfterGameOverLeaveAfterTheFade()
	{
		foreach ((string[] steps, string scene) in new[] {
			(new[] { "key escape", "tap UI Menu" }, "menu"),
			(new[] { "key escape", "tap UI MenuTuto" }, "HowTo"),
			(new[] { "set Neo REDPOWER true", "tap UI GameOverActivate", "tap UI Menu" }, "menu"),
			(new[] { "tap UI GameOverActivate", "key escape" }, "menu") }) {
			Load("Classic");
			Run("wait 0.05");
			Run(steps);
			// 30 frames: still inside the fade.
			Run("wait 0.5");
			Assert.Equal("Classic", SceneName);
			// 66 frames in all: the target scene is loaded.
			Run("wait 0.6");
			Assert.Equal(scene, SceneName);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void ExitQuits()
	{
		Load("Classic");
		bool quit = false;
		Action onQuit = () => quit = true;
		Application.quitting += onQuit;
		Run("tap UI Exit");
		// Unsubscribed before the assert, so a failure leaves no handler on the static event.
		Application.quitting -= onQuit;
		Assert.True(quit);
	}

	[Fact]
	public void AppPauseForgetsTheLogin()
	{
		Load("Classic");
		PlayerPrefs.SetInt("Login", 1);
		Run("pause");
		Assert.False(PlayerPrefs.HasKey("Login"));
	}

	[Fact]
	public void SpeedLevelsStartAtOnceThenComeEverySixToEightSeconds()
	{
		Load("Classic");
		Run("wait 0.1");
		SpeedControl speed = GameObject.Find("Speed").GetComponent<SpeedControl>();
		// Order as in Values: PUS, Neo, BGM, LBS and HS speeds, then LBS's most and least waits.
		Assert.Equal(new[] { 3.35f, 4, 0.5f, 5, 5, 0.97f, 0.78f }, Values(speed));
		Run("wait 5.8");
		Assert.Equal(2, speed.SpeedLevel);
		Run("wait 2.2");
		Assert.Equal(3, speed.SpeedLevel);
		// Each of the first five speeds is 16% over its first value, e.g. 3.35 × 1.16 = 3.886; the
		// waits drop by 0.03 and 0.02.
		Assert.Equal(new[] { 3.886f, 4.64f, 0.58f, 5.8f, 5.8f, 0.94f, 0.76f }, Values(speed));
		Assert.Equal(0.45f, speed.BlinkSpeed, 4);
	}

	internal static float[] Values(SpeedControl speed)
	{
		return new[] { speed.PUS.speed, speed.Neo.NeoSpeed, speed.BGM.speed, speed.LBS.speed, speed.HS.speed, speed.LBS.spawnMostWait, speed.LBS.spawnLeastWait };
	}
}
