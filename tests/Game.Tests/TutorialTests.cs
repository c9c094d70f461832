using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The tutorials: the guided first day, the refill tutorial (the first time box 0, 1 or 2 runs
/// empty), the recipe-book tutorial on day 3, and the shop and free-stock hints.
/// </summary>
public class TutorialTests
{
	/// <summary>The stock of the 21 boxes: 10 each, 1 in that box (one tap empties it).</summary>
	static string OneLeftIn (int box)
	{
		return string.Join (",", Enumerable.Range (0, 21).Select (i => i == box ? "1" : "10"));
	}

	/// <summary>
	/// A player past the first day but not the refill tutorial, with box 'box' about to run out,
	/// who starts day 1 of that mode (mode 2 open) and empties the box: the refill tutorial shows.
	/// </summary>
	static Play EmptyBox (int mode, int box)
	{
		Play p = Play.Home (("level_tutorial_value", 1), ("Total_Cash", 100), ("LevelArray", Play.Days (46)),
			(mode == 1 ? "FoodTextValue" : "FoodTextValue2", OneLeftIn (box)));
		if (mode == 1) {
			p.Run ("send UI Root OnLevelClick Level_1", "wait 0.5");
		} else {
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_2_Button", "send UI Root OnLevelClick2 Levels_2/Level_1");
		}
		p.Run ("send UI Root OnContinueButton", "wait 7", "send UI Root OnFood_" + (box + 1));
		return p;
	}

	[Fact]
	public void NewPlayerTapsThroughTheFirstDayToTheHomePage ()
	{
		using (Play p = new Play ()) {
			p.Run ("wait 0.1", "send ShopParent OnPlayTutorialButton", "wait 8");
			Assert.Equal ("GamePlay", Application.loadedLevelName);
			Assert.Equal ("Hello Chef! Welcome to your food truck.", p.Label ("UI Root/TutorialOn/TutBox/TutLabel"));

			// Three hints, then the first customer comes and is pointed at; a tap on him shows
			// the recipe of his order.
			p.Run ("send UI Root OnTutorial", "send UI Root OnTutorial", "send UI Root OnTutorial", "wait 2.5",
				"send UI Root OnTutorial", "send UI Root OnTutorial", "send UI Root TutRecipeScriptMethod");
			Assert.Equal ("Omelette Burger", p.Sprite ("UI Root/Panel_RecipePopUp/Header"));

			// Close it, make the burger, serve it; the second customer, the bin step, a second burger.
			p.Run ("send UI Root/RecipeController CloseButtonOnPopUp", "wait 0.5",
				"send UI Root OnFood_1", "send UI Root OnFood_2", "send UI Root OnFood_3", "send UI Root OnHandButton", "wait 13.5",
				"send UI Root OnTutorial", "wait 4", "send UI Root OnTutorial", "wait 3.5",
				"send UI Root OnFood_2", "send UI Root OnFood_3", "send UI Root OnDustbinButton",
				"send UI Root OnFood_1", "send UI Root OnFood_2", "send UI Root OnFood_3", "send UI Root OnHandButton", "wait 3");
			Assert.Equal (1, p.Int ("level_tutorial_value"));
			Assert.False (p.Find ("UI Root/TutorialOn").activeSelf);

			p.Run ("wait 12");
			Assert.Equal ("2/2", p.Label ("UI Root/CustomerBar/CustomerLabel"));
			Assert.True (p.Find ("UI Root/Panel_LevelCompletedPrompt").activeSelf);
			Assert.Equal ("Tutorial", p.Label ("UI Root/Panel_LevelCompletedPrompt/prompt/uppertitle/DayLabel"));
			// When the counters are done, no Next or Replay: only Home.
			p.Run ("wait 6");
			Assert.False (p.Find ("UI Root/Panel_LevelCompletedPrompt/prompt/ButtonHeader/NextButton").activeSelf);

			// Home goes to the home page, not the map; arriving there sets the shop hint as seen.
			p.Run ("send UI Root OnLevelCompleteHomeButton", "wait 3");
			Assert.Equal ("HomePlay", Application.loadedLevelName);
			Assert.True (p.Find ("UI Root/Panel_Homeplay").activeSelf);
			Assert.False (p.Find ("UI Root/Panel_Levelplay").activeSelf);
			Assert.Equal (1, p.Int ("fourth_level_tutorial_value"));
			p.AssertNoException ();
		}
	}

	[Fact]
	public void RefillTutorialLeadsFromThePhoneToAFreeRestock ()
	{
		using (Play p = EmptyBox (1, 0)) {
			Assert.True (p.Find ("UI Root/TutorialOn").activeSelf);
			Assert.Equal ("Bun top for burger has been consumed.Tap here to stock more.", p.Label ("UI Root/TutorialOn/TutBox/TutLabel"));
			Assert.Equal (0f, Time.timeScale);

			p.Run ("send UI Root OnPhoneButton");
			Assert.Equal ("Tap on the bun top to select ", p.Label ("UI Root/Panel_LevelBurgerFree/TutorialStep/TutBox/TutLabel"));
			p.Run ("send UI Root/Panel_LevelBurgerFree/TutorialStep/ArrowParent/TutCusCollider OnClick");
			Assert.Equal ("20", p.Label ("UI Root/Panel_LevelBurgerFree/ButtonHeader/FreeButton/FreeLabel"));
			p.Run ("send UI Root/Panel_LevelBurgerFree/TutorialStep/ArrowParent/TutCusCollider OnClick");
			Assert.Equal (1, p.Int ("second_level_tutorial_value"));
			Assert.Equal (80, p.Int ("Total_Cash"));
			// The free-stock hint, once.
			Assert.Equal (1, p.Int ("fifth_level_tutorial_value"));
			Assert.Equal ("Free stocking up will cost you less than the express but it will take more time to refill.", p.Toasts ().Last ());

			p.Run ("wait 9");
			Assert.Equal (10, p.Saved ("FoodTextValue") [0]);
			// Done once: emptying a box again shows no tutorial.
			for (int i = 0; i < 10; i++) {
				p.Run ("send UI Root OnFood_1", "send UI Root OnDustbinButton");
			}
			Assert.Equal (0, p.Saved ("FoodTextValue") [0]);
			Assert.False (p.Find ("UI Root/TutorialOn").activeSelf);
			p.AssertNoException ();
		}
	}

	/// <summary>
	/// A tap on the emptied box's plus sign during the refill tutorial selects that box (box 0, in
	/// both modes): the check mark and the prices are the box the arrow names.
	/// </summary>
	[Fact]
	public void RefillTutorialPlusSignSelectsTheEmptiedBox ()
	{
		foreach (int mode in new[] { 1, 2 }) {
			using (Play p = EmptyBox (mode, 0)) {
				p.Run ("send UI Root OnPlusButtonClick UI Root/FoodShelf/FoodBox_1/PlusObject");
				int price = (mode == 1 ? ShopScript.FoodPrice_0 : ShopScript.FoodPrice_02) [0] * 10;
				Assert.True (p.Find ("UI Root/Panel_LevelBurgerFree/uppertitle_1/0/CheckMark").activeSelf);
				Assert.Equal (price.ToString (), p.Label ("UI Root/Panel_LevelBurgerFree/ButtonHeader/FreeButton/FreeLabel"));
				Assert.Equal (Mathf.RoundToInt (price * 1.15f).ToString (), p.Label ("UI Root/Panel_LevelBurgerFree/ButtonHeader/ExpressButton/ExpressLabel"));

				p.Run ("send UI Root/Panel_LevelBurgerFree/TutorialStep/ArrowParent/TutCusCollider OnClick", "wait 9");
				Assert.Equal (100 - price, p.Int ("Total_Cash"));
				Assert.Equal (10, p.Saved (mode == 1 ? "FoodTextValue" : "FoodTextValue2") [0]);
				p.AssertNoException ();
			}
		}
	}

	[Fact]
	public void RecipeBookTutorialOnDayThreeShowsTheFirstRecipe ()
	{
		using (Play p = Play.Home (("level_tutorial_value", 1), ("second_level_tutorial_value", 1), ("fifth_level_tutorial_value", 1), ("LevelArray", Play.Days (3)))) {
			// The day's new-recipe popup goes away, then the book is pointed at.
			p.Run ("send UI Root OnLevelClick Level_3", "wait 0.5", "send UI Root OnContinueButton", "wait 11");
			Assert.Equal ("Tap on the recipe book.", p.Label ("UI Root/TutorialOn/TutBox/TutLabel"));
			Assert.True (p.Find ("UI Root/TutorialOn").activeSelf);

			p.Run ("send UI Root OnRecipeButton", "wait 0.1");
			Assert.False (p.Find ("UI Root/TutorialOn").activeSelf);
			Assert.True (p.Find ("UI Root/Panel_RecipePrompt/Panel_tutorial/TutorialStep").activeSelf);

			// Whatever dish is tapped, the first recipe is shown, once.
			p.Run ("send UI Root/RecipeController RecipeItem UI Root/Panel_RecipePrompt/Page_1/Bg_4", "wait 0.1");
			Assert.Equal (1, p.Int ("third_level_tutorial_value"));
			Assert.False (p.Find ("UI Root/Panel_RecipePrompt/Panel_tutorial/TutorialStep").activeSelf);
			Assert.Equal (LevelDataManager.FoodItemsName [0], p.Sprite ("UI Root/Panel_RecipePopUp/Header"));

			p.Run ("send UI Root/RecipeController CloseButtonOnPopUp", "send UI Root/RecipeController RecipeItem UI Root/Panel_RecipePrompt/Page_1/Bg_4");
			Assert.Equal (LevelDataManager.FoodItemsName [3], p.Sprite ("UI Root/Panel_RecipePopUp/Header"));
			p.AssertNoException ();
		}
	}
}
