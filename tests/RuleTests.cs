/*
 * Checks single game rules: explosion force, the Neonyte reward and best score at game over, time
 * scale on resume, beam shattering, shop prices and the speed schedule. Every test but the first
 * starts from Load, so saved values never carry from one run to the next.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
	[Fact]
	public void ExplosionPushesAwayAndUpInsideTheRadiusOnly()
	{
		Rigidbody2D near = new GameObject("near").AddComponent<Rigidbody2D>();
		Rigidbody2D far = new GameObject("far").AddComponent<Rigidbody2D>();
		far.transform.position = new Vector3(20, 0, 0);

		near.AddExplosionForce(100, new Vector3(-1, 0, 0), 10, 5);
		far.AddExplosionForce(100, new Vector3(-1, 0, 0), 10, 5);

		Assert.True(near.velocity.x > 0 && near.velocity.y > near.velocity.x);
		// 100 at the point, 90 at 1 unit of a 10 unit radius, over one 0.02 s step.
		Assert.Equal(1.8f, near.velocity.magnitude, 3);
		Assert.Equal(0f, far.velocity.magnitude);
	}

	[Fact]
	public void NeonytesAreATenthOfTheScoreFromTenAddedToTheTotal()
	{
		Load("Classic");
		// A score of 9 yields a tenth rounded down, 0, so neither the saved key nor the reward
		// label appears.
		Run("wait 0.05", "set UI Score 9", "tap UI GameOverActivate");
		Assert.False(PlayerPrefs.HasKey("Neonytes"));
		Assert.False(UI.Neonytes.activeSelf);

		Load("Classic");
		PlayerPrefs.SetInt("Neonytes", 10);
		// 29 yields 2, which is added to the saved 10.
		Run("wait 0.05", "set UI Score 29", "tap UI GameOverActivate");
		Assert.Equal(12, PlayerPrefs.GetInt("Neonytes"));
	}

	[Fact]
	public void OnlyAHigherScoreIsANewBestAndMidWinsOverZig()
	{
		Load("Zig");
		// 30 and 40 each beat the stored best; repeating 40 is not higher, so the plain layout
		// follows and the leaderboard output ends with just those two scores.
		Run("tap UI SetHighscore 30", "tap UI SetHighscore 40");
		Assert.Equal("\nnew highscore !\n40", UI.HighScore.text);
		Run("tap UI SetHighscore 40");
		Assert.Equal("score\n40\nhighscore\n40", UI.HighScore.text);
		Run("tap UI SetHighscore 20");
		Assert.Equal("score\n20\nhighscore\n40", UI.HighScore.text);
		Assert.Equal(40, PlayerPrefs.GetInt("HighScoreZig"));
		Assert.EndsWith("30, 40", Output("tap UI LeaderBoard").Trim());

		Load("Mid");
		// Setting ZigMode in the Mid scene still saves under the Mid key and reports to the Mid
		// leaderboard.
		Run("set Neo ZigMode true", "tap UI SetHighscore 5");
		Assert.Equal(5, PlayerPrefs.GetInt("HighScoreMid"));
		Assert.False(PlayerPrefs.HasKey("HighScoreZig"));
		Assert.StartsWith("Leaderboard LEADERBOARD_ID_MID:", Output("tap UI LeaderBoard"));
	}

	[Fact]
	public void ResumeRestoresThePowerUpsRateOnceArmed()
	{
		foreach ((string power, float rate) in new[] { ("SLOWON", 0.25f), ("REDPOWER", 2f) }) {
			Load("Classic");
			// With the power set, the first pause and resume leaves time stopped at 0; only the
			// second cycle restores 0.25 for SLOWON or 2 for REDPOWER.
			Run("wait 0.05", "set Neo " + power + " true", "tap UI Pause", "tap UI unPause");
			Assert.Equal(0, Time.timeScale);
			Run("tap UI Pause", "tap UI unPause");
			Assert.Equal(rate, Time.timeScale);
		}
	}

	[Fact]
	public void NeonShattersTheBeamOnlyAboveTimeScaleOnePointEightAndOnce()
	{
		Load("Classic");
		// At time scale 1 a Neon hit leaves the beam kinematic; at 2 it breaks loose, and a later
		// NeoRed hit leaves its velocity as it was.
		Run("wait 0.05", "hit Beam Neon");
		Rigidbody2D body = GameObject.Find("Beam").GetComponent<Rigidbody2D>();
		Assert.True(body.isKinematic);

		Time.timeScale = 2;
		Run("hit Beam Neon");
		Assert.False(body.isKinematic);
		Vector2 pushed = body.velocity;
		Run("hit Beam NeoRed");
		Assert.Equal(pushed, body.velocity);
	}

	[Fact]
	public void PricesEqualToTheBalanceAreAffordableAndPromptsCloseAfterAMoment()
	{
		Load("shop");
		PlayerPrefs.SetInt("Neonytes", 200);
		// The 200 price empties the balance exactly, so Button2 then opens the not-enough prompt
		// instead of the buy prompt and the selected skin is unchanged.
		Run("wait 0.05", "tap Shop Button1", "tap Shop Buy", "wait 0.4");
		Assert.Equal(0, PlayerPrefs.GetInt("Neonytes"));
		Assert.Equal(1, PlayerPrefs.GetInt("skin 1"));

		Run("tap Shop Button2");
		ShopManager shop = Shop;
		Assert.True(shop.notEnoughPrompt.activeSelf);
		Assert.False(shop.buyPrompt.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("skin 2"));
		Assert.Equal("YingYang", PlayerPrefs.GetString("SKIN"));
		// After OK the prompt is still up at 0.2 s and is gone by 0.4 s.
		Run("tap Shop notEnoughOK", "wait 0.2");
		Assert.True(shop.notEnoughPrompt.activeSelf);
		Run("wait 0.2");
		Assert.False(shop.notEnoughPrompt.activeSelf);
	}

	[Fact]
	public void SpeedLevelsWidenTheirGapAfterLevelSevenAndStopAfterFifteen()
	{
		Load("Classic");
		Run("set Speed SpeedLevel 7", "wait 0.1");
		SpeedControl speed = GameObject.Find("Speed").GetComponent<SpeedControl>();
		Assert.Equal(8, speed.SpeedLevel);
		// The wait before level 8 was picked before level 7 widened the range.
		for (int i = 0; i < 90 && speed.SpeedLevel == 8; i++)
			Run("wait 0.1");
		Assert.Equal(9, speed.SpeedLevel);
		Run("wait 19.8");
		Assert.Equal(9, speed.SpeedLevel);

		Run("set Speed SpeedLevel 15", "wait 15.3");
		Assert.Equal(16, speed.SpeedLevel);
		Assert.Equal(new[] { 10.4f, 11.4f, 1.48f, 14.8f, 14.8f, 0.49f, 0.4f }, GameTests.Values(speed));
		Run("wait 60");
		Assert.Equal(16, speed.SpeedLevel);
	}
}
