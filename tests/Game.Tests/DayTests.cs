using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A day of mode 1 (GamePlay) from the map to the result panel: customers, ingredient boxes, the
/// belt, the recipe match, the stars, the unlock and the cash.
/// </summary>
public class DayTests
{
	const string Root = "UI Root/";
	const string Completed = "UI Root/Panel_LevelCompletedPrompt/prompt/";
	const string Failed = "UI Root/Panel_LevelFailedPrompt/prompt/";

	/// <summary>A returning player past every tutorial, with the first n days unlocked.</summary>
	static Play Returning (int unlockedDays, params (string key, object value)[] more)
	{
		return Play.Returning (new (string, object)[] { ("heart", 10), ("LevelArray", Play.Days (unlockedDays)) }.Concat (more).ToArray ());
	}

	/// <summary>Day n chosen on the mode-1 map and started; the scene has been up for a moment.</summary>
	static void ChooseDay (Play p, int day)
	{
		p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_1_Button",
			"send UI Root OnLevelClick UI Root/Panel_Levelplay/Levels/Page_1_Parent/Page1/Level_" + day);
	}

	/// <summary>
	/// The day starts with a given draw of seats and orders, in which each dish meets the customer
	/// it was made for on the belt.
	/// </summary>
	static void StartDay (Play p)
	{
		UnityEngine.Random.InitState (1);
		p.Run ("send UI Root OnContinueButton", "wait 1");
		Assert.Equal ("GamePlay", Application.loadedLevelName);
	}

	static NewGamePlay Game (Play p)
	{
		return p.Find ("UI Root").GetComponent<NewGamePlay> ();
	}

	/// <summary>The customers on the screen, seated or walking.</summary>
	static charScript[] Customers (Play p)
	{
		Transform parent = p.Find (Root + "Panel_Gameplay").transform;
		var found = new List<charScript> ();
		for (int i = 0; i < parent.childCount; i++) {
			found.AddRange (parent.GetChild (i).gameObject.GetComponents<charScript> ());
		}
		return found.ToArray ();
	}

	/// <summary>Seated customers showing their order and not served yet.</summary>
	static charScript[] Waiting (Play p)
	{
		return Customers (p).Where (c => c.gameObject.tag == "customer" && c.transform.FindChild ("Parent").gameObject.activeSelf).ToArray ();
	}

	/// <summary>Taps the boxes of the ingredients, then the hand, and waits for the dish to be ready.</summary>
	static void Cook (Play p, params int[] ingredients)
	{
		foreach (int id in ingredients) {
			p.Run ("send UI Root OnFood_" + (id + 1));
		}
		p.Run ("send UI Root OnHandButton", "wait 2.1");
	}

	static bool ResultShown (Play p)
	{
		return p.Find (Root + "Panel_LevelCompletedPrompt").activeSelf || p.Find (Root + "Panel_LevelFailedPrompt").activeSelf;
	}

	/// <summary>
	/// Runs the day to its result panel, cooking once for each newly seated customer that serve
	/// picks, then lets the counters finish.
	/// </summary>
	static void PlayOut (Play p, Func<charScript, bool> serve)
	{
		var seen = new HashSet<charScript> ();
		for (int step = 0; step < 600 && !ResultShown (p); step++) {
			charScript next = Waiting (p).FirstOrDefault (c => !seen.Contains (c));
			if (next == null) {
				p.Run ("wait 0.5");
				continue;
			}
			seen.Add (next);
			if (serve (next)) {
				Cook (p, next.productIngredientsIDs);
			}
		}
		Assert.True (ResultShown (p));
		p.Run ("wait 6");
	}

	static string[] Ticks (Play p, string panel)
	{
		return new[] { "DayTargetTick", "OnTimeTick", "CustomerServedTick" }.Select (t => p.Sprite (panel + "AllTick/" + t)).ToArray ();
	}

	[Fact]
	public void AWonDaySavesThreeStarsUnlocksTheNextDayAndPaysEarningsTipAndBonus ()
	{
		using (Play p = Returning (1)) {
			ChooseDay (p, 1);
			StartDay (p);
			Transform shutter = p.Find (Root + "CanopyShutter").transform;
			Assert.Equal (1f, shutter.localScale.y);
			Assert.Equal (new[] { true, true, true, false, false, false }, Game (p).availableSeatForCustomers);
			p.Run ("wait 5");
			Assert.Equal (0f, shutter.localScale.y);
			Assert.True (p.Find (Root + "Open").activeSelf);

			PlayOut (p, c => true);
			Assert.True (p.Find (Root + "Panel_LevelCompletedPrompt").activeSelf);
			Assert.Equal ("Day 1", p.Label (Completed + "uppertitle/DayLabel"));
			Assert.Equal (new[] { "Tick", "Tick", "Tick" }, Ticks (p, Completed));
			Assert.Equal (3, p.Saved ("StarsObtained") [0]);
			Assert.Equal (1, p.Saved ("LevelArray") [1]);
			// Two omelette burgers at ceil(1.25 x (2 + 2 + 4)) = 10 each, a tip by patience and
			// a bonus of 2 per customer.
			int tip = LevelDataManager.level_tip_price;
			Assert.Equal ("20", p.Label (Completed + "AllLabels/Earning"));
			Assert.Equal (tip.ToString (), p.Label (Completed + "AllLabels/ProfitLabel"));
			Assert.Equal ("4", p.Label (Completed + "AllLabels/AllServedBonus"));
			Assert.Equal (100 + 20 + tip + 4, p.Int ("Total_Cash"));
			Assert.Equal (p.Int ("Total_Cash").ToString (), p.Label (Completed + "AllLabels/CashInCounter"));
			Assert.Equal (new[] { 8, 8, 8, 10 }, p.Saved ("FoodTextValue").Take (4));

			p.Run ("send UI Root OnLevelCompleteNextButton", "wait 2");
			Assert.Equal ("HomePlay", Application.loadedLevelName);
			Assert.True (p.Find (Root + "Panel_Levelplay").activeSelf);
			Assert.False (p.Find (Root + "Panel_Levelplay/Levels/Page_1_Parent/Page1/Level_2/Lock").activeSelf);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void ADayWhoseCustomersAllLeaveUnpaidFailsAndUnlocksNothing ()
	{
		using (Play p = Returning (1)) {
			ChooseDay (p, 1);
			StartDay (p);
			PlayOut (p, c => false);
			Assert.True (p.Find (Root + "Panel_LevelFailedPrompt").activeSelf);
			Assert.False (p.Find (Root + "Panel_LevelCompletedPrompt").activeSelf);
			Assert.Equal ("Day 1", p.Label (Failed + "uppertitle/DayLabel"));
			Assert.Equal (new[] { "Cross", "Cross", "Cross" }, Ticks (p, Failed));
			Assert.True (p.Find (Failed + "InfoMessage").activeSelf);
			Assert.Equal ("0", p.Label (Failed + "AllLabels/Earning"));
			Assert.Equal (0, LevelDataManager.LevelArray [1]);
			Assert.Equal (0, p.Saved ("LevelArray") [1]);
			Assert.Equal (0, LevelDataManager.StarsObtained [0]);
			Assert.Equal (100, p.Int ("Total_Cash"));
			// Both customers counted as lost.
			Assert.Equal (2, p.Saved ("AchievementValueArray") [20]);

			p.Run ("send UI Root OnLevelFailedHomeButton", "wait 2");
			Assert.Equal ("HomePlay", Application.loadedLevelName);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void StarsCountTheTargetTheClockAndEveryCustomerAndNeverFall ()
	{
		// Day 10 opens all six seats. A day already at 3 stars keeps them when a replay serves
		// all but one customer before closing time (target and time: 2 stars), and counts no
		// second day cleared.
		string threeStars = Play.Stars (0, 0, 0, 0, 0, 0, 0, 0, 0, 3);
		using (Play p = Returning (11, ("StarsObtained", threeStars))) {
			ChooseDay (p, 10);
			StartDay (p);
			Assert.All (Game (p).availableSeatForCustomers, Assert.True);
			charScript lost = null;
			PlayOut (p, c => {
				if (lost == null) {
					lost = c;
					return false;
				}
				return true;
			});
			Assert.True (p.Find (Root + "Panel_LevelCompletedPrompt").activeSelf);
			Assert.Equal (new[] { "Tick", "Tick", "Cross" }, Ticks (p, Completed));
			Assert.Equal ("0", p.Label (Completed + "AllLabels/AllServedBonus"));
			Assert.Equal (LevelDataManager.level_Total_Customers - 1, LevelDataManager.customer_Served_Count);
			Assert.Equal (3, p.Saved ("StarsObtained") [9]);
			Assert.Equal (1, p.Saved ("LevelArray") [10]);
			Assert.Equal (0, LevelDataManager.ValueArray [27]);
			p.AssertNoException ();
		}
		// The target reached but the clock run out (a day whose clock is cut to 30 s): 1 star.
		using (Play p = Returning (10)) {
			ChooseDay (p, 10);
			LevelDataManager.level_Time_Min = 0;
			LevelDataManager.level_Time_Sec = 30;
			StartDay (p);
			// Three dishes of at least 10 reach the target of 30; the others are left to leave.
			int served = 0;
			PlayOut (p, c => served++ < 3);
			Assert.True (LevelDataManager.level_collected_cash >= LevelDataManager.level_Target_Money);
			Assert.True (p.Find (Root + "TimerBar").GetComponent<NewTimerScript> ().TimeFinish);
			Assert.True (p.Find (Root + "Panel_LevelCompletedPrompt").activeSelf);
			Assert.Equal (new[] { "Tick", "Cross", "Cross" }, Ticks (p, Completed));
			Assert.Equal (1, p.Saved ("StarsObtained") [9]);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void ADishMatchesARecipeOnlyWithTheSameIngredientsInTheSameOrder ()
	{
		using (Play p = Returning (1)) {
			ChooseDay (p, 1);
			StartDay (p);
			for (int i = 0; i < 40 && Waiting (p).Length == 0; i++) {
				p.Run ("wait 0.5");
			}
			charScript customer = Waiting (p).First ();
			Assert.Equal (new[] { 0, 1, 2 }, customer.productIngredientsIDs);

			// One ingredient too many matches no recipe: the wrong dish rides past and is lost.
			Cook (p, 0, 1, 2, 2);
			GameObject wrong = p.Find (Root + "BarContent/DeliverFoodItem(Clone)");
			Assert.Equal ("WrongDish", p.Sprite (Root + "BarContent/DeliverFoodItem(Clone)"));
			Assert.Equal (1000, wrong.GetComponent<FoodOrder> ().foodindex);
			p.Run ("wait 20");
			Assert.Null (EngineHost.Lookup (Root + "BarContent/DeliverFoodItem(Clone)"));
			Assert.Equal (0, LevelDataManager.level_collected_cash);
			Assert.Equal ("customer", customer.gameObject.tag);

			// The tray is sorted, so the taps may come in any order.
			Cook (p, 2, 1, 0);
			GameObject dish = p.Find (Root + "BarContent/DeliverFoodItem(Clone)");
			Assert.Equal ("Omelette Burger", p.Sprite (Root + "BarContent/DeliverFoodItem(Clone)"));
			Assert.Equal (0, dish.GetComponent<FoodOrder> ().foodindex);

			// A customer takes only its own ingredients, in its own order.
			customer.receiveOrder (dish, new[] { 2, 1, 0 });
			customer.receiveOrder (dish, new[] { 0, 1 });
			customer.receiveOrder (dish, new[] { 0, 1, 2, 2 });
			Assert.Equal ("customer", customer.gameObject.tag);
			p.Run ("wait 20");
			Assert.Equal (1, LevelDataManager.customer_Served_Count);
			Assert.Equal (10, LevelDataManager.level_collected_cash);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void IngredientBoxesSpendSavedStockAndRefuseWhenLockedEmptyFullOrCooking ()
	{
		string stock = "1," + string.Join (",", Enumerable.Repeat (10, 20));
		using (Play p = Returning (1, ("FoodTextValue", stock))) {
			ChooseDay (p, 1);
			StartDay (p);
			string box1 = Root + "FoodShelf/FoodBox_1/";
			Assert.Equal ("1", p.Label (box1 + "TextValue"));

			p.Run ("send UI Root OnHandButton");
			Assert.Contains ("Add Ingredients", p.Toasts ());
			p.Run ("send UI Root OnFood_4");
			Assert.Contains (ShopScript.LockedDescriptionName [3], p.Toasts ());
			Assert.Empty (Game (p).MakingIndex);

			// The last bun top: the box empties, shows its plus and takes no more taps.
			p.Run ("send UI Root OnFood_1", "send UI Root OnFood_1");
			Assert.Equal ("0", p.Label (box1 + "TextValue"));
			Assert.True (p.Find (box1 + "PlusObject").activeSelf);
			Assert.Equal (0, p.Saved ("FoodTextValue") [0]);

			// The tray holds five.
			p.Run ("send UI Root OnFood_2", "send UI Root OnFood_2", "send UI Root OnFood_2", "send UI Root OnFood_2", "send UI Root OnFood_2");
			Assert.Equal (new[] { 0, 1, 1, 1, 1 }, Game (p).MakingIndex);
			Assert.Equal (6, p.Saved ("FoodTextValue") [1]);

			p.Run ("send UI Root OnHandButton", "send UI Root OnFood_3");
			Assert.Contains ("Hold on.Burger will need some time to prepare.", p.Toasts ());
			Assert.Equal (10, p.Saved ("FoodTextValue") [2]);
			p.AssertNoException ();
		}
	}
}
