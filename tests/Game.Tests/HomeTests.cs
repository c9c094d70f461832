/*
 * Drives the home scene through Play and checks what the player would see. Each test starts a
 * returning player with chosen prefs through Play.Home, which adds today's date and the privacy
 * flag and waits six seconds for boot. It then sends UI messages, swipes and waits through
 * Play.Run, and reads active panels, sprite names, labels and saved prefs. CurrentPage turns the
 * four page dots of a map into one page number. Some tests set static fields of LevelDataManager
 * or AdsManager mid-run, which relies on the assembly running tests one at a time.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The home scene: arrival, mode select, the two level maps, a day's target prompt, starting a day
/// and the energy prompt.
/// </summary>
public class HomeTests
{
	/// <summary>The page (1..4) whose dot shows as the current one.</summary>
	static int CurrentPage (Play p, string map)
	{
		// Single fails the test both when no dot shows PageDot_Current and when more than one
		// does; with dot 2 current it returns 2.
		return Enumerable.Range (1, 4).Single (n => p.Sprite ("UI Root/" + map + "/PageFill/Dot_" + n) == "PageDot_Current");
	}

	[Fact]
	public void ArrivalDrawsBothMapsTheSettingsAndTheShopBadge ()
	{
		// Days(20) unlocks mode-1 days 1 to 20 of 66, and Stars(3, 1) gives day 1 three stars and
		// day 2 one star. Mode 2 has two days, and sound is off while music is on.
		using (Play p = Play.Home (("LevelArray", Play.Days (20)), ("StarsObtained", Play.Stars (3, 1)), ("LevelArray2", Play.Days (2)),
			       ("Total_Cash", 500), ("music_on", 1), ("sound_on", 0))) {
			Assert.True (p.Find ("UI Root/Panel_Homeplay").activeSelf);
			Assert.False (p.Find ("UI Root/Panel_Levelplay").activeSelf);
			Assert.False (p.Find ("UI Root/Panel_ModePlay").activeSelf);

			string map1 = "UI Root/Panel_Levelplay/Levels/Page_";
			// Day 1's three stars light Star_3; day 2's single star lights Star_1 and leaves
			// Star_2 empty.
			Assert.Equal ("Star_Earned", p.Sprite (map1 + "1_Parent/Page1/Level_1/Star/Star_3"));
			Assert.Equal ("Star_Earned", p.Sprite (map1 + "1_Parent/Page1/Level_2/Star/Star_1"));
			Assert.Equal ("Star_Empty", p.Sprite (map1 + "1_Parent/Page1/Level_2/Star/Star_2"));
			// An unlocked day's label shows its number; day 20 sits on page 2.
			Assert.Equal ("20", p.Label (map1 + "2_Parent/Page2/Level_20/Star/Label"));
			Assert.False (p.Find (map1 + "2_Parent/Page2/Level_20/Lock").activeSelf);
			// Day 21, the first one past the unlocked 20, shows its lock and hides its stars.
			Assert.True (p.Find (map1 + "2_Parent/Page2/Level_21/Lock").activeSelf);
			Assert.False (p.Find (map1 + "2_Parent/Page2/Level_21/Star").activeSelf);
			Assert.True (p.Find (map1 + "4_Parent/Page4/Level_66/Lock").activeSelf);
			string map2 = "UI Root/Panel_Levelplay2/Levels_2/Page_1_Parent/Page1/";
			Assert.Equal ("2", p.Label (map2 + "Level_2/Star/Label"));
			Assert.True (p.Find (map2 + "Level_3/Lock").activeSelf);

			Assert.Equal ("Music_On", p.Sprite ("UI Root/Panel_Homeplay/Bar/MusicButton"));
			Assert.Equal ("Sound_Off", p.Sprite ("UI Root/Panel_Homeplay/Bar/SoundButton"));
			// With sound_on at 0, the Engine's AudioSource is asserted at volume 0.
			Assert.Equal (0f, p.Find ("Engine").GetComponent<AudioSource> ().volume);

			ShopScript shop = p.Find ("ShopParent").GetComponent<ShopScript> ();
			// The badge count comes from the live ShopScript, so the test only needs it to be
			// positive with 500 coins and to match the label.
			int upgrades = shop.CheckHowManyUpgrade () + shop.CheckHowManyUpgrade2 ();
			Assert.True (upgrades > 0);
			Assert.True (p.Find ("UI Root/Panel_Homeplay/Shop/ShopButton").activeSelf);
			Assert.Equal (upgrades.ToString (), p.Label ("UI Root/Panel_Homeplay/Shop/ShopButton/NotificationLabel"));
			p.AssertNoException ();
		}
	}

	[Fact]
	public void RateUsOpensOnArrivalOnlyWhileTheSavedRatingIsBelowFive ()
	{
		// The ratings 3 and 5 run in separate Plays. Play.Home is not used because its six-second
		// wait would pass arrival before the flag below is set, so the date and privacy prefs are
		// given here by hand.
		foreach (int rating in new[] { 3, 5 }) {
			using (Play p = new Play (("CurrentDate", DateTime.Now.ToBinary ().ToString ()), ("PrivacyPolicyOnce", 1), ("RateUsStar", rating))) {
				// As after a 200-coin prize on the wheel.
				LevelDataManager.AutomaticallyShowRateUs = true;
				p.Run ("wait 6");
				Assert.True (p.Find ("UI Root/Panel_Homeplay").activeSelf);
				// With rating 3 the rate-us panel opens; with rating 5 it stays closed.
				Assert.Equal (rating < 5, p.Find ("ShopParent/Panel_RateUs").activeSelf);
				// The flag is cleared in both cases.
				Assert.False (LevelDataManager.AutomaticallyShowRateUs);
				p.AssertNoException ();
			}
		}
	}

	[Fact]
	public void ModeButtonsOpenEachMapOnThePageOfItsLastUnlockedDay ()
	{
		// ModeTwoUnlocked opens mode 2 even though only 20 mode-1 days are unlocked, below the 46
		// the next test needs.
		using (Play p = Play.Home (("LevelArray", Play.Days (20)), ("LevelArray2", Play.Days (40)), ("ModeTwoUnlocked", 1))) {
			HomeScript home = p.Find ("UI Root").GetComponent<HomeScript> ();
			p.Run ("send UI Root OnPlayButton");
			Assert.True (p.Find ("UI Root/Panel_ModePlay").activeSelf);
			Assert.False (p.Find ("UI Root/Panel_Homeplay").activeSelf);
			Assert.Equal (home.EnableColor, p.Find ("UI Root/Panel_ModePlay/Mode2Button").GetComponent<UI2DSprite> ().color);

			// The half-second wait lets the map settle on its page.
			p.Run ("send UI Root OnMode_1_Button", "wait 0.5");
			Assert.True (p.Find ("UI Root/Panel_Levelplay").activeSelf);
			Assert.False (p.Find ("UI Root/Panel_ModePlay").activeSelf);
			Assert.Equal (1, LevelDataManager.ModeNumber);
			// Day 20, the last one unlocked, lies on page 2, so page 2 is current and its parent
			// rests at x 0.
			Assert.Equal (2, CurrentPage (p, "Panel_Levelplay"));
			Assert.Equal (0f, p.Find ("UI Root/Panel_Levelplay/Levels/Page_2_Parent").transform.localPosition.x);

			// The back button returns to mode select, where the mode-2 button can be sent.
			p.Run ("send UI Root OnLevelPageBackButton", "send UI Root OnMode_2_Button", "wait 0.5");
			Assert.True (p.Find ("UI Root/Panel_Levelplay2").activeSelf);
			Assert.False (p.Find ("UI Root/Panel_Levelplay").activeSelf);
			Assert.Equal (2, LevelDataManager.ModeNumber);
			// Day 40, the last unlocked on the mode-2 map, puts that map on page 3.
			Assert.Equal (3, CurrentPage (p, "Panel_Levelplay2"));
			p.AssertNoException ();
		}
	}

	[Fact]
	public void ModeTwoStaysLockedAndUnpaidUpTo45DaysAndOpensFrom46 ()
	{
		// With 45 days and no ModeTwoUnlocked, the mode-2 button is drawn disabled and tapping it
		// opens the unlock prompt, not the map.
		using (Play p = Play.Home (("LevelArray", Play.Days (45)))) {
			HomeScript home = p.Find ("UI Root").GetComponent<HomeScript> ();
			p.Run ("send UI Root OnPlayButton");
			Assert.Equal (home.DisableColor, p.Find ("UI Root/Panel_ModePlay/Mode2Button").GetComponent<UI2DSprite> ().color);
			p.Run ("send UI Root OnMode_2_Button");
			Assert.True (p.Find ("UI Root/Panel_UnlockModePrompt").activeSelf);
			Assert.False (p.Find ("UI Root/Panel_Levelplay2").activeSelf);
			p.Run ("send UI Root OnUnlockModeCloseButton", "wait 0.2");
			Assert.False (p.Find ("UI Root/Panel_UnlockModePrompt").activeSelf);
			p.AssertNoException ();
		}
		// With one more day, 46, the button is enabled and the map opens with no purchase.
		using (Play p = Play.Home (("LevelArray", Play.Days (46)))) {
			HomeScript home = p.Find ("UI Root").GetComponent<HomeScript> ();
			p.Run ("send UI Root OnPlayButton");
			Assert.Equal (home.EnableColor, p.Find ("UI Root/Panel_ModePlay/Mode2Button").GetComponent<UI2DSprite> ().color);
			p.Run ("send UI Root OnMode_2_Button");
			Assert.True (p.Find ("UI Root/Panel_Levelplay2").activeSelf);
			Assert.False (p.Find ("UI Root/Panel_UnlockModePrompt").activeSelf);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void ArrowsPageDotsAndSwipesPageThroughBothMaps ()
	{
		// With no LevelArray saved, the mode-1 map opens on page 1, where the left arrow is
		// hidden.
		using (Play p = Play.Home (("ModeTwoUnlocked", 1))) {
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_1_Button", "wait 0.5");
			Assert.Equal (1, CurrentPage (p, "Panel_Levelplay"));
			Assert.False (p.Find ("UI Root/Panel_Levelplay/LeftArrow").activeSelf);

			// One step right makes page 2 current and moves page 1's parent to x -1300 while page
			// 2 comes to 0.
			p.Run ("send UI Root ArrowRightClick", "wait 0.5");
			Assert.Equal (2, CurrentPage (p, "Panel_Levelplay"));
			Assert.Equal (-1300f, p.Find ("UI Root/Panel_Levelplay/Levels/Page_1_Parent").transform.localPosition.x);
			Assert.True (p.Find ("UI Root/Panel_Levelplay/LeftArrow").activeSelf);
			// A swipe from x 900 to x 300 moves left and advances one page, from 2 to 3.
			p.Run ("swipe 900 400 300 400", "wait 0.5");
			Assert.Equal (3, CurrentPage (p, "Panel_Levelplay"));
			Assert.Equal (0f, p.Find ("UI Root/Panel_Levelplay/Levels/Page_3_Parent").transform.localPosition.x);

			// The last page: the right arrow hides and a further step does nothing.
			p.Run ("send UI Root OnPage_4", "send UI Root ArrowRightClick", "wait 0.5");
			Assert.Equal (4, CurrentPage (p, "Panel_Levelplay"));
			Assert.False (p.Find ("UI Root/Panel_Levelplay/RightArrow").activeSelf);
			// A swipe from x 300 to x 900 goes back one page, from 4 to 3.
			p.Run ("swipe 300 400 900 400", "wait 0.5");
			Assert.Equal (3, CurrentPage (p, "Panel_Levelplay"));
			// A dot message jumps straight to its page, here from 3 to 1.
			p.Run ("send UI Root OnPage_1", "wait 0.5");
			Assert.Equal (1, CurrentPage (p, "Panel_Levelplay"));
			Assert.Equal (0f, p.Find ("UI Root/Panel_Levelplay/Levels/Page_1_Parent").transform.localPosition.x);

			// The mode-2 map opens on page 1 with no LevelArray2, so one leftward swipe makes page
			// 2 current.
			p.Run ("send UI Root OnLevelPageBackButton", "send UI Root OnMode_2_Button", "swipe 900 400 300 400", "wait 0.5");
			Assert.Equal (2, CurrentPage (p, "Panel_Levelplay2"));
			Assert.Equal (0f, p.Find ("UI Root/Panel_Levelplay2/Levels_2/Page_2_Parent").transform.localPosition.x);
			// OnPage_32 moves the mode-2 map to page 3.
			p.Run ("send UI Root OnPage_32", "wait 0.5");
			Assert.Equal (3, CurrentPage (p, "Panel_Levelplay2"));
			p.AssertNoException ();
		}
	}

	/// <summary>
	/// A day tapped on the map saves the game to its file. After a new install the home screen
	/// offers it while it holds more progress: Load brings back its days, stars and coins; Close
	/// keeps the new save.
	/// </summary>
	[Fact]
	public void ASavedGameIsOfferedAfterANewInstallAndLoads ()
	{
		// The saved game to be offered later has 10 days, three stars on each of days 1 to 9, and
		// 900 coins.
		using (Play p = Play.Home (("level_tutorial_value", 1), ("LevelArray", Play.Days (10)), ("StarsObtained", Play.Stars (3, 3, 3, 3, 3, 3, 3, 3, 3)), ("Total_Cash", 900))) {
			Assert.False (p.Find ("ShopParent/Panel_GameProgress").activeSelf);
			// Tapping day 3 writes this progress to the save file.
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_1_Button", "send UI Root OnLevelClick Level_3");

			// A new player who has just played the tutorial day.
			var newPlayer = new (string, object)[] { ("level_tutorial_value", 1), ("LevelArray", Play.Days (1)) };
			// Reinstall rewrites the prefs but keeps the data folder with the save. The new player
			// has 1 day against the save's 10, so the progress panel opens.
			p.Reinstall (newPlayer);
			Assert.True (p.Find ("ShopParent/Panel_GameProgress").activeSelf);
			// After Load, the six-second wait covers the reload, and the map is opened again so
			// day 9's stars can be read.
			p.Run ("send ShopParent OnGameProgressLoadButton", "wait 6", "send UI Root OnPlayButton", "send UI Root OnMode_1_Button");
			Assert.False (p.Find ("ShopParent/Panel_GameProgress").activeSelf);
			Assert.Equal (900, p.Int ("Total_Cash"));
			Assert.Equal (Play.Days (10), PlayerPrefs.GetString ("LevelArray"));
			Assert.Equal ("Star_Earned", p.Sprite ("UI Root/Panel_Levelplay/Levels/Page_1_Parent/Page1/Level_9/Star/Star_3"));

			// A second reinstall brings the panel back; Close answers it this time.
			p.Reinstall (newPlayer);
			p.Run ("send ShopParent OnGameProgressCloseButton", "wait 0.5");
			Assert.False (p.Find ("ShopParent/Panel_GameProgress").activeSelf);
			// The new player sets no Total_Cash, and 100 coins are asserted; the saved 900 is not
			// loaded.
			Assert.Equal (100, p.Int ("Total_Cash"));
			Assert.Equal (Play.Days (1), PlayerPrefs.GetString ("LevelArray"));

			// A saved game with less progress is not offered.
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_1_Button", "send UI Root OnLevelClick Level_1");
			// The reinstalled player has 10 days against the save's 1, so nothing is offered.
			p.Reinstall (("LevelArray", Play.Days (10)));
			Assert.False (p.Find ("ShopParent/Panel_GameProgress").activeSelf);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void AnUnlockedDayShowsItsTargetTimeAndCost ()
	{
		using (Play p = Play.Home ()) {
			string prompt = "UI Root/Panel_TargetPrompt/prompt/";
			// A player with no saved days taps day 1; the short wait lets the prompt open.
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_1_Button", "send UI Root OnLevelClick Level_1", "wait 0.3");
			Assert.Equal (1, LevelDataManager.LevelNo);
			Assert.True (p.Find (prompt).activeSelf);
			Assert.False (p.Find ("UI Root/Panel_TargetPrompt/EnergyPrompt").activeSelf);
			// Day 1's fixed values: target 12, time 01:22, and a cost of 2 hearts on the continue
			// button.
			Assert.Equal ("12", p.Label (prompt + "DayTargetLabel"));
			Assert.Equal ("01:22", p.Label (prompt + "TimeLabel"));
			Assert.Equal ("2", p.Label (prompt + "ContinueButton/EnergyLabel"));
			// No booster before day 11.
			Assert.False (p.Find (prompt + "TimeBoosterButton").activeSelf);

			p.Run ("send UI Root OnTargetCloseButton", "wait 0.2");
			Assert.False (p.Find ("UI Root/Panel_TargetPrompt").activeSelf);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void ALockedDayOnEitherMapShowsTheToastAndNoPrompt ()
	{
		// ModeTwoUnlocked lets the test reach the mode-2 map, with no days saved on either map.
		using (Play p = Play.Home (("ModeTwoUnlocked", 1))) {
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_1_Button",
				"send UI Root OnLevelClick UI Root/Panel_Levelplay/Levels/Page_1_Parent/Page1/Level_2");
			// The toast is a TextFlyZone clone under the tapped map's Levels, and it names the day
			// just before the locked one.
			Assert.Equal ("Complete Day 1 to unlock this day", p.Label ("UI Root/Panel_Levelplay/Levels/TextFlyZone(Clone)/Label"));
			Assert.False (p.Find ("UI Root/Panel_TargetPrompt").activeSelf);

			p.Run ("send UI Root OnLevelPageBackButton", "send UI Root OnMode_2_Button",
				"send UI Root OnLevelClick2 UI Root/Panel_Levelplay2/Levels_2/Page_1_Parent/Page1/Level_5");
			Assert.Equal ("Complete Day 4 to unlock this day", p.Label ("UI Root/Panel_Levelplay2/Levels_2/TextFlyZone(Clone)/Label"));
			Assert.False (p.Find ("UI Root/Panel_TargetPrompt").activeSelf);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void StartingANewDayCostsTwoHeartsAndLoadsGamePlay ()
	{
		// Day 5 is the last unlocked and has no stars, so starting it costs 2 hearts.
		using (Play p = Play.Home (("heart", 10), ("LevelArray", Play.Days (5)))) {
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_1_Button",
				"send UI Root OnLevelClick UI Root/Panel_Levelplay/Levels/Page_1_Parent/Page1/Level_5", "send UI Root OnContinueButton");
			// The hearts drop from 10 to 8 as soon as Continue is sent, before the GamePlay scene
			// loads.
			Assert.Equal (8, p.Int ("heart"));
			Assert.True (p.Find ("UI Root/EnergyAward").activeSelf);
			p.Run ("wait 0.8");
			Assert.Equal ("GamePlay", Application.loadedLevelName);
			Assert.Equal (5, LevelDataManager.LevelNo);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void TooFewHeartsOnTheModeTwoMapOpenTheEnergyPromptWithARunningCountdownAndUnpaidOffers ()
	{
		// One heart is below the 2 a new day costs, and day 2 is open on the mode-2 map.
		using (Play p = Play.Home (("heart", 1), ("ModeTwoUnlocked", 1), ("LevelArray2", Play.Days (2)))) {
			string energy = "UI Root/Panel_TargetPrompt/EnergyPrompt";
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_2_Button",
				"send UI Root OnLevelClick2 UI Root/Panel_Levelplay2/Levels_2/Page_1_Parent/Page1/Level_2", "send UI Root OnContinueButton", "wait 0.2");
			// The heart count and the scene stay as they were; the energy prompt replaces the
			// target prompt.
			Assert.Equal (1, p.Int ("heart"));
			Assert.Equal ("HomePlay", Application.loadedLevelName);
			Assert.False (p.Find ("UI Root/Panel_TargetPrompt/prompt").activeSelf);
			Assert.True (p.Find (energy).activeSelf);
			Assert.True (p.Find (energy + "/UnlimitedEnery").activeSelf);
			Assert.True (p.Find (energy + "/7DaysSubsription").activeSelf);
			string countdown = p.Label (energy + "/TimeLabel");
			Assert.StartsWith ("Time to next life : ", countdown);

			// After two seconds the label follows LevelDataManager.lbTimeLife and differs from its
			// first text, which shows the countdown runs.
			p.Run ("wait 2");
			Assert.Equal ("Time to next life : " + LevelDataManager.lbTimeLife, p.Label (energy + "/TimeLabel"));
			Assert.NotEqual (countdown, p.Label (energy + "/TimeLabel"));
			Assert.Equal ("HomePlay", Application.loadedLevelName);

			// A reward video watched from the prompt (as the ad plug-in reports it) gives a heart.
			AdsManager.rewardVideo = 1;
			// The short wait lets the flag be used up: hearts go from 1 to 2 and rewardVideo
			// returns to 0.
			p.Run ("wait 0.1");
			Assert.Equal (2, p.Int ("heart"));
			Assert.Equal (0, AdsManager.rewardVideo);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void AStarredDayStartsFreeAndLeavingItReopensThatMap ()
	{
		// Day 1 of mode 2 has 2 stars in StarsObtained2, so its cost label shows 0.
		using (Play p = Play.Home (("heart", 1), ("ModeTwoUnlocked", 1), ("LevelArray2", Play.Days (2)), ("StarsObtained2", Play.Stars (2)))) {
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_2_Button",
				"send UI Root OnLevelClick2 UI Root/Panel_Levelplay2/Levels_2/Page_1_Parent/Page1/Level_1");
			Assert.Equal ("0", p.Label ("UI Root/Panel_TargetPrompt/prompt/ContinueButton/EnergyLabel"));
			// Mode 2 loads GamePlay2, and the single heart is kept.
			p.Run ("send UI Root OnContinueButton", "wait 0.1");
			Assert.Equal ("GamePlay2", Application.loadedLevelName);
			Assert.Equal (1, p.Int ("heart"));

			// Leaving through the pause menu reloads HomePlay with the mode-2 map open and the
			// home panel hidden.
			p.Run ("send UI Root OnPauseHomeButton", "wait 2");
			Assert.Equal ("HomePlay", Application.loadedLevelName);
			Assert.True (p.Find ("UI Root/Panel_Levelplay2").activeSelf);
			Assert.False (p.Find ("UI Root/Panel_Homeplay").activeSelf);
			p.AssertNoException ();
		}
	}
}
