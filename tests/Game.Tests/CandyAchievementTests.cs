using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Home screen: candy collect and upgrade (CandyTimer), the achievements list and claim, and the
/// one-hour play timer (ChestClick).
/// </summary>
public class CandyAchievementTests
{
	/// <summary>An end time for the candy countdown that has already passed.</summary>
	static string Passed ()
	{
		return DateTime.Now.AddSeconds (-1).Ticks.ToString ();
	}

	[Fact]
	public void NewPlayerCollectsCandyAndTheTimerStarts ()
	{
		// A new player starts with the candy ready: the circle shows and the label reads Collect.
		using (Play p = Play.Home ()) {
			Assert.True (p.Find ("Candy/CandyCircle").activeSelf);
			Assert.Equal ("Collect", p.Label ("Candy/CandyCollectLabel"));

			// Collecting opens page 2 with the amount paid; the total of 10 is checked apart from
			// the "X 5" shown.
			p.Run ("send UI Root OnCollectButtonClick", "wait 0.5");
			Assert.True (p.Find ("CandyPage_2").activeSelf);
			Assert.Equal ("X 5", p.Label ("CandyPage_2/CandyNotificationPrompt/CandyLabelInPage2"));
			Assert.Equal (10, p.Int ("TotalCandy"));

			// Closing page 2 starts the countdown: TimerOn becomes 1, and the end time is stored
			// under CandyTimerEnd.
			p.Run ("send UI Root OnCandyCloseButton_2", "wait 0.5");
			Assert.False (p.Find ("CandyPage_2").activeSelf);
			Assert.Equal (1, p.Int ("TimerOn"));
			Assert.True (PlayerPrefs.HasKey ("CandyTimerEnd"));
			Assert.False (p.Find ("Candy/CandyCircle").activeSelf);
			Assert.Equal ("10/25", p.Label ("Candy/CandyQuantityLabel"));
			p.AssertNoException ();
		}
	}

