/*
 * Checks the shop scene: what opening shows from saved values, choosing an owned skin, buying a
 * locked one, the reset button and leaving. Values are saved after Load and before the first wait,
 * so the shop reads them when it starts.
 */
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
	[Fact]
	public void OpenShowsTheBalanceAndEachSkinsState()
	{
		Load("shop");
		PlayerPrefs.SetInt("Neonytes", 300);
		PlayerPrefs.SetInt("skin 1", 0);
		PlayerPrefs.SetInt("skin 2", 1);
		PlayerPrefs.SetInt("skin 4", 1);
		PlayerPrefs.SetString("SKIN", "YingYangBW");
		Run("wait 0.05");
		ShopManager shop = Shop;
		Assert.Equal("300", shop.Neonytes.text);
		Assert.True(shop.NeonytesIcon.activeSelf);
		// Locked skin 1 is dimmed with its price shown, owned skin 4 is clear with no price, and
		// the selected skin gets the 255,255,255,55 highlight.
		Assert.Equal("0,0,0,200", Program.Rgba(shop.Shaders[1].color));
		Assert.True(shop.Prices[1].activeSelf);
		Assert.Equal("0,0,0,0", Program.Rgba(shop.Shaders[4].color));
		Assert.False(shop.Prices[4].activeSelf);
		Assert.Equal("255,255,255,55", Program.Rgba(shop.Shaders[2].color));
	}

	[Fact]
	public void ChoosingAnOwnedSkinSelectsAndPreviewsIt()
	{
		Load("shop");
		Run("wait 0.05", "tap Shop Button0", "wait 0.05");
		ShopManager shop = Shop;
		Assert.Equal("Neo", PlayerPrefs.GetString("SKIN"));
		Assert.Equal("255,255,255,55", Program.Rgba(shop.Shaders[0].color));
		Assert.Equal("normalNeo", shop.Neo.sprite.name);
		Assert.Equal("normalNeo", shop.NeoShop.sprite.name);
		Assert.Equal("NeonAnim", shop.neO.state);
		Assert.Equal("NeonAnim", shop.neOshop.state);
	}

	[Fact]
	public void BuyingALockedSkinTakesThePriceAndSelectsIt()
	{
		Load("shop");
		// Load clears all saves, so reset brings the balance to 1000 and the 500 price leaves 500.
		Run("wait 0.05", "tap Shop reset", "tap Shop Button3");
		ShopManager shop = Shop;
		Assert.True(shop.buyPrompt.activeSelf);
		Assert.Equal("Buy Krescent for 500 Neonytes ?", shop.BuyText.text);
		Run("tap Shop Buy");
		Assert.Equal(500, PlayerPrefs.GetInt("Neonytes"));
		Assert.Equal(1, PlayerPrefs.GetInt("skin 3"));
		Assert.Equal("Krescent", PlayerPrefs.GetString("SKIN"));
		Assert.Equal("255,255,255,55", Program.Rgba(shop.Shaders[3].color));
		Assert.False(shop.Prices[3].activeSelf);
		// Both the prompt and the dark backdrop are gone after 0.4 s.
		Run("wait 0.4");
		Assert.False(shop.buyPrompt.activeSelf);
		Assert.False(shop.darkBack.activeSelf);
	}

	[Fact]
	public void ResetAddsAThousandAndLocksEverySkinUntilTheShopOpens()
	{
		Load("shop");
		PlayerPrefs.SetInt("Neonytes", 50);
		PlayerPrefs.SetInt("skin 3", 1);
		Run("wait 0.05", "tap Shop reset");
		Assert.Equal(1050, PlayerPrefs.GetInt("Neonytes"));
		for (int i = 0; i < 6; i++)
			Assert.Equal(0, PlayerPrefs.GetInt("skin " + i));
		// Reopening the shop gives skin 0 back, while the reset itself left it locked.
		Run("load shop", "wait 0.05");
		Assert.Equal(1, PlayerPrefs.GetInt("skin 0"));
	}

	[Fact]
	public void LeavingHidesTheBannerThenOpensTheMenu()
	{
		foreach (string leave in new[] { "tap Shop Menu", "key escape" }) {
			Load("shop");
			Run("wait 0.05");
			// Both the menu button and the escape key hide the banner first; the menu scene is
			// loaded within 1.1 s.
			Assert.Contains("Banner hidden", Output(leave));
			Run("wait 1.1");
			Assert.Equal("menu", SceneName);
		}
	}
}
