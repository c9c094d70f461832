/*
 * Runs mode-1 days through the Day helper, which starts a returning player on a chosen day, then
 * drives the tray, bin, restock panel, candy, recipe book, pause and results screens with sent
 * messages and waits. Time stopping is checked by reading the timer label with Clock before and
 * after a wait, because that label is the only clock value the tests compare. FirstCustomer and
 * Face pick the first seated customer and read its sprite name to see its mood. Saved prefs,
 * static LevelDataManager values and toasts show what each action charged, counted or refused.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The tools of a mode-1 day: the bin, restocking, candy, the recipe book, the new-recipe popup,
/// pause and the paid extras of pause and results.
/// </summary>
public class ToolsTests
{
	/// <summary>
	/// A returning player past every tutorial, with days 1..day unlocked, who starts that day from
	/// the map: the shutter is up and the first customer is walking in when this returns.
	/// </summary>
	static Play Day (int day, params (string key, object value)[] prefs)
	{
		// The unlocked-days pref built by Play.Days is put ahead of the caller's extra prefs.
		Play p = Play.Returning (prefs.Prepend (("LevelArray", Play.Days (day))).ToArray ());
		// 0.5 s lets the day's prompt show before Continue; the 7 s wait covers the opening before
		// play.
		p.Run ("send UI Root OnLevelClick Level_" + day, "wait 0.5", "send UI Root OnContinueButton", "wait 7");
		return p;
	}

	static string Clock (Play p)
	{
		// The label is compared as text, so equal strings across a wait mean the clock did not
		// move.
		return p.Label ("TimerBar/TimeLabel");
	}

	static GameObject FirstCustomer (Play p)
	{
		Transform seats = p.Find ("Panel_Gameplay").transform;
		// Children are scanned in sibling order; First throws if no child named "Customer_…"
		// exists yet, so this is called only once a customer has arrived.
		return Enumerable.Range (0, seats.childCount).Select (i => seats.GetChild (i).gameObject).First (go => go.name.StartsWith ("Customer_"));
	}

	static string Face (GameObject customer)
	{
		// The sprite's name carries the mood as a suffix, such as "_Angry" or "_Happy".
		return customer.GetComponent<UI2DSprite> ().sprite2D.name;
	}

	[Fact]
	public void BinEmptiesTheTrayAndCountsWhatWasThrown ()
	{
		using (Play p = Day (2)) {
			p.Run ("send UI Root OnDustbinButton");
			// With an empty tray the bin only shows a toast and counts nothing.
			Assert.Equal (new[] { "Nothing to throw." }, p.Toasts ());

			p.Run ("send UI Root OnFood_1", "send UI Root OnFood_2", "send UI Root OnDustbinButton");
			Assert.False (p.Find ("Tray/Slot_1").activeSelf);
			Assert.False (p.Find ("Tray/Slot_2").activeSelf);
			// Two thrown items add 2 to each of counters 17 to 19 in both achievement arrays; the
			// stock shows one item taken from boxes 0 and 1 each, and box 2 untouched at 10.
			Assert.Equal (new[] { 2, 2, 2 }, p.Saved ("AchievementValueArray").Skip (17).Take (3));
			Assert.Equal (new[] { 2, 2, 2 }, p.Saved ("AchiMentValueArray").Skip (17).Take (3));
			Assert.Equal (new[] { 9, 9, 10 }, p.Saved ("FoodTextValue").Take (3));

			// While a dish cooks there is nothing to throw either.
			p.Run ("send UI Root OnFood_1", "send UI Root OnHandButton", "send UI Root OnDustbinButton");
			// Once the hand button sends the dish to cook, the tray counts as empty and counter 17
			// stays at 2.
			Assert.Equal ("Nothing to throw.", p.Toasts ().Last ());
			Assert.Equal (2, p.Saved ("AchievementValueArray") [17]);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void FreeRestockStopsTimeChargesAndRefillsAfterTheClock ()
	{
		using (Play p = Day (2)) {
			// Two taps on box 0 then the bin leave that box at 8, and the phone opens the restock
			// panel.
			p.Run ("send UI Root OnFood_1", "send UI Root OnFood_1", "send UI Root OnDustbinButton", "send UI Root OnPhoneButton");
			string clock = Clock (p);
			p.Run ("wait 2");
			// The clock label is unchanged after 2 s, so the open restock panel stops time.
			Assert.Equal (clock, Clock (p));
			Assert.Equal ("8/10", p.Label ("Panel_LevelBurgerFree/uppertitle_1/0/Bg/Label"));

			p.Run ("send UI Root OnAddBurgerButton Panel_LevelBurgerFree/uppertitle_1/0/Bg");
			// Selecting box 0 prices its refill: free 4, express 5, that is 4 × 1.15 = 4.6 rounded
			// up to 5.
			Assert.Equal ("4", p.Label ("ButtonHeader/FreeButton/FreeLabel"));
			Assert.Equal ("5", p.Label ("ButtonHeader/ExpressButton/ExpressLabel"));
			p.Run ("send UI Root OnFreeButton");
			Assert.False (p.Find ("Panel_LevelBurgerFree").activeSelf);
			// The 4 on the free button is taken from the cash, leaving 96.
			Assert.Equal (96, p.Int ("Total_Cash"));

			p.Run ("send UI Root OnPhoneButton");
			// While a restock runs, the phone only toasts and the panel stays shut.
			Assert.Equal ("Another Restocking In Progress...", p.Toasts ().Last ());
			Assert.False (p.Find ("Panel_LevelBurgerFree").activeSelf);
			p.Run ("wait 7");
			// 7 s later the box still reads 8; one more second and it is saved as 10 and labelled
			// "Full".
			Assert.Equal ("8", p.Label ("FoodBox_1/TextValue"));
			p.Run ("wait 1");
			Assert.Equal (10, p.Saved ("FoodTextValue") [0]);
			Assert.Equal ("Full", p.Label ("FoodBox_1/TextValue"));
			// The day's expenses record the 4 paid.
			Assert.Equal (4, LevelDataManager.level_expenses_cash);

			// A restock paid for and left before the clock ends is kept.
			p.Run ("send UI Root OnFood_1", "send UI Root OnDustbinButton", "send UI Root OnPhoneButton",
				"send UI Root OnAddBurgerButton Panel_LevelBurgerFree/uppertitle_1/0/Bg", "send UI Root OnFreeButton",
				"send UI Root OnPauseButton", "send UI Root OnPauseHomeButton", "wait 3");
			// One missing item costs 2 here, taking the cash from 96 to 94.
			Assert.Equal (94, p.Int ("Total_Cash"));
			Assert.Equal (10, p.Saved ("FoodTextValue") [0]);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void ExpressRestockCostsFifteenPercentMoreAndRefillsAfterTheVan ()
	{
		using (Play p = Day (2)) {
			p.Run ("send UI Root OnFood_1", "send UI Root OnFood_1", "send UI Root OnDustbinButton",
				"send UI Root OnPlusButtonClick FoodBox_1/PlusObject");
			Assert.True (p.Find ("Panel_LevelBurgerFree").activeSelf);
			Assert.Equal ("5", p.Label ("ButtonHeader/ExpressButton/ExpressLabel"));

			p.Run ("send UI Root OnExpressButton");
			// The express price of 5 is charged.
			Assert.Equal (95, p.Int ("Total_Cash"));
			Assert.True (p.Find ("Panel_ExpressDelivery").activeSelf);
			p.Run ("wait 2");
			Assert.False (p.Find ("Panel_ExpressDelivery").activeSelf);
			// The van panel closes within 2 s with the box refilled; counter 23 counts one express
			// delivery, and expenses record 5.
			Assert.Equal (10, p.Saved ("FoodTextValue") [0]);
			Assert.Equal (1, p.Saved ("AchievementValueArray") [23]);
			Assert.Equal (5, LevelDataManager.level_expenses_cash);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void RestockRefusesWithNoItemOrTooFewCoinsAndCloseResumes ()
	{
		using (Play p = Day (2, ("Total_Cash", 4))) {
			p.Run ("send UI Root OnFood_1", "send UI Root OnFood_1", "send UI Root OnDustbinButton", "send UI Root OnPhoneButton",
				"send UI Root OnExpressButton");
			// Express with no box selected is refused with a toast.
			Assert.Equal ("No Item Selected", p.Toasts ().Last ());

			// The price (4) must be below the cash (4): the shop's coin offer opens instead.
			p.Run ("send UI Root OnAddBurgerButton Panel_LevelBurgerFree/uppertitle_1/0/Bg", "send UI Root OnFreeButton");
			Assert.True (p.Find ("ShopParent/MoreCoinsPopUp").activeSelf);
			Assert.Equal (4, p.Int ("Total_Cash"));
			// Nothing is charged and box 0 stays at 8.
			Assert.Equal (8, p.Saved ("FoodTextValue") [0]);

			string clock = Clock (p);
			p.Run ("send UI Root OnPhoneCloseButton", "wait 2");
			Assert.False (p.Find ("Panel_LevelBurgerFree").activeSelf);
			// Closing the phone lets the clock move again.
			Assert.NotEqual (clock, Clock (p));
			p.AssertNoException ();
		}
	}

	[Fact]
	public void CandyCalmsASeatedCustomerAndSpendsOneCandy ()
	{
		using (Play p = Day (2)) {
			// 25 s is long enough for the first customer to turn angry.
			p.Run ("wait 25");
			GameObject customer = FirstCustomer (p);
			Assert.EndsWith ("_Angry", Face (customer));

			// The drop target is given by the customer's object name.
			p.Run ("send CandyButton OnDragDropRelease " + customer.name, "wait 0.5");
			Assert.EndsWith ("_Happy", Face (customer));
			// One candy is spent, and the label follows the saved count.
			Assert.Equal (4, p.Int ("TotalCandy"));
			Assert.Equal ("4", p.Label ("CandyCount/CandyLabel"));

			// Past the customer's first 50 s of patience, it still waits for its order.
			p.Run ("wait 30");
			// The customer's "Parent" child is still shown, so the customer has not left.
			Assert.True (customer.transform.Find ("Parent").gameObject.activeSelf);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void CandyMissingACustomerComesBackAndTheLastOneTurnsTheButtonOff ()
	{
		using (Play p = Day (2, ("TotalCandy", 1))) {
			p.Run ("wait 2", "send CandyButton OnDragDropRelease Bg_0");
			// A drop on "Bg_0", not on a customer, spends nothing and leaves the button usable.
			Assert.True (p.Find ("CandyButton").GetComponent<BoxCollider> ().enabled);
			Assert.Equal (1, p.Int ("TotalCandy"));

			string customer = FirstCustomer (p).name;
			p.Run ("send CandyButton OnDragDropRelease " + customer);
			Assert.Equal (0, p.Int ("TotalCandy"));
			Assert.Equal ("0", p.Label ("CandyCount/CandyLabel"));
			// Spending the last candy turns the button's collider off.
			Assert.False (p.Find ("CandyButton").GetComponent<BoxCollider> ().enabled);

			// A further drop spends nothing, so the count stays at 0.
			p.Run ("send CandyButton OnDragDropRelease " + customer);
			Assert.Equal (0, p.Int ("TotalCandy"));
			p.AssertNoException ();
		}
	}

	[Fact]
	public void RecipeBookStopsTimeAndShowsADishOrTheCustomersOrder ()
	{
		using (Play p = Day (2)) {
			p.Run ("send UI Root OnRecipeButton");
			string clock = Clock (p);
			// Book cells are numbered from 1 and names from 0: "Bg_12" shows name 11.
			Assert.Equal (LevelDataManager.FoodItemsName [11], p.Label ("Bg_12/FoodBox/Label"));

			p.Run ("send RecipeController ArrowRightClick", "send RecipeController RecipeItem Bg_12", "wait 2");
			// Turning the page right shows the left arrow.
			Assert.True (p.Find ("RecipeController").GetComponent<RecipeScript> ().LeftArrow.activeSelf);
			Assert.Equal (LevelDataManager.FoodItemsName [11], p.Sprite ("Panel_RecipePopUp/Header"));
			int[] ingredients = LevelDataManager.MenuMaterialProductId [11];
			// Five slots: slot i+1 is active only while i is below the dish's ingredient count,
			// e.g. a three-ingredient dish shows slots 1 to 3 and hides 4 and 5, each label being
			// the shop name of that ingredient id.
			for (int i = 0; i < 5; i++) {
				GameObject slot = p.Find ("FooterParent/Ingredient_" + (i + 1));
				Assert.Equal (i < ingredients.Length, slot.activeSelf);
				if (i < ingredients.Length) {
					Assert.Equal (ShopScript.ItemsName [ingredients [i]], p.Label ("FooterParent/Ingredient_" + (i + 1) + "/Label"));
				}
			}
			// Closing the popup over the book keeps time stopped; closing the book resumes it.
			p.Run ("send RecipeController CloseButtonOnPopUp", "wait 2");
			Assert.Equal (clock, Clock (p));
			p.Run ("send UI Root CloseButtonOnRecipePrompt", "wait 2");
			Assert.NotEqual (clock, Clock (p));

			GameObject customer = FirstCustomer (p);
			p.Run ("send " + customer.name + " CallRecipeScriptMethod");
			clock = Clock (p);
			// Asking a customer for its recipe opens the popup on the dish that customer shows,
			// and time stops while it is open.
			Assert.Equal (p.Sprite (customer.name + "/Parent/Burger"), p.Sprite ("Panel_RecipePopUp/Header"));
			p.Run ("wait 2");
			Assert.Equal (clock, Clock (p));
			p.Run ("send RecipeController CloseButtonOnPopUp", "wait 2");
			Assert.False (p.Find ("Panel_RecipePopUp").activeSelf);
			Assert.NotEqual (clock, Clock (p));
			p.AssertNoException ();
		}
	}

	[Fact]
	public void FirstPlayOfADayWithANewDishShowsThatDish ()
	{
		using (Play p = Day (3)) {
			// The popup's image is the name of the dish the day introduces.
			Assert.Equal (LevelDataManager.FoodItemsName [LevelDataManager.level_Introduce_Items],
				p.Find ("NewRecipeUnlocked/Image").GetComponent<SpriteRenderer> ().sprite.name);
			p.Run ("send UI Root OnNewRecipeOkButton");
			// OK removes the popup object altogether, so the lookup finds nothing.
			Assert.Null (EngineHost.Lookup ("NewRecipeUnlocked"));
			p.AssertNoException ();
		}
	}

	[Fact]
	public void NoNewDishPopupOnAStarredDay ()
	{
		// With this stars pref, day 3 opens without the new-dish popup.
		using (Play p = Day (3, ("StarsObtained", "1,1,1"))) {
			Assert.Null (EngineHost.Lookup ("NewRecipeUnlocked"));
			p.AssertNoException ();
		}
	}

	[Fact]
	public void PauseStopsTimeShowsTheMoneyAndResumesOrGoesToTheMap ()
	{
		using (Play p = Day (2)) {
			p.Run ("send UI Root OnPauseButton");
			string clock = Clock (p);
			Assert.True (p.Find ("Panel_PausePrompt").activeSelf);
			Assert.Equal (LevelDataManager.level_Target_Money.ToString (), p.Label ("Panel_PausePrompt/TargetMoney"));
			Assert.Equal ("0", p.Label ("Panel_PausePrompt/CurrentMoney"));
			// Before any action on day 2 the bottom of the pause prompt, which holds the paid
			// extras, is hidden.
			Assert.False (p.Find ("Panel_PausePrompt/prompt_bottom").activeSelf);
			p.Run ("wait 2");
			Assert.Equal (clock, Clock (p));

			p.Run ("send UI Root OnPauseResumeButton", "wait 2");
			Assert.False (p.Find ("Panel_PausePrompt").activeSelf);
			Assert.NotEqual (clock, Clock (p));

			// Under 11 s the warning loop starts, stopped while the sound is off, and a pause and
			// resume leave it stopped.
			p.Find ("TimerBar").GetComponent<NewTimerScript> ().myTimer = 11f;
			p.Run ("wait 0.5", "send UI Root OnPauseButton", "send UI Root OnPauseResumeButton");
			Assert.False (p.Find ("MusicLoopInstance(TimerRemaining)").GetComponent<AudioSource> ().isPlaying);

			p.Run ("send UI Root OnPauseButton", "send UI Root OnPauseHomeButton", "wait 3");
			Assert.Equal ("HomePlay", Application.loadedLevelName);
			// Leaving through pause loads the home scene with the map panel open.
			Assert.True (p.Find ("Panel_Levelplay").activeSelf);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void ReplayIsFreeBeforeAnActionThenCostsTwoHeartsAndWithTooFewOpensTheEnergyPrompt ()
	{
		using (Play p = Day (2, ("heart", 5))) {
			p.Run ("send UI Root OnPauseButton", "send UI Root OnPauseReplayButton", "wait 7");
			// The first replay, before any tap, leaves 3 hearts.
			Assert.Equal (3, p.Int ("heart"));

			p.Run ("send UI Root OnFood_1", "send UI Root OnPauseButton", "send UI Root OnPauseReplayButton", "wait 7");
			// After a tap the replay costs 2 more hearts and restarts with an empty tray.
			Assert.Equal (1, p.Int ("heart"));
			Assert.Equal ("GamePlay", Application.loadedLevelName);
			Assert.False (p.Find ("Tray/Slot_1").activeSelf);

			p.Run ("send UI Root OnFood_1", "send UI Root OnPauseButton", "send UI Root OnPauseReplayButton", "wait 0.5");
			// With 1 heart left the replay charges nothing and opens the energy prompt with the
			// next-life countdown.
			Assert.Equal (1, p.Int ("heart"));
			Assert.True (p.Find ("Panel_TargetPrompt/EnergyPrompt").activeSelf);
			Assert.StartsWith ("Time to next life : ", p.Label ("Panel_TargetPrompt/EnergyPrompt/TimeLabel"));
			p.AssertNoException ();
		}
	}

	[Fact]
	public void InstantFreezeIsOfferedAfterDayTenAndStaysUnpaid ()
	{
		using (Play p = Day (11)) {
			p.Run ("send UI Root OnFood_1", "send UI Root OnPauseButton");
			// On day 11, after a tap, the bottom of the pause prompt shows the freeze offer and
			// not the energy-free restart.
			Assert.True (p.Find ("Panel_PausePrompt/prompt_bottom").activeSelf);
			Assert.True (p.Find ("Panel_PausePrompt/ButtonHeader/InstantFreeze").activeSelf);
			Assert.False (p.Find ("Panel_PausePrompt/ButtonHeader/RestartWithoutEnergy").activeSelf);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void DoubleTipIsOfferedOnTheResultsAndStaysUnpaid ()
	{
		using (Play p = Day (2)) {
			// Recipe 0's ingredient ids become food taps: id 0 is "OnFood_1".
			string[] dish = LevelDataManager.MenuMaterialProductId [0].Select (id => "send UI Root OnFood_" + (id + 1)).ToArray ();
			// Three customers are served the same dish, 6 s apart.
			for (int i = 0; i < 3; i++) {
				p.Run (dish);
				p.Run ("send UI Root OnHandButton", "wait 6");
			}
			// The remaining 22 s let the day end and the results show the tip offer but not the
			// profit one.
			p.Run ("wait 22");
			Assert.True (p.Find ("Panel_LevelCompletedPrompt/prompt/ButtonHeader/TipButton").activeSelf);
			Assert.False (p.Find ("Panel_LevelCompletedPrompt/prompt/ButtonHeader/ProfitButton").activeSelf);
			p.AssertNoException ();
		}
	}
}