	[Fact]
	public void TimerEndPaysTheUpgradedAmountCappedAt25 ()
	{
		// TimerOn 1 with an end time already passed must read as finished on arrival, which the
		// test sees as TimerOn 2.
		using (Play p = Play.Home (("TimerOn", 1), ("CandyTimerEnd", Passed ()), ("TotalCandy", 22), ("CandyUpgradeValue", 1))) {
			Assert.Equal (2, p.Int ("TimerOn"));
			Assert.True (p.Find ("Candy/CandyCircle").activeSelf);
			Assert.Equal ("Collect", p.Label ("Candy/CandyCollectLabel"));

			p.Run ("send UI Root OnCollectButtonClick", "wait 0.5");
			// Upgrade level 1 pays 6, and 22 + 6 = 28 is capped at 25.
			Assert.Equal ("X 6", p.Label ("CandyPage_2/CandyNotificationPrompt/CandyLabelInPage2"));
			Assert.Equal (25, p.Int ("TotalCandy"));

			// At 25 closing turns the timer off instead of starting another 4 hours.
			p.Run ("key Escape", "wait 0.5");
			Assert.Equal (0, p.Int ("TimerOn"));
			Assert.False (PlayerPrefs.HasKey ("CandyTimerEnd"));
			Assert.Equal ("Max. Candy", p.Label ("Candy/CandyCollectLabel"));
			Assert.False (p.Find ("Candy/CandyCircle").activeSelf);

			// At the maximum the candy button opens no page.
			p.Run ("send UI Root OnCollectButtonClick", "wait 0.5");
			Assert.False (p.Find ("CandyPage_2").activeSelf);
			Assert.False (p.Find ("CandyPage_1").activeSelf);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void CandyUpgradeForCoinsUpToMax ()
	{
		// Level 4 with 2500 coins can afford the 2000 upgrade to level 5, the last one.
		using (Play p = Play.Home (("TimerOn", 1), ("CandyUpgradeValue", 4), ("Total_Cash", 2500))) {
			p.Run ("send UI Root OnCollectButtonClick", "wait 0.5");
			Assert.True (p.Find ("CandyPage_1").activeSelf);
			Assert.Equal ("LV .5", p.Label ("CandyPrompt/CallOut/CallOutLabel"));
			Assert.Equal ("9", p.Label ("CandyPrompt/StartingLabel"));
			Assert.Equal ("10", p.Label ("CandyPrompt/FinishedLabel"));
			Assert.Equal ("Upgrade\n2000", p.Label ("CandyPrompt/CandyInAppButton/InAppCandyLabel"));

			// 2500 - 2000 = 500 coins left, and the coin bar must show the same value.
			p.Run ("send UI Root OnCandyUpgradePurchaseButton", "wait 0.2");
			Assert.Equal (500, p.Int ("Total_Cash"));
			Assert.Equal (5, p.Int ("CandyUpgradeValue"));
			Assert.Equal ("500", p.Label ("CandyPrompt/CoinBar/CoinBarLabel"));
			Assert.Equal ("Max.\nUpgrade", p.Label ("CandyPrompt/CandyInAppButton/InAppCandyLabel"));
			// At the maximum level the button's collider is disabled, so it can no longer be
			// tapped.
			Assert.False (p.Find ("CandyInAppButton").GetComponent<BoxCollider> ().enabled);

			p.Run ("send UI Root OnCandyCloseButton_1", "wait 0.5");
			Assert.False (p.Find ("CandyPage_1").activeSelf);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void ShortCoinsOrNoPaymentGrantNothing ()
	{
		// 50 coins is short of the upgrade price, so the purchase opens the coin shop instead.
		using (Play p = Play.Home (("TimerOn", 1), ("Total_Cash", 50))) {
			p.Run ("send UI Root OnCollectButtonClick", "wait 0.5", "send UI Root OnCandyUpgradePurchaseButton", "wait 0.5");
			Assert.True (p.Find ("MoreCoinsPopUp").activeSelf);
			// The first coin pack's label must show the first entry of
			// StoreManagerScript.GooglePrice.
			Assert.Equal (StoreManagerScript.GooglePrice [0], p.Label ("CoinPack_1/PriceLabel"));
			Assert.Equal (50, p.Int ("Total_Cash"));
			Assert.Equal (0, p.Int ("CandyUpgradeValue"));
			p.AssertNoException ();
		}
	}

	[Fact]
	public void ServedCustomerIsClaimedOnceAsNewCarhop ()
	{
		using (Play p = Play.Home (("level_tutorial_value", 1), ("heart", 10), ("Total_Cash", 0))) {
			// Before any customer is served there is nothing to claim, so the badge is hidden.
			Assert.False (p.Find ("Achievement/AchievementButton").activeSelf);

			// Day 1: the first customer orders an omelette burger (bun top, bun base, omelette).
			p.Run ("send UI Root OnPlayButton", "wait 0.5", "send UI Root OnMode_1_Button", "wait 0.5",
				"send UI Root OnLevelClick Level_1", "wait 0.5", "send UI Root OnContinueButton", "wait 10",
				"send UI Root OnFood_1", "send UI Root OnFood_2", "send UI Root OnFood_3", "send UI Root OnHandButton", "wait 15",
				"send UI Root OnPauseButton", "send UI Root OnPauseHomeButton", "wait 6");
			Assert.Equal ("HomePlay", Application.loadedLevelName);
			Assert.Equal (10, p.Int ("Total_Cash"));
			// The served customer pays 10 coins and makes one achievement claimable.
			Assert.Equal ("1", p.Label ("Achievement/AchievementButton/NotificationLabel"));

			p.Run ("send AchievementController OnAchievementButton AchievementButton", "wait 1");
			Assert.True (p.Find ("Panel_AchievementPrompt").activeSelf);
			Assert.Equal ("New Carhop", p.Label ("AchievementSet_1/Basebg/ItemBox/Title"));
			Assert.True (p.Find ("AchievementSet_1/Basebg/ItemBox/ButtonBase").activeSelf);
			Assert.Equal ("1/500", p.Label ("AchievementSet_2/Basebg/ItemBox/BarBase/BaseLabel"));

			string button = "AchievementSet_1/Basebg/ItemBox/ButtonBase";
			// The second click must grant nothing: the coins go 10 + 5 = 15, not 20, and the entry
			// reads -2 after the claim.
			p.Run ("send AchievementController AchievementButtonClick " + button, "wait 1",
				"send AchievementController AchievementButtonClick " + button, "wait 1");
			Assert.Equal (15, p.Int ("Total_Cash"));
			Assert.Equal ("15", p.Label ("Panel_AchievementPrompt/prompt/CoinBar/CoinLabel"));
			Assert.Equal (-2, LevelDataManager.ValueArray [0]);
			Assert.True (p.Find ("AchievementSet_1/Basebg/ItemBox/Completed").activeSelf);
			Assert.False (p.Find ("Achievement/AchievementButton").activeSelf);

			p.Run ("send AchievementController OnAchievementCloseButton", "wait 0.5");
			Assert.False (p.Find ("Panel_AchievementPrompt").activeSelf);
			// Closing the list saves the array, with the claimed first entry leading as -2.
			Assert.StartsWith ("-2,1,1,", PlayerPrefs.GetString ("AchievementValueArray"));
			p.AssertNoException ();
		}
	}

	[Fact]
	public void OneHourTimerShowsOnItsRowThenBecomesClaimable ()
	{
		using (Play p = Play.Home (("Total_Cash", 7))) {
			p.Run ("send AchievementController OnAchievementButton AchievementButton", "wait 1");
			string row = "AchievementSet_17/Basebg/ItemBox/";
			Assert.Equal ("Insomniac", p.Label (row + "Title"));
			// A new hour leaves 58 to 59 minutes on the label, which allows for time spent in the
			// steps before it.
			Assert.Matches (new Regex ("^00h5[89]m\\d\\ds$"), p.Label (row + "BarBase/BaseLabel"));
			// The fill grows with elapsed time, so just after the start it stays under 5%.
			Assert.InRange (p.Find (row + "BarBase/BarFill").GetComponent<UI2DSprite> ().fillAmount, 0f, 0.05f);
			Assert.False (p.Find (row + "ButtonBase").activeSelf);

			// The hour is over (the timer's length is a public field, as a scene would set it).
			p.Find ("Engine").GetComponent<ChestClick> ().msToWait = 0f;
			p.Run ("wait 0.1", "send AchievementController OnAchievementCloseButton", "wait 0.5");
			Assert.Equal (1, LevelDataManager.ValueArray [16]);

			// The next launch makes it claimable.
			EngineHost.Boot ("Engine");
			p.Run ("wait 6", "send AchievementController OnAchievementButton AchievementButton", "wait 1");
			Assert.Equal ("1", p.Label ("Achievement/AchievementButton/NotificationLabel"));
			p.Run ("send AchievementController AchievementButtonClick " + row + "ButtonBase", "wait 1");
			// The claim adds 20 coins: 7 + 20 = 27.
			Assert.Equal (27, p.Int ("Total_Cash"));
			Assert.Equal (-2, LevelDataManager.ValueArray [16]);
			p.AssertNoException ();
		}
	}
}
