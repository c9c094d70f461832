/*
 * Grants in-app purchases only through the "ProductID" pref. Each test opens the screen a purchase
 * belongs to and calls RecordPurchase to write the product id as the billing service would. It
 * then waits briefly and checks the grant, and where asserted, that the key has been consumed. The
 * first test sends every purchase button with no recorded id and confirms that coins, hearts and
 * flags stay as they were.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// In-app purchases: the billing service never answers, so the purchase buttons grant nothing; a
/// purchase recorded the way the service would (the product id under "ProductID") is granted by
/// StoreManagerScript.
/// </summary>
public class PurchaseTests
{
	// Positions in StoreManagerScript's product list.
	const int FirstCoinPack = 0;
	const int EnergyUnlimited = 6;
	const int FoodUnlimited = 8;
	const int TimeBooster = 14;
	const int UnlockModeTwo = 18;

	/// <summary>
	/// The path of mode-1 day 1, given to OnLevelClick.
	/// </summary>
	const string DayOne = "UI Root/Panel_Levelplay/Levels/Page_1_Parent/Page1/Level_1";

	/// <summary>What the billing service writes when a purchase goes through: the product id, read
	/// from the game's own list.</summary>
	static void RecordPurchase (Play p, int product)
	{
		// The id is read from the game's own ItemsData at the given position, so the test follows
		// the list StoreManagerScript uses.
		PlayerPrefs.SetString ("ProductID", p.Find ("ShopParent").GetComponent<StoreManagerScript> ().ItemsData [product]);
	}

	[Fact]
	public void PurchaseButtonsGrantNothing ()
	{
		using (Play p = Play.Home (("heart", 1), ("Total_Cash", 50))) {
			// Every purchase button is sent with nothing recorded, and the one-second wait gives
			// any grant time to happen.
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_2_Button", "send UI Root OnUnlockModePurchaseButton",
				"send UI Root OnMode_1_Button", "send UI Root OnEnergyPlusButton",
				"send UI Root OnUnlimitedEnergyButton", "send UI Root On7DaysSubsriptionButton", "send UI Root OnInstantRefillButton",
				"send UI Root OnPlusButton",
				"send ShopParent OnCoinPackButton ShopParent/MoreCoinsPopUp/Panel_MoreCoinPopUp/MorePrompt/CoinPack_1",
				"wait 1");
			Assert.False (PlayerPrefs.HasKey ("ProductID"));
			Assert.Equal (1, p.Int ("heart"));
			Assert.Equal (50, p.Int ("Total_Cash"));
			Assert.Equal (0, p.Int ("EnergyRefilledNotWork"));
			Assert.Equal (0, p.Int ("ModeTwoUnlocked"));
			Assert.Equal ("50", p.Label ("UI Root/Panel_Levelplay/TopBar/CoinBarValue"));
			// The unlimited-energy offer stays on the energy prompt because nothing was bought.
			Assert.True (p.Find ("UI Root/Panel_TargetPrompt/EnergyPrompt/UnlimitedEnery").activeSelf);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void RecordedCoinPackAddsItsCoins ()
	{
		using (Play p = Play.Home (("Total_Cash", 50))) {
			// The coin bar is open so its label can be checked after the grant.
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_1_Button", "send UI Root OnPlusButton");
			RecordPurchase (p, FirstCoinPack);
			p.Run ("wait 0.1");
			Assert.False (PlayerPrefs.HasKey ("ProductID"));
			// The first coin pack adds 5000 coins: 50 becomes 5050, and the label follows.
			Assert.Equal (5050, p.Int ("Total_Cash"));
			Assert.Equal ("5050", p.Label ("UI Root/Panel_Levelplay/TopBar/CoinBarValue"));
			p.AssertNoException ();
		}
	}

	[Fact]
	public void RecordedUnlimitedEnergyFillsHeartsAndDaysCostNone ()
	{
		using (Play p = Play.Home (("heart", 1))) {
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_1_Button", "send UI Root OnEnergyPlusButton");
			RecordPurchase (p, EnergyUnlimited);
			p.Run ("wait 0.2");
			// The grant sets EnergyRefilledNotWork, fills the hearts from 1 to 10 and closes the
			// prompt.
			Assert.Equal (1, p.Int ("EnergyRefilledNotWork"));
			Assert.Equal (10, p.Int ("heart"));
			Assert.False (p.Find ("UI Root/Panel_TargetPrompt").activeSelf);

			p.Run ("send UI Root OnLevelClick " + DayOne);
			// With unlimited energy, day 1's button shows its start label in place of a heart
			// cost.
			Assert.True (p.Find ("UI Root/Panel_TargetPrompt/prompt/ContinueButton/StartLabel").activeSelf);
			Assert.False (p.Find ("UI Root/Panel_TargetPrompt/prompt/ContinueButton/EnergyLabel").activeSelf);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void RecordedUnlimitedFoodRefillsEveryBoxInPlay ()
	{
		// All 21 food boxes start the day at 3.
		using (Play p = Play.Returning (("FoodTextValue", "3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3"))) {
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_1_Button", "send UI Root OnLevelClick " + DayOne,
				"send UI Root OnContinueButton", "wait 1.5");
			Assert.Equal ("3", p.Label ("UI Root/FoodShelf/FoodBox_1/TextValue"));
			RecordPurchase (p, FoodUnlimited);
			p.Run ("wait 0.1");
			Assert.Equal (1, p.Int ("ItemReffiledNotWork"));
			// The grant sets ItemReffiledNotWork and saves 10 in every box, and box 1's label
			// reads Full.
			Assert.Equal ("10,10,10,10,10,10,10,10,10,10,10,10,10,10,10,10,10,10,10,10,10", PlayerPrefs.GetString ("FoodTextValue"));
			Assert.Equal ("Full", p.Label ("UI Root/FoodShelf/FoodBox_1/TextValue"));
			p.AssertNoException ();
		}
	}

	[Fact]
	public void RecordedModeUnlockOpensModeTwo ()
	{
		// A new player has too few days, so tapping mode 2 opens the unlock prompt.
		using (Play p = Play.Home ()) {
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_2_Button");
			Assert.True (p.Find ("UI Root/Panel_UnlockModePrompt").activeSelf);
			RecordPurchase (p, UnlockModeTwo);
			p.Run ("wait 0.2");
			Assert.Equal (1, p.Int ("ModeTwoUnlocked"));
			Assert.False (p.Find ("UI Root/Panel_UnlockModePrompt").activeSelf);

			p.Run ("send UI Root OnMode_2_Button");
			Assert.True (p.Find ("UI Root/Panel_Levelplay2").activeSelf);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void RecordedTimeBoosterAddsThirtySecondsToTheDay ()
	{
		// Day 1's target prompt is open when the booster is recorded.
		using (Play p = Play.Returning ()) {
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_1_Button", "send UI Root OnLevelClick " + DayOne);
			RecordPurchase (p, TimeBooster);
			p.Run ("wait 0.1");
			Assert.True (PlayerPrefs.HasKey ("TimeBoosterThirty"));
			Assert.True (p.Find ("UI Root/Panel_TargetPrompt/prompt/PlusSecondLabel").activeSelf);
			// The prompt's time is kept so the clock can be compared once the day starts.
			string[] dayTime = p.Label ("UI Root/Panel_TargetPrompt/prompt/TimeLabel").Split (':');

			// The clock stands still until the shutter is up.
			p.Run ("send UI Root OnContinueButton", "wait 1.5");
			float clock = p.Find ("UI Root/TimerBar").GetComponent<NewTimerScript> ().myTimer;
			// The clock is the prompt's time in seconds plus 30; a TimeLabel of 01:22 would give
			// 112.
			Assert.Equal (int.Parse (dayTime [0]) * 60 + int.Parse (dayTime [1]) + 30, clock);
			p.AssertNoException ();
		}
	}
}
