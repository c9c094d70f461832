/*
 * Drives a two-page recipe book and a recipe pop-up. Start snaps the first page into view, parks
 * the second 1300 units to its right, and labels each food entry with names from LevelDataManager
 * for the current mode. ArrowLeftClick and ArrowRightClick slide both pages at once by replaying
 * their tweens, keeping CurrentIndex at 0 or 1. RecipeItem and RecipeItemFromCharScript fill the
 * pop-up the same way: a 1-based recipe number picks the header sprite and an ingredient-id list.
 * The list's length decides how many footer slots show, which sprites and name labels they get,
 * and where the footer row sits. RecipeItemFromCharScript sets Time.timeScale to 0,
 * CloseButtonOnPopUp hides the pop-up and sets it back to 1 unless Panel_RecipePrompt is active,
 * and the opening and closing paths also move the tutorial counters in LevelDataManager.
 */
using UnityEngine;
using System;


/// <summary>
/// Holds scene references only; the mode, the recipe ingredient lists, the item names and the
/// tutorial counters it reads are static fields on LevelDataManager and ShopScript.
/// </summary>
public class RecipeScript : MonoBehaviour
{
	/// <summary>
	/// Each page must carry a TweenPosition, because every page move re-aims and replays that tween
	/// rather than setting the position directly.
	/// </summary>
	public GameObject Page_1,Page_2;
	/// <summary>
	/// Toggled so that only the arrow leading to the other page is visible: the right arrow on page
	/// 0, the left arrow on page 1.
	/// </summary>
	public GameObject LeftArrow,RightArrow;
	/// <summary>
	/// Index of the page in view. The arrow handlers keep it at 0 or 1. Start does not set it, so
	/// it begins at its serialized value.
	/// </summary>
	public int CurrentIndex;
    /// <summary>
    /// The pop-up filled by RecipeItem and RecipeItemFromCharScript; Start hides it.
    /// </summary>
    public GameObject Panel_RecipePopUp;
    public GameObject HeaderObject;
    /// <summary>
    /// Shifted along x by the fill code: 0 for five, two or one slots, 70 for four slots, 140 for
    /// three slots.
    /// </summary>
    public GameObject FooterParent;
    /// <summary>
    /// Needs at least five entries, each with a UI2DSprite and a child named Label. Slot i shows
    /// the i-th ingredient of the chosen recipe.
    /// </summary>
    public GameObject[] FooterObject;
    /// <summary>
    /// Indexed by recipe number minus one, so recipe 1 uses element 0.
    /// </summary>
    public Sprite[] MainRecipe;
    /// <summary>
    /// Indexed directly by ingredient id, the same ids that index ShopScript.ItemsName and
    /// ShopScript.ItemsName2.
    /// </summary>
    public Sprite[] IngredientsRecipe;
    /// <summary>
    /// Entry i is labelled with LevelDataManager.FoodItemsName[i] or FoodItemsName2[i], so those
    /// arrays need at least as many elements as this one.
    /// </summary>
    public GameObject[] FoodItemsObject;
    /// <summary>
    /// While this panel is active, closing the pop-up leaves Time.timeScale unchanged.
    /// </summary>
    public GameObject Panel_RecipePrompt;
    /// <summary>
    /// Sets the opening state: both arrows, the hidden pop-up, both page positions and the food
    /// labels.
    /// </summary>
    void Start()
    {
        LeftArrow.SetActive(false);
        RightArrow.SetActive(true);
        Panel_RecipePopUp.SetActive(false);

        // The from and to points are equal, so playing the tween snaps Page_1 to the origin
        // without visible motion. ResetToBeginning comes first so that PlayForward starts the
        // tween from its start.
        Page_1.transform.GetComponent<TweenPosition>().ResetToBeginning();
        Page_1.transform.GetComponent<TweenPosition>().from = new Vector3(0f, 0f, 0f);
        Page_1.transform.GetComponent<TweenPosition>().to = new Vector3(0f, 0f, 0f);
        Page_1.transform.GetComponent<TweenPosition>().PlayForward();

        // Page_2 is snapped to x 1300, the same offset the arrow handlers slide the pages between.
        Page_2.transform.GetComponent<TweenPosition>().ResetToBeginning();
        Page_2.transform.GetComponent<TweenPosition>().from = new Vector3(1300f, 0f, 0f);
        Page_2.transform.GetComponent<TweenPosition>().to = new Vector3(1300f, 0f, 0f);
        Page_2.transform.GetComponent<TweenPosition>().PlayForward();

        // Mode 1 reads FoodItemsName and mode 2 reads FoodItemsName2. Any other mode leaves each
        // label's text as it was.
        for (int i = 0; i < FoodItemsObject.Length; i++)
        {
            if (LevelDataManager.ModeNumber == 1)
            {
                // FindChild follows the path FoodBox then Label below each entry, so every entry
                // needs that hierarchy.
                FoodItemsObject[i].transform.FindChild("FoodBox/Label").GetComponent<UILabel>().text = LevelDataManager.FoodItemsName[i];
            }
            else if (LevelDataManager.ModeNumber == 2)
            {
                FoodItemsObject[i].transform.FindChild("FoodBox/Label").GetComponent<UILabel>().text = LevelDataManager.FoodItemsName2[i];
            }
        }
    }
    /// <summary>
    /// Moves back to page 0. If CurrentIndex is already 0, the decrement is skipped but the switch
    /// still matches 0, so the same slide plays again.
    /// </summary>
    void ArrowLeftClick() 
	{
		if(CurrentIndex > 0)
		{
			CurrentIndex--;
		}

		switch(CurrentIndex)
		{
		case 0:

			// Page_1 comes in from x -1300 to 0 while Page_2 leaves from 0 to 1300. Each tween is
			// reset before its points change so it restarts from the new from point.
			Page_1.transform.GetComponent<TweenPosition>().ResetToBeginning();
			Page_1.transform.GetComponent<TweenPosition>().from = new Vector3(-1300f,0f,0f);
			Page_1.transform.GetComponent<TweenPosition>().to = new Vector3(0f,0f,0f);
			Page_1.transform.GetComponent<TweenPosition>().PlayForward();
			
			Page_2.transform.GetComponent<TweenPosition>().ResetToBeginning();
			Page_2.transform.GetComponent<TweenPosition>().from = new Vector3(0f,0f,0f);
			Page_2.transform.GetComponent<TweenPosition>().to = new Vector3(1300f,0f,0f);
			Page_2.transform.GetComponent<TweenPosition>().PlayForward();

			break;
		}
		// The arrows are set whatever the index, so after this handler only the right arrow is
		// visible.
		LeftArrow.SetActive(false);
		RightArrow.SetActive(true);
	}

