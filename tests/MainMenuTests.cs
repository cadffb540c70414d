/*
 * Drives a main-menu scene end to end. Each test builds the scene with MainMenu.Build, opens it,
 * clicks children by slash paths, then checks texts, toggles, sprites and the static GuiManager
 * and PlayerManager values. The constructor sends Application.persistentDataPath to a fresh
 * temporary folder and marks Adman ready, so video buttons pay out unless a test turns that off.
 * Dispose clears the engine and deletes that folder. Reload rebuilds the scene, so tests can check
 * what a rebuild keeps.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job, through the scene the example builds. Each starts from an empty save file and
/// unloads its scene at the end.
/// </summary>
public class MainMenuTests : IDisposable
{
	/// <summary>
	/// Field initializers run before the constructor body, so the scene is built before
	/// persistentDataPath is redirected; every test calls Open only after the redirect.
	/// </summary>
	private MainMenu menu = MainMenu.Build ();

	public MainMenuTests()
	{
		// A new GUID per test instance gives a folder no other instance shares, so saved settings
		// or purchases cannot carry from one test into another.
		Application.persistentDataPath = Path.Combine (Path.GetTempPath (), Guid.NewGuid ().ToString ());
		// With ready set, video-reward clicks succeed; CarouselUnlocksOnlyByItsOwnVideo turns it
		// off for one click to show that click is ignored.
		Adman.instance.ready = true;
	}

	public void Dispose()
	{
		Engine.Clear ();
		// A test that saves nothing may never create the folder, hence the existence check;
		// passing true to Delete removes its contents as well.
		if (Directory.Exists (Application.persistentDataPath))
		{
			Directory.Delete (Application.persistentDataPath, true);
		}
	}

	private string Text(string name)
	{
		return menu.Get<Text> (name).text;
	}

	private bool Shown(string name)
	{
		// activeSelf is the object's own flag, so this reports what the code switched on or off,
		// regardless of whether its parents are active.
		return menu.Find (name).activeSelf;
	}

	private static ItemInfo Item(string id)
	{
		// List.Find returns null when no id matches, so a wrong id fails as a
		// NullReferenceException at the first member access, not as an assertion.
		return GuiManager.items.Find (i => i.id == id);
	}

	private void Reload()
	{
		// The old scene is discarded before the new one is built, so anything the rebuilt menu
		// shows must come from the static managers or the save folder.
		Engine.Clear ();
		menu = MainMenu.Build ();
		menu.Open ();
	}

	[Fact]
	public void CarouselWrapsAndSelectsTheUnlockedItemItShows()
	{
		Item ("bike2").unlocked = true;
		menu.Open ();
		// Going left from the first of three items wraps to the last one, giving "3/3"; locked
		// bike3 shows the unlock panel and leaves bike1 selected.
		menu.Click ("ItemArrowSetter/arrowLeft");
		Assert.Equal ("3/3", Text ("ItemArrowSetter/order"));
		Assert.Equal ("Thunder", Text ("ItemArrowSetter/f1Name"));
		Assert.True (menu.Get<Toggle> ("ItemArrowSetter/balls2").isOn);
		Assert.False (menu.Get<Toggle> ("ItemArrowSetter/balls0").isOn);
		Assert.True (Shown ("ItemArrowSetter/unlockPanel"));
		Assert.True (Item ("bike1").selected);
		// Two right presses from 3/3 wrap to 1/3 and then 2/3, and since bike2 is unlocked,
		// showing it also selects it.
		menu.Click ("ItemArrowSetter/arrowRight");
		menu.Click ("ItemArrowSetter/arrowRight");
		Assert.Equal ("2/3", Text ("ItemArrowSetter/order"));
		Assert.True (Item ("bike2").selected);
		Assert.False (Item ("bike1").selected);
		Assert.Same (Item ("bike2").skinRider, menu.Get<SkinArrowSetter> ("SkinArrowSetter").riderMat.mainTexture);
		Assert.Same (Item ("bike2").renderCar, menu.Get<Image> ("SkinArrowSetter/renderCar").sprite);
		// A rider carousel starts at the selected rider, not at a selected bike listed before it.
		Item ("rider2").unlocked = true;
		Engine.Clear ();
		menu = MainMenu.Build ();
		// The item list is replaced before Open, so the carousel holds only riders; "1/2" with
		// rider1 selected shows the start index is found within this list.
		menu.Get<ItemArrowSetter> ("ItemArrowSetter").items = GuiManager.items.FindAll (i => i.itemType == ItemInfo.itemTypes.RIDER);
		menu.Open ();
		Assert.Equal ("1/2", Text ("ItemArrowSetter/order"));
		Assert.True (Item ("rider1").selected);
	}

	[Fact]
	public void CarouselUnlocksOnlyByItsOwnVideo()
	{
		menu.Open ();
		menu.Click ("ItemArrowSetter/arrowLeft");
		// While Adman is not ready, the unlock click does nothing, and a coin video watched
		// afterwards does not unlock bike3 either.
		Adman.instance.ready = false;
		menu.Click ("ItemArrowSetter/unlockButton");
		Adman.instance.ready = true;
		menu.Click ("MoreCoinsSetter/watchButton");
		Assert.False (Item ("bike3").unlocked);
		menu.Click ("ItemArrowSetter/unlockButton");
		Assert.True (Item ("bike3").unlocked);
		Assert.True (Item ("bike3").selected);
		Assert.False (Shown ("ItemArrowSetter/unlockPanel"));
	}

	[Fact]
	public void CarouselBuysWithEnoughCoinsOnly()
	{
		menu.Open ();
		menu.Click ("ItemArrowSetter/arrowLeft");
		// Judging by the two purchases, the price is 500: 499 is refused and leaves coins
		// unchanged, and 600 becomes 100.
		GuiManager.coins = 499;
		menu.Click ("ItemArrowSetter/buyButton");
		Assert.Equal ("You don't have enough money!", Text ("MsgManager/msg"));
		Assert.Equal (499, GuiManager.coins);
		Assert.False (Item ("bike3").unlocked);
		GuiManager.coins = 600;
		menu.Click ("ItemArrowSetter/buyButton");
		Assert.Equal (100, GuiManager.coins);
		Assert.True (Item ("bike3").unlocked);
		Assert.True (Item ("bike3").selected);
	}

	[Fact]
	public void AdPanelShowsAtIndex30OncePerSave()
	{
		// Thirty-one copies give indexes 0 to 30, so left from 0 wraps to 30, where the ad panel
		// appears; after hiding it, returning to 30 does not show it again.
		menu.Get<ItemArrowSetter> ("ItemArrowSetter").items = Enumerable.Repeat (Item ("bike1"), 31).ToList ();
		menu.Open ();
		Assert.False (Shown ("ItemArrowSetter/adPanel"));
		menu.Click ("ItemArrowSetter/arrowLeft");
		Assert.True (Shown ("ItemArrowSetter/adPanel"));
		menu.Find ("ItemArrowSetter/adPanel").SetActive (false);
		menu.Click ("ItemArrowSetter/arrowRight");
		menu.Click ("ItemArrowSetter/arrowLeft");
		Assert.False (Shown ("ItemArrowSetter/adPanel"));
	}

	[Fact]
	public void GarageTilesShowTheSelectionAndUseSwapsUnlockedOnes()
	{
		Item ("bike2").unlocked = true;
		Item ("bike2").SelectItem ();
		menu.Open ();
		Assert.Same (Item ("bike2").icon, menu.Get<Image> ("ItemSetter0/icon").sprite);
		// Tile 0 holds the selected bike2 and bike1 sits at tile 2; Use on tile 2 swaps bike1 into
		// tile 0, while the locked tile 3 changes nothing.
		Assert.Same (Item ("bike1").icon, menu.Get<Image> ("ItemSetter2/icon").sprite);
		Assert.Equal ("Use", Text ("ItemSetter2/buttonText"));
		menu.Click ("ItemSetter2/button");
		Assert.Same (Item ("bike1").icon, menu.Get<Image> ("ItemSetter0/icon").sprite);
		Assert.True (Item ("bike1").selected);
		menu.Click ("ItemSetter3/button");
		Assert.Equal ("Locked", Text ("ItemSetter3/buttonText"));
		Assert.Same (Item ("bike1").icon, menu.Get<Image> ("ItemSetter0/icon").sprite);
	}

	[Fact]
	public void LimitedRewardVideoOpensThePack()
	{
		GuiManager.coins = 100;
		GuiManager.GetCardById ("card1").amount = 1;
		menu.Open ();
		menu.Click ("LimitedReward/button");
		// From 100 coins and one card1, the pack adds 500 coins, 5 notes, 3 card1 and 2 card3;
		// "x5" is the 3 + 2 cards together.
		Assert.Equal (600, GuiManager.coins);
		Assert.Equal (5, GuiManager.hardCoins);
		Assert.Equal (4, GuiManager.GetCardById ("card1").amount);
		Assert.Equal (2, GuiManager.GetCardById ("card3").amount);
		Assert.True (Shown ("OpenSlotPopUpSetter/popUp"));
		Assert.Equal (new[] { "Starter Pack", "+500", "+5", "x5", "x3", "x2" },
			new[] { "title", "coinsText", "hardCoinsText", "cardsText", "cardSetters0/amountOfCards", "cardSetters1/amountOfCards" }.Select (f => Text ("OpenSlotPopUpSetter/" + f)));
		Assert.Same (GuiManager.GetCardById ("card3").icon, menu.Get<Image> ("OpenSlotPopUpSetter/cardSetters1/icon").sprite);
	}

	[Fact]
	public void MoreCoinsPaysItsVideoAndExchangesNotesOnlyWhenThereAreEnough()
	{
		menu.Open ();
		menu.Click ("MoreCoinsSetter/watchButton");
		Assert.Equal (100, GuiManager.coins);
		Assert.Equal (0, GuiManager.hardCoins);
		Assert.Equal ("Congratulations, you have obtained 100 COINS.", Text ("MsgManager/msg"));
		GuiManager.hardCoins = 9;
		// Nine notes are refused; ten are exchanged for 1000 coins, so 100 + 1000 = 1100 and the
		// notes drop to 0.
		menu.Click ("MoreCoinsSetter/changeButton");
		Assert.Equal (100, GuiManager.coins);
		GuiManager.hardCoins = 10;
		menu.Click ("MoreCoinsSetter/changeButton");
		Assert.Equal (1100, GuiManager.coins);
		Assert.Equal (0, GuiManager.hardCoins);
	}

	[Fact]
	public void MoreNotesPaysItsVideoAndExchangesCoinsOnlyWhenThereAreEnough()
	{
		menu.Open ();
		menu.Click ("MoreHardCoinsSetter/watchButton");
		Assert.Equal (1, GuiManager.hardCoins);
		Assert.Equal (0, GuiManager.coins);
		Assert.Equal ("Congratulations, you have obtained 1 NOTES.", Text ("MsgManager/msg"));
		GuiManager.coins = 999;
		// 999 coins are refused; 1000 buy one note, taking notes from 1 to 2 and coins to 0.
		menu.Click ("MoreHardCoinsSetter/changeButton");
		Assert.Equal (1, GuiManager.hardCoins);
		GuiManager.coins = 1000;
		menu.Click ("MoreHardCoinsSetter/changeButton");
		Assert.Equal (2, GuiManager.hardCoins);
		Assert.Equal (0, GuiManager.coins);
	}

	[Fact]
	public void NewStageShowsOnFirstLaunchAndOnceOnReachingAStage()
	{
		menu.Open ();
		Assert.True (Shown ("NewStageSetter/newStagePanel"));
		Assert.Equal ("Valley", Text ("NewStageSetter/stageName"));
		GuiManager.rank = 5;
		// At rank 5 the rebuilt menu announces Coast once and unlocks bike2; the second Reload
		// hides the panel, so the stage already shown must be kept between builds.
		Reload ();
		Assert.True (Shown ("NewStageSetter/newStagePanel"));
		Assert.Equal ("Coast", Text ("NewStageSetter/stageName"));
		Assert.Same (Item ("bike2").icon, menu.Get<Image> ("NewStageSetter/items0").sprite);
		Assert.True (Item ("bike2").unlocked);
		Reload ();
		Assert.False (Shown ("NewStageSetter/newStagePanel"));
	}

	[Fact]
	public void HudFollowsThePlayer()
	{
		menu.Open ();
		PlayerManager.playerName = "Ana";
		PlayerManager.teamName = "Red";
		GuiManager.playerLevel = 2;
		GuiManager.playerPx = 50;
		GuiManager.rank = 3;
		Assert.Equal (new[] { "Ana", "Red", "2", "50/200", "3" },
			new[] { "PlayerNameSetter", "PlayerTeamSetter", "PlayerLevelSetter", "PlayerPxSetter", "RankSetter" }.Select (Text));
		// 50 out of 200 experience gives a bar fill of 50 / 200 = 0.25.
		Assert.Equal (0.25f, menu.Get<Image> ("PlayerPxBarSetter").fillAmount);
	}

	[Fact]
	public void QuickRaceOffersTheStagesTheRankAllowsAndLoadsTheChoice()
	{
		GuiManager.rank = 5;
		menu.Open ();
		QuickStageSetter quick = menu.Get<QuickStageSetter> ("QuickStageSetter");
		Assert.Equal ("Coast", Text ("QuickStageSetter/stageName"));
		// Rank 5 allows Valley and Coast and starts at the last; the right button is hidden there,
		// and calling Right directly still does not move past the end.
		Assert.False (Shown ("QuickStageSetter/rightButton"));
		quick.Right ();
		Assert.Equal ("Coast", Text ("QuickStageSetter/stageName"));
		menu.Click ("QuickStageSetter/leftButton");
		Assert.Equal ("Valley", Text ("QuickStageSetter/stageName"));
		Assert.False (Shown ("QuickStageSetter/leftButton"));
		quick.Left ();
		Assert.Equal (0, quick.currentQuickStage);
		// Turning the object off and on again runs its enable path, which must keep the chosen
		// Valley rather than reset to the highest stage.
		menu.Find ("QuickStageSetter").SetActive (false);
		menu.Find ("QuickStageSetter").SetActive (true);
		Assert.Equal ("Valley", Text ("QuickStageSetter/stageName"));
		menu.Click ("QuickStageSetter/play");
		// Play writes the race settings to PlayerPrefs, loads the chosen track and shows the
		// loading panel.
		Assert.Equal (new[] { "Falcon", "Circuit", "1", "Valley" }, new[] { "PlayerVehicle", "RaceType", "AiDifficulty", "TrackName" }.Select (PlayerPrefs.GetString));
		Assert.Equal (15, PlayerPrefs.GetInt ("Opponents"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Laps"));
		Assert.Equal ("Valley", SceneManager.loadedScene);
		Assert.True (Shown ("QuickStageSetter/loadingPanel"));
	}

	[Fact]
	public void SettingsToggleRedrawAndAreStored()
	{
		menu.Open ();
		menu.Click ("SettingsSetter/musicButton");
		Assert.Equal ("Off", Text ("SettingsSetter/musicText"));
		Assert.Equal ("ButtonBad", menu.Get<Image> ("SettingsSetter/musicButton").sprite.name);
		Assert.Equal ("On", Text ("SettingsSetter/sFxText"));
		menu.Click ("SettingsSetter/sFxButton");
		// Music was switched off before the rebuild and effects afterwards; both reading "Off"
		// after Reload shows each toggle is saved.
		Reload ();
		Assert.Equal ("Off", Text ("SettingsSetter/musicText"));
		Assert.Equal ("Off", Text ("SettingsSetter/sFxText"));
		Assert.Equal ("ButtonBad", menu.Get<Image> ("SettingsSetter/sFxButton").sprite.name);
	}

	[Fact]
	public void ShopTileSellsItsCardThroughTheBuyPopup()
	{
		menu.Open ();
		Assert.Equal (new[] { "Brakes", "2", "0/10", "200" }, new[] { "cardName", "level", "amount", "price" }.Select (f => Text ("ShopItemSetter/" + f)));
		menu.Click ("ShopItemSetter/button");
		Assert.True (Shown ("BuyPopUpSetter/popUp"));
		Assert.Equal ("200", Text ("BuyPopUpSetter/price"));
		GuiManager.coins = 199;
		menu.Click ("BuyPopUpSetter/buyButton");
		Assert.Equal ("You don't have enough money!", Text ("MsgManager/msg"));
		Assert.Equal (0, GuiManager.GetCardById ("card2").amount);
		GuiManager.coins = 250;
		menu.Click ("BuyPopUpSetter/buyButton");
		// 250 - 200 leaves 50 coins, and one card out of ten gives a bar fill of 0.1.
		Assert.Equal (50, GuiManager.coins);
		Assert.Equal ("1/10", Text ("ShopItemSetter/amount"));
		Assert.Equal (0.1f, menu.Get<Image> ("ShopItemSetter/bar").fillAmount);
		Assert.False (Shown ("BuyPopUpSetter/popUp"));
	}

	[Fact]
	public void ShopTimerCountsDownToMidnight()
	{
		menu.Open ();
		string text = Text ("ShopTimerSetter");
		Assert.StartsWith ("New items will appear in ", text);
		TimeSpan left = TimeSpan.Parse (text.Substring ("New items will appear in ".Length));
		// The time shown must match the time left until the next midnight within -1 to 2 seconds,
		// allowing for time passing between the text being set and this check.
		Assert.InRange ((DateTime.Today.AddDays (1) - DateTime.Now - left).TotalSeconds, -1, 2);
	}

	[Fact]
	public void SkinSetterDressesEveryMaterialButTheVisor()
	{
		Item ("rider2").unlocked = true;
		Item ("rider2").SelectItem ();
		menu.Open ();
		Material[] materials = menu.Get<SkinnedMeshRenderer> ("SkinSetter").materials;
		// The first material keeps no texture, while the second takes rider2's skinF1.
		Assert.Null (materials [0].mainTexture);
		Assert.Same (Item ("rider2").skinF1, materials [1].mainTexture);
	}
}
