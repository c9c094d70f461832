using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A day of mode 2 (GamePlay2, NewGamePlay2), where it takes another path than mode 1: its own
/// stars, unlocks, stock and prices. The player has unlocked 46 days of mode 1 (which opens mode 2)
/// and has done the tutorials.
/// </summary>
public class Mode2Tests
{
	/// <summary>A player with mode 2 open, arriving home; more prefs may follow.</summary>
	static Play Player (params (string key, object value)[] prefs)
	{
		return Play.Returning (prefs.Prepend (("LevelArray", Play.Days (46))).ToArray ());
	}

	/// <summary>
	/// From home through the mode-2 map and the target prompt into the day, until the shop is open.
	/// The day starts with a given draw of seats and orders, in which each dish meets the customer
	/// it was made for on the belt.
	/// </summary>
	static void StartDay (Play p, string day)
	{
		UnityEngine.Random.InitState (1);
		p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_2_Button", "send UI Root OnLevelClick2 Levels_2/" + day,
			"send UI Root OnContinueButton", "wait 6");
	}

	/// <summary>
	/// As a player does: each customer who sits down with an order gets its dish, made from the
	/// ingredients the recipe book lists for it, until the day ends. Returns what the dishes are
	/// worth at the mode-2 prices: the ingredients plus a quarter, rounded up.
	/// </summary>
	static int ServeEveryone (Play p)
	{
		int worth = 0;
		GameObject completed = p.Find ("UI Root/Panel_LevelCompletedPrompt");
		GameObject failed = p.Find ("UI Root/Panel_LevelFailedPrompt");
		Transform seats = p.Find ("UI Root/Panel_Gameplay").transform;
		HashSet<GameObject> ordered = new HashSet<GameObject> ();
		for (int second = 0; second < 200 && !completed.activeSelf && !failed.activeSelf; second++) {
			List<Transform> waiting = Enumerable.Range (0, seats.childCount).Select (i => seats.GetChild (i))
				.Where (c => c.name.StartsWith ("Customer_") && c.FindChild ("Parent").gameObject.activeSelf && ordered.Add (c.gameObject)).ToList ();
			foreach (Transform customer in waiting) {
				string dish = customer.FindChild ("Parent/Burger").GetComponent<UI2DSprite> ().sprite2D.name;
				int[] recipe = LevelDataManager.MenuMaterialProductId [Array.IndexOf (LevelDataManager.FoodItemsName2, dish)];
				foreach (int ingredient in recipe) {
					p.Run ("send UI Root OnFood_" + (ingredient + 1));
				}
				worth += Mathf.CeilToInt (1.25f * recipe.Sum (i => LevelDataManager.FoodPrice2 [i]));
				p.Run ("send UI Root OnHandButton", "wait 2.1");
			}
			p.Run ("wait 1");
		}
		p.Run ("wait 5");
		return worth;
	}

	[Fact]
	public void WonDaySavesMode2StarsAndUnlocksTheNextMode2Day ()
	{
		// The top bread, in every dish of the day, was upgraded in mode 2 only: customers pay the
		// mode-2 price.
		using (Play p = Player (("FoodPrice2", "5,2,4,6,7,3,2,2,2,3,5,5,6,3,3,3,2,2,2,4,7"))) {
			StartDay (p, "Page_1_Parent/Page1/Level_1");
			Assert.Equal ("0/4", p.Label ("UI Root/CustomerBar/CustomerLabel"));
			int worth = ServeEveryone (p);

			string panel = "UI Root/Panel_LevelCompletedPrompt/prompt/";
			Assert.True (p.Find ("UI Root/Panel_LevelCompletedPrompt").activeSelf);
			Assert.Equal ("Day 1", p.Label (panel + "uppertitle/DayLabel"));
			Assert.Equal (3, p.Saved ("StarsObtained2") [0]);
			Assert.Equal (new[] { 1, 1, 0 }, p.Saved ("LevelArray2").Take (3));
			// Mode 1 keeps its own stars and days.
			Assert.False (PlayerPrefs.HasKey ("StarsObtained"));
			Assert.Equal (46, p.Saved ("LevelArray").Sum ());
			Assert.Equal (worth.ToString (), p.Label (panel + "AllLabels/Earning"));
			Assert.Equal (p.Int ("Total_Cash").ToString (), p.Label (panel + "AllLabels/CashInCounter"));
			Assert.True (p.Int ("Total_Cash") > 100);
			Assert.Equal (1, LevelDataManager.ValueArray [27]);

			// A replay won again counts no second day cleared.
			p.Run ("send UI Root OnLevelCompleteReplayButton", "wait 7");
			ServeEveryone (p);
			Assert.True (p.Find ("UI Root/Panel_LevelCompletedPrompt").activeSelf);
			Assert.Equal (1, LevelDataManager.ValueArray [27]);
			Assert.Equal (1, LevelDataManager.ValueArray [13]);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void RestockChargesMode2PricesAndRefillsMode2Stock ()
	{
		// Day 19 brings the tuna sandwich, whose tuna (ingredient 12) costs another price in
		// mode 2 than in mode 1.
		// Box 21 is still locked, with no stock saved: the refresh after the restock keeps it hidden.
		string stock = string.Join (",", Enumerable.Repeat (10, 20)) + ",0";
		using (Play p = Player (("LevelArray2", Play.Days (19)), ("FoodTextValue2", stock))) {
			StartDay (p, "Page_2_Parent/Page2/Level_19");
			Assert.Equal (0, LevelDataManager.FoodLockValue2 [20]);
			const int Tuna = 12;
			int price = LevelDataManager.FoodPrice2 [Tuna];
			Assert.NotEqual (LevelDataManager.FoodPrice [Tuna], price);
			int cash = p.Int ("Total_Cash");
			for (int i = 0; i < 5; i++) {
				p.Run ("send UI Root OnFood_13");
			}
			p.Run ("send UI Root OnDustbinButton");
			Assert.Equal (5, p.Saved ("FoodTextValue2") [Tuna]);

			p.Run ("send UI Root OnPhoneButton", "send UI Root OnAddBurgerButton uppertitle_2/12/Bg");
			string buttons = "UI Root/Panel_LevelBurgerFree/ButtonHeader/";
			Assert.Equal ((5 * price).ToString (), p.Label (buttons + "FreeButton/FreeLabel"));
			Assert.Equal (Mathf.RoundToInt (5 * price * 1.15f).ToString (), p.Label (buttons + "ExpressButton/ExpressLabel"));
			p.Run ("send UI Root OnFreeButton");
			Assert.Equal (cash - 5 * price, p.Int ("Total_Cash"));

			p.Run ("wait 8.1");
			Assert.Equal (10, p.Saved ("FoodTextValue2") [Tuna]);
			Assert.Equal ("Full", p.Label ("UI Root/FoodShelf/FoodBox_13/TextValue"));
			Assert.False (p.Find ("UI Root/FoodShelf/FoodBox_21/PlusObject").activeSelf);
			Assert.False (PlayerPrefs.HasKey ("FoodTextValue"));
			p.AssertNoException ();
		}
	}

	[Fact]
	public void PauseAndReplayOfAStarredMode2DayFollowMode2Stars ()
	{
		// Day 1 has stars in mode 2 only: after an action the pause panel offers no energy
		// extras, and the replay costs no hearts.
		string stars = Play.Stars (3);
		using (Play p = Player (("LevelArray2", Play.Days (2)), ("StarsObtained2", stars))) {
			StartDay (p, "Page_1_Parent/Page1/Level_1");
			int hearts = p.Int ("heart");
			p.Run ("send UI Root OnFood_1", "send UI Root OnDustbinButton", "send UI Root OnPauseButton");
			Assert.True (p.Find ("UI Root/Panel_PausePrompt").activeSelf);
			Assert.False (p.Find ("UI Root/Panel_PausePrompt/prompt_bottom").activeSelf);

			p.Run ("send UI Root OnPauseReplayButton", "wait 1");
			Assert.Equal (hearts, p.Int ("heart"));
			Assert.False (p.Find ("UI Root/Panel_PausePrompt").activeSelf);
			Assert.Equal ("0/4", p.Label ("UI Root/CustomerBar/CustomerLabel"));
			p.AssertNoException ();
		}
	}
}