	/// <summary>
	/// Moves to page 1, mirroring ArrowLeftClick. CurrentIndex stops at 1, so a second press
	/// replays the same slide.
	/// </summary>
	void ArrowRightClick()
	{
		if(CurrentIndex < 1)
		{
			CurrentIndex++;
		}
		
		switch(CurrentIndex)
		{
		case 1:
			
			// Page_1 leaves from 0 to x -1300 while Page_2 enters from 1300 to 0, so the two pages
			// keep their 1300-unit spacing as they move.
			Page_1.transform.GetComponent<TweenPosition>().ResetToBeginning();
            Page_1.transform.GetComponent<TweenPosition>().from = new Vector3(0f, 0f, 0f);
            Page_1.transform.GetComponent<TweenPosition>().to = new Vector3(-1300f, 0f, 0f);
			Page_1.transform.GetComponent<TweenPosition>().PlayForward();
			
			Page_2.transform.GetComponent<TweenPosition>().ResetToBeginning();
			Page_2.transform.GetComponent<TweenPosition>().from = new Vector3(1300f,0f,0f);
			Page_2.transform.GetComponent<TweenPosition>().to = new Vector3(0f,0f,0f);
			Page_2.transform.GetComponent<TweenPosition>().PlayForward();

			break;
		}
		// On page 1 only the left arrow stays visible.
		LeftArrow.SetActive(true);
		RightArrow.SetActive(false);
    }

    /// <summary>
    /// Hides the pop-up. After RecipeItemFromCharScript the scale is 0, and it stays at 0 here
    /// while Panel_RecipePrompt is still active.
    /// </summary>
    void CloseButtonOnPopUp()
    {
        if (!Panel_RecipePrompt.activeSelf)
        {
           UnityEngine.Time.timeScale = 1;
        }
        Panel_RecipePopUp.SetActive(false);

        // Moves the tutorial counter from 0 to 20. Opening through RecipeItemFromCharScript first
        // changes 0 to 10, so opening there and closing ends at 10. Opening through RecipeItem,
        // which leaves the counter alone, and then closing ends at 20.
        if (LevelDataManager.level_tutorial_value == 0)
        {
            LevelDataManager.level_tutorial_value = 20;
        }
    }

    /// <summary>
    /// Fills the pop-up for a tapped recipe entry whose GameObject name carries the recipe number.
    /// Unlike RecipeItemFromCharScript, it changes neither Time.timeScale nor level_tutorial_value.
    /// </summary>
    void RecipeItem(GameObject g)
    {
        // g.gameObject is g itself, so this reads the tapped object's name.
        string keyname = g.gameObject.name;

        // Tutorial Step_3
        if (LevelDataManager.third_level_tutorial_value == 0)
        {
            // While the third-level tutorial value is 0, the tap is treated as recipe 1 whatever
            // was tapped.
            keyname = "Bg_1";
            // GameObject.Find returns only active objects, so Panel_RecipePrompt must be active at
            // this point. The tutorial step found under it is then hidden.
            GameObject.Find("Panel_RecipePrompt").transform.FindChild("Panel_tutorial/TutorialStep").transform.gameObject.SetActive(false);
            // Setting the value to 1 means this branch runs once per value of 0. PlayerPrefs
            // stores it under the key third_level_tutorial_value.
            LevelDataManager.third_level_tutorial_value = 1;
            PlayerPrefs.SetInt("third_level_tutorial_value", LevelDataManager.third_level_tutorial_value);
        }
      // The tapped object's name must contain an underscore followed by an integer, for example
      // "Bg_3". A name without an underscore makes nameParts[1] throw. A non-numeric suffix makes
      // Convert.ToInt32 throw.
      string[] nameParts = keyname.Split('_');
        // Recipe numbers are 1-based: "Bg_3" gives 3, which selects MainRecipe[2] and
        // MenuMaterialProductId[2]. Text after a second underscore is ignored, since only
        // nameParts[1] is read.
        int recipeIndex = Convert.ToInt32(nameParts[1]);
        Panel_RecipePopUp.SetActive(true);
        // The header is set before the length check, so it changes for any recipe number in range,
        // even when no branch below matches.
        HeaderObject.GetComponent<UI2DSprite>().sprite2D = MainRecipe[recipeIndex - 1];

        // The list's length, from 1 to 5, picks one of the branches below. Any other length leaves
        // the footer slots, labels and row position as the previous recipe set them.
        int[] ingredientIds = LevelDataManager.MenuMaterialProductId[recipeIndex - 1];
        if (LevelDataManager.MenuMaterialProductId[recipeIndex - 1].Length == 5)
        {
            // A five-ingredient recipe uses every slot.
            FooterObject[0].SetActive(true);
            FooterObject[1].SetActive(true);
            FooterObject[2].SetActive(true);
            FooterObject[3].SetActive(true);
            FooterObject[4].SetActive(true);
            // Slot i shows ingredient id ingredientIds[i]. An id of 7, for example, picks
            // IngredientsRecipe[7] and ItemsName[7].
            FooterObject[0].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[0]];
            FooterObject[1].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[1]];
            FooterObject[2].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[2]];
            FooterObject[3].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[3]];
            FooterObject[4].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[4]];
            
            // Labels follow the mode as in Start: ItemsName for mode 1 and ItemsName2 for mode 2.
            // Any other mode keeps the previous recipe's names on the slots.
            if (LevelDataManager.ModeNumber == 1)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[0]];
                FooterObject[1].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[1]];
                FooterObject[2].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[2]];
                FooterObject[3].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[3]];
                FooterObject[4].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[4]];
            }
            else if (LevelDataManager.ModeNumber == 2)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[0]];
                FooterObject[1].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[1]];
                FooterObject[2].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[2]];
                FooterObject[3].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[3]];
                FooterObject[4].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[4]];
            }
            // Runs after the sprite assignment, so each slot is sized to its new sprite.
            FooterObject[0].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[1].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[2].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[3].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[4].GetComponent<UI2DSprite>().MakePixelPerfect();
            // Set to 0 on each fill because an earlier three- or four-ingredient recipe may have
            // shifted the row.
            FooterParent.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (LevelDataManager.MenuMaterialProductId[recipeIndex - 1].Length == 4)
        {
            FooterObject[0].SetActive(true);
            FooterObject[1].SetActive(true);
            FooterObject[2].SetActive(true);
            FooterObject[3].SetActive(true);
            // Slot 4 is hidden so it does not show the sprite left by an earlier five-ingredient
            // recipe; only the first four slots are filled.
            FooterObject[4].SetActive(false);
            FooterObject[0].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[0]];
            FooterObject[1].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[1]];
            FooterObject[2].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[2]];
            FooterObject[3].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[3]];
            if (LevelDataManager.ModeNumber == 1)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[0]];
                FooterObject[1].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[1]];
                FooterObject[2].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[2]];
                FooterObject[3].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[3]];
            }
            else if (LevelDataManager.ModeNumber == 2)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[0]];
                FooterObject[1].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[1]];
                FooterObject[2].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[2]];
                FooterObject[3].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[3]];
            }
            FooterObject[0].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[1].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[2].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[3].GetComponent<UI2DSprite>().MakePixelPerfect();
            // With four slots the row moves 70 to the right.
            FooterParent.transform.localPosition = new Vector3(70, 0, 0);
        }
        else if (LevelDataManager.MenuMaterialProductId[recipeIndex - 1].Length == 3)
        {
            // For example, ids {2, 5, 7} give slots 0 to 2 the sprites IngredientsRecipe[2], [5]
            // and [7] with matching names. Slots 3 and 4 are hidden, and the row sits at x 140.
            FooterObject[0].SetActive(true);
            FooterObject[1].SetActive(true);
            FooterObject[2].SetActive(true);
            FooterObject[3].SetActive(false);
            FooterObject[4].SetActive(false);
            FooterObject[0].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[0]];
            FooterObject[1].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[1]];
            FooterObject[2].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[2]];
            if (LevelDataManager.ModeNumber == 1)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[0]];
                FooterObject[1].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[1]];
                FooterObject[2].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[2]];
            }
            else if (LevelDataManager.ModeNumber == 2)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[0]];
                FooterObject[1].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[1]];
                FooterObject[2].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[2]];
            }
            FooterObject[0].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[1].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[2].GetComponent<UI2DSprite>().MakePixelPerfect();
            // Three slots put the row at 140, twice the four-slot shift.
            FooterParent.transform.localPosition = new Vector3(140, 0, 0);
        }
        else if (LevelDataManager.MenuMaterialProductId[recipeIndex - 1].Length == 2)
        {
            // Two-ingredient recipes keep the row at x 0, as five-ingredient ones do.
            FooterObject[0].SetActive(true);
            FooterObject[1].SetActive(true);
            FooterObject[2].SetActive(false);
            FooterObject[3].SetActive(false);
            FooterObject[4].SetActive(false);
            FooterObject[0].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[0]];
            FooterObject[1].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[1]];
            if (LevelDataManager.ModeNumber == 1)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[0]];
                FooterObject[1].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[1]];
            }
            else if (LevelDataManager.ModeNumber == 2)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[0]];
                FooterObject[1].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[1]];
            }
            FooterObject[0].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[1].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterParent.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (LevelDataManager.MenuMaterialProductId[recipeIndex - 1].Length == 1)
        {
            // A single ingredient fills only slot 0, and every other slot is hidden.
            FooterObject[0].SetActive(true);
            FooterObject[1].SetActive(false);
            FooterObject[2].SetActive(false);
            FooterObject[3].SetActive(false);
            FooterObject[4].SetActive(false);
            FooterObject[0].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[0]];
            if (LevelDataManager.ModeNumber == 1)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[0]];
            }
            else if (LevelDataManager.ModeNumber == 2)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[0]];
            }
            FooterObject[0].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterParent.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Opens the same pop-up from a 1-based food number: 2 shows MainRecipe[1] and the ingredients
    /// in MenuMaterialProductId[1]. No underscore name or tutorial override is involved here.
    /// </summary>
    public void RecipeItemFromCharScript(int foodIndex)
    {
        // The pause is set before the pop-up opens. Only CloseButtonOnPopUp puts the scale back to
        // 1, and only when Panel_RecipePrompt is inactive.
        Time.timeScale = 0;
        Panel_RecipePopUp.SetActive(true);
        HeaderObject.GetComponent<UI2DSprite>().sprite2D = MainRecipe[foodIndex - 1];

        int[] ingredientIds = LevelDataManager.MenuMaterialProductId[foodIndex - 1];
        // Uses the same length-driven branches as RecipeItem: slot count, sprites, mode-based
        // labels, MakePixelPerfect, and a row offset of 0, 70 or 140.
        if (LevelDataManager.MenuMaterialProductId[foodIndex - 1].Length == 5)
        {
            FooterObject[0].SetActive(true);
            FooterObject[1].SetActive(true);
            FooterObject[2].SetActive(true);
            FooterObject[3].SetActive(true);
            FooterObject[4].SetActive(true);
            FooterObject[0].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[0]];
            FooterObject[1].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[1]];
            FooterObject[2].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[2]];
            FooterObject[3].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[3]];
            FooterObject[4].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[4]];

            if (LevelDataManager.ModeNumber == 1)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[0]];
                FooterObject[1].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[1]];
                FooterObject[2].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[2]];
                FooterObject[3].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[3]];
                FooterObject[4].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[4]];
            }
            else if (LevelDataManager.ModeNumber == 2)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[0]];
                FooterObject[1].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[1]];
                FooterObject[2].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[2]];
                FooterObject[3].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[3]];
                FooterObject[4].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[4]];
            }
            // MakePixelPerfect comes after the sprite assignment so each slot takes its new
            // sprite's size.
            FooterObject[0].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[1].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[2].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[3].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[4].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterParent.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (LevelDataManager.MenuMaterialProductId[foodIndex - 1].Length == 4)
        {
            FooterObject[0].SetActive(true);
            FooterObject[1].SetActive(true);
            FooterObject[2].SetActive(true);
            FooterObject[3].SetActive(true);
            FooterObject[4].SetActive(false);
            FooterObject[0].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[0]];
            FooterObject[1].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[1]];
            FooterObject[2].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[2]];
            FooterObject[3].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[3]];
            if (LevelDataManager.ModeNumber == 1)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[0]];
                FooterObject[1].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[1]];
                FooterObject[2].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[2]];
                FooterObject[3].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[3]];
            }
            else if (LevelDataManager.ModeNumber == 2)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[0]];
                FooterObject[1].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[1]];
                FooterObject[2].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[2]];
                FooterObject[3].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[3]];
            }
            FooterObject[0].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[1].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[2].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[3].GetComponent<UI2DSprite>().MakePixelPerfect();
            // Four slots shift the row to x 70, the same value RecipeItem uses.
            FooterParent.transform.localPosition = new Vector3(70, 0, 0);
        }
        else if (LevelDataManager.MenuMaterialProductId[foodIndex - 1].Length == 3)
        {
            FooterObject[0].SetActive(true);
            FooterObject[1].SetActive(true);
            FooterObject[2].SetActive(true);
            FooterObject[3].SetActive(false);
            FooterObject[4].SetActive(false);
            FooterObject[0].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[0]];
            FooterObject[1].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[1]];
            FooterObject[2].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[2]];
            if (LevelDataManager.ModeNumber == 1)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[0]];
                FooterObject[1].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[1]];
                FooterObject[2].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[2]];
            }
            else if (LevelDataManager.ModeNumber == 2)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[0]];
                FooterObject[1].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[1]];
                FooterObject[2].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[2]];
            }
            FooterObject[0].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[1].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[2].GetComponent<UI2DSprite>().MakePixelPerfect();
            // Three slots shift the row to x 140, the same value RecipeItem uses.
            FooterParent.transform.localPosition = new Vector3(140, 0, 0);
        }
        else if (LevelDataManager.MenuMaterialProductId[foodIndex - 1].Length == 2)
        {
            FooterObject[0].SetActive(true);
            FooterObject[1].SetActive(true);
            FooterObject[2].SetActive(false);
            FooterObject[3].SetActive(false);
            FooterObject[4].SetActive(false);
            FooterObject[0].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[0]];
            FooterObject[1].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[1]];
            if (LevelDataManager.ModeNumber == 1)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[0]];
                FooterObject[1].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[1]];
            }
            else if (LevelDataManager.ModeNumber == 2)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[0]];
                FooterObject[1].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[1]];
            }
            FooterObject[0].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterObject[1].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterParent.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (LevelDataManager.MenuMaterialProductId[foodIndex - 1].Length == 1)
        {
            FooterObject[0].SetActive(true);
            FooterObject[1].SetActive(false);
            FooterObject[2].SetActive(false);
            FooterObject[3].SetActive(false);
            FooterObject[4].SetActive(false);
            FooterObject[0].GetComponent<UI2DSprite>().sprite2D = IngredientsRecipe[ingredientIds[0]];
            if (LevelDataManager.ModeNumber == 1)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName[ingredientIds[0]];
            }
            else if (LevelDataManager.ModeNumber == 2)
            {
                FooterObject[0].transform.FindChild("Label").GetComponent<UILabel>().text = ShopScript.ItemsName2[ingredientIds[0]];
            }
            FooterObject[0].GetComponent<UI2DSprite>().MakePixelPerfect();
            FooterParent.transform.localPosition = new Vector3(0, 0, 0);
        }
        // On the first view through this path, moves the tutorial counter from 0 to 10. Any other
        // value is left alone, and CloseButtonOnPopUp then finds it non-zero and keeps it.
        if (LevelDataManager.level_tutorial_value == 0)
        {
            LevelDataManager.level_tutorial_value = 10;
        }
    }
}
