/*
 * Drives a restock panel, a recipe prompt, a new-recipe popup and the coin and tip markers at the
 * table seats. OnPhoneCallingButt fills one panel slot per FoodBox entry from LevelDataManager's
 * lock, count and capacity arrays, reloading the first two from PlayerPrefs when saved copies
 * exist. OnRecipeButton pauses the game by setting Time.timeScale to 0. CloseButtonOnRecipePrompt
 * and OnPhoneCloseButton set it back to 1. The nr field is shared state: NewRecipeMethodCalling
 * stores the popup it creates there, and OnNewRecipeOkButton destroys it.
 */
using System;
using UnityEngine;

public partial class NewGamePlay2 : MonoBehaviour
{
	/// <summary>
	/// Rebuilds every slot's icon, count label and background fade from the lock, count and
	/// capacity arrays, which must already be in memory.
	/// </summary>
	private void OnPhoneCallingButt(int val)
	{
		// totalFood holds each slot's capacity and is read at the same index as the current count.
		int[] totalFood = LevelDataManager.TotalFoodTextValue2;
		// Saved lock and count arrays replace the in-memory ones only when their keys exist;
		// otherwise the current values are shown.
		if (PlayerPrefs.HasKey("FoodLockValue2"))
		{
			LevelDataManager.FoodLockValue2 = PlayerPrefsX.GetIntArray("FoodLockValue2");
		}
		if (PlayerPrefs.HasKey("FoodTextValue2"))
		{
			LevelDataManager.FoodTextValue2 = PlayerPrefsX.GetIntArray("FoodTextValue2");
		}
		LevelDataManager.Logger("LevelDataManager.FoodLockValue2 " + LevelDataManager.FoodLockValue2.Length);
		int boxIndex = 0;
		// FoodLockValue2, FoodTextValue2 and totalFood are indexed by the same boxIndex. Each must be
		// at least as long as FoodBox, or this loop throws.
		while (boxIndex < FoodBox.Length)
		{
			// Slots are split into three rows by index: 0–6 under "uppertitle_1", 7–13 under
			// "uppertitle_2" and 14 and above under "uppertitle_3". For example, boxIndex 9
			// resolves to "uppertitle_2/9/Bg/icon".
			if (boxIndex < 7)
			{
				// A lock value of 1 means unlocked, which shows the food sprite and its count; any
				// other value shows a question mark with no label.
				if (LevelDataManager.FoodLockValue2[boxIndex] == 1)
				{
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg/icon").GetComponent<UI2DSprite>().sprite2D = FoodBox[boxIndex].GetComponent<UI2DSprite>().sprite2D;
					// The sprite is resized to its native size first, and the scale set after it
					// shrinks the icon; slot 3 gets 0.7 and the rest of this row get 0.8.
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg/icon").GetComponent<UI2DSprite>().MakePixelPerfect();
					if (boxIndex == 3)
					{
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg/icon").transform.localScale = new Vector3(0.7f, 0.7f, 1f);
					}
					else
					{
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg/icon").transform.localScale = new Vector3(0.8f, 0.8f, 1f);
					}
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg/Label").gameObject.SetActive(true);
					// A nonzero ItemReffiledNotWork2 replaces the "count/capacity" text with
					// "Full", but the fade below still follows the real count.
					if (LevelDataManager.ItemReffiledNotWork2 == 0)
					{
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg/Label").GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[boxIndex].ToString() + "/" + totalFood[boxIndex].ToString();
					}
					else
					{
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg/Label").GetComponent<UILabel>().text = "Full";
					}
					// A full slot (for example 5/5) fades its background from opaque to half
					// alpha, and any other slot fades back up to opaque. The tween is reset before
					// from and to are set, so PlayForward starts from the new start value.
					if (LevelDataManager.FoodTextValue2[boxIndex] == totalFood[boxIndex])
					{
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().ResetToBeginning();
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().from = 1f;
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().to = 0.5f;
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().PlayForward();
					}
					else
					{
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().ResetToBeginning();
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().from = 0.5f;
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().to = 1f;
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().PlayForward();
					}
				}
				else
				{
					// Locked slots get the placeholder sprite at scale 1 and a hidden label, so no
					// count is shown for them.
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg/icon").GetComponent<UI2DSprite>().sprite2D = QuestionMark;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg/icon").GetComponent<UI2DSprite>().MakePixelPerfect();
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg/icon").transform.localScale = new Vector3(1f, 1f, 1f);
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex + "/Bg/Label").gameObject.SetActive(false);
				}
			}
			else if (boxIndex > 6 && boxIndex < 14)
			{
				if (LevelDataManager.FoodLockValue2[boxIndex] == 1)
				{
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg/icon").GetComponent<UI2DSprite>().sprite2D = FoodBox[boxIndex].GetComponent<UI2DSprite>().sprite2D;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg/icon").GetComponent<UI2DSprite>().MakePixelPerfect();
					// In this row, slots 7, 9 and 10 use the smaller 0.7 scale.
					if (boxIndex == 7 || boxIndex == 9 || boxIndex == 10)
					{
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg/icon").transform.localScale = new Vector3(0.7f, 0.7f, 1f);
					}
					else
					{
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg/icon").transform.localScale = new Vector3(0.8f, 0.8f, 1f);
					}
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg/Label").gameObject.SetActive(true);
					if (LevelDataManager.ItemReffiledNotWork2 == 0)
					{
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg/Label").GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[boxIndex].ToString() + "/" + totalFood[boxIndex].ToString();
					}
					else
					{
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg/Label").GetComponent<UILabel>().text = "Full";
					}
					if (LevelDataManager.FoodTextValue2[boxIndex] == totalFood[boxIndex])
					{
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().ResetToBeginning();
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().from = 1f;
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().to = 0.5f;
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().PlayForward();
					}
					else
					{
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().ResetToBeginning();
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().from = 0.5f;
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().to = 1f;
						Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().PlayForward();
					}
				}
				else
				{
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg/icon").GetComponent<UI2DSprite>().sprite2D = QuestionMark;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg/icon").GetComponent<UI2DSprite>().MakePixelPerfect();
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg/icon").transform.localScale = new Vector3(1f, 1f, 1f);
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex + "/Bg/Label").gameObject.SetActive(false);
				}
			}
			else if (LevelDataManager.FoodLockValue2[boxIndex] == 1)
			{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg/icon").GetComponent<UI2DSprite>().sprite2D = FoodBox[boxIndex].GetComponent<UI2DSprite>().sprite2D;
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg/icon").GetComponent<UI2DSprite>().MakePixelPerfect();
				// In this row, slots 17, 18 and 20 use the smaller 0.7 scale.
				if (boxIndex == 17 || boxIndex == 18 || boxIndex == 20)
				{
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg/icon").transform.localScale = new Vector3(0.7f, 0.7f, 1f);
				}
				else
				{
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg/icon").transform.localScale = new Vector3(0.8f, 0.8f, 1f);
				}
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg/Label").gameObject.SetActive(true);
				if (LevelDataManager.ItemReffiledNotWork2 == 0)
				{
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg/Label").GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[boxIndex].ToString() + "/" + totalFood[boxIndex].ToString();
				}
				else
				{
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg/Label").GetComponent<UILabel>().text = "Full";
				}
				if (LevelDataManager.FoodTextValue2[boxIndex] == totalFood[boxIndex])
				{
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().ResetToBeginning();
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().from = 1f;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().to = 0.5f;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().PlayForward();
				}
				else
				{
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().ResetToBeginning();
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().from = 0.5f;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().to = 1f;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg").GetComponent<TweenAlpha>().PlayForward();
				}
			}
			else
			{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg/icon").GetComponent<UI2DSprite>().sprite2D = QuestionMark;
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg/icon").GetComponent<UI2DSprite>().MakePixelPerfect();
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg/icon").transform.localScale = new Vector3(1f, 1f, 1f);
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex + "/Bg/Label").gameObject.SetActive(false);
			}
			boxIndex++;
		}
	}

	/// <summary>
	/// Closing clears any chosen delivery (-1), zeroes both prices and their labels, and resumes
	/// the game at normal speed.
	/// </summary>
	public void OnPhoneCloseButton()
	{
		soundManager.ButtonSoundPlay();
		Panel_LevelBurgerFree.SetActive(false);
		LevelDataManager.WhichDeliveryPerform = -1;
		freeprice = 0;
		expressprice = 0;
		ExpressLabel.GetComponent<UILabel>().text = "0";
		FreeLabel.GetComponent<UILabel>().text = "0";
		Time.timeScale = 1f;
	}

	public void OnRecipeButton()
	{
		soundManager.ButtonSoundPlay();
		// Freezes game time while the recipe prompt is open.
		Time.timeScale = 0f;
		Panel_RecipePrompt.SetActive(true);
		// The tutorial step is hidden by default and is shown again only on the tutorial path
		// below.
		Panel_RecipePrompt.transform.FindChild("Panel_tutorial/TutorialStep").transform.gameObject.SetActive(false);
		// The tutorial step appears only when level_tutorial_value is 1 and
		// third_level_tutorial_value is 0.
		if (LevelDataManager.level_tutorial_value == 1 && LevelDataManager.third_level_tutorial_value == 0)
		{
			// setUseEstimatedTime lets the delayed call run even though timeScale is 0. The
			// callback pauses time again, swaps the TutorialOn overlay for the tutorial step, and
			// raises AllButtons[0] to depth 5 so it draws above the overlay.
			LeanTween.delayedCall(TutorialOn.gameObject, 0f, delegate
			{
				Time.timeScale = 0f;
				TutorialOn.SetActive(false);
				Panel_RecipePrompt.transform.FindChild("Panel_tutorial/TutorialStep").transform.gameObject.SetActive(true);
				AllButtons[0].GetComponent<UI2DSprite>().depth = 5;
			}).setUseEstimatedTime(useEstimatedTime: true);
		}
	}

	public void CloseButtonOnRecipePrompt()
	{
		soundManager.ButtonSoundPlay();
		// Undoes the pause set in OnRecipeButton.
		Time.timeScale = 1f;
		Panel_RecipePrompt.SetActive(false);
	}

	/// <summary>
	/// Spawns a new-recipe popup that shows MenuMaterial[ImageIndex]. nr keeps only the newest
	/// popup, which OnNewRecipeOkButton destroys.
	/// </summary>
	public void NewRecipeMethodCalling(int ImageIndex)
	{
		nr = (UnityEngine.Object.Instantiate(NewRecipeObject, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject);
		nr.gameObject.transform.FindChild("NewRecipeUnlocked/Image").GetComponent<SpriteRenderer>().sprite = MenuMaterial[ImageIndex];
		// For image indices below 18, the image is moved to local position (0.5, 1.5); indices 18
		// and up keep the prefab's position.
		if (ImageIndex < 18)
		{
			nr.gameObject.transform.FindChild("NewRecipeUnlocked/Image").transform.localPosition = new Vector3(0.5f, 1.5f, 0f);
		}
		// Assigning a parent keeps the world transform, so the local scale is reset to 1 to match
		// the dialog panel's scale.
		nr.transform.parent = Panel_Dialog.transform;
		nr.transform.localScale = new Vector3(1f, 1f, 1f);
		// Sends the OK button's message to this object, where the popup's dismissal is handled.
		nr.transform.FindChild("NewRecipeUnlocked/OkButton").GetComponent<UIButtonMessage>().target = base.gameObject;
		soundManager.NewItemUnlockSoundPlay();
	}

	public void OnNewRecipeOkButton()
	{
		LevelDataManager.Logger("nr value");
		// Unity's overloaded == treats a destroyed object as null. A second press after the popup
		// is gone therefore skips Destroy, although nr itself is not cleared.
		if (nr != null)
		{
			LevelDataManager.Logger("destroy nr value");
			UnityEngine.Object.Destroy(nr);
		}
		LevelDataManager.Logger("outer nr value");
		soundManager.ButtonSoundPlay();
	}

	/// <summary>
	/// Hides all six coin markers and all six tip markers. Both arrays need at least six entries.
	/// </summary>
	private void SetDeActivateCoinsOnTable()
	{
		CoinsOnTable[0].SetActive(false);
		CoinsOnTable[1].SetActive(false);
		CoinsOnTable[2].SetActive(false);
		CoinsOnTable[3].SetActive(false);
		CoinsOnTable[4].SetActive(false);
		CoinsOnTable[5].SetActive(false);
		TipOnCustomer[0].SetActive(false);
		TipOnCustomer[1].SetActive(false);
		TipOnCustomer[2].SetActive(false);
		TipOnCustomer[3].SetActive(false);
		TipOnCustomer[4].SetActive(false);
		TipOnCustomer[5].SetActive(false);
	}

	/// <summary>
	/// Moves each hidden coin and tip back to its seat's x position, while visible ones stay where
	/// they are. Coin heights vary by seat: 50 for seats 0 and 5, 45 for seat 2 and 35 for the
	/// others. Tips sit at 110, so a hidden coin at seat 2 returns to (seatPositions[2].x, 45).
	/// </summary>
	private void ResetCoinsOnTable()
	{
		if (!CoinsOnTable[0].activeSelf)
		{
			CoinsOnTable[0].transform.localPosition = new Vector3(seatPositions[0].x, 50f, 0f);
		}
		if (!CoinsOnTable[1].activeSelf)
		{
			CoinsOnTable[1].transform.localPosition = new Vector3(seatPositions[1].x, 35f, 0f);
		}
		if (!CoinsOnTable[2].activeSelf)
		{
			CoinsOnTable[2].transform.localPosition = new Vector3(seatPositions[2].x, 45f, 0f);
		}
		if (!CoinsOnTable[3].activeSelf)
		{
			CoinsOnTable[3].transform.localPosition = new Vector3(seatPositions[3].x, 35f, 0f);
		}
		if (!CoinsOnTable[4].activeSelf)
		{
			CoinsOnTable[4].transform.localPosition = new Vector3(seatPositions[4].x, 35f, 0f);
		}
		if (!CoinsOnTable[5].activeSelf)
		{
			CoinsOnTable[5].transform.localPosition = new Vector3(seatPositions[5].x, 50f, 0f);
		}
		// Tip markers use one height, 110, for every seat.
		if (!TipOnCustomer[0].activeSelf)
		{
			TipOnCustomer[0].transform.localPosition = new Vector3(seatPositions[0].x, 110f, 0f);
		}
		if (!TipOnCustomer[1].activeSelf)
		{
			TipOnCustomer[1].transform.localPosition = new Vector3(seatPositions[1].x, 110f, 0f);
		}
		if (!TipOnCustomer[2].activeSelf)
		{
			TipOnCustomer[2].transform.localPosition = new Vector3(seatPositions[2].x, 110f, 0f);
		}
		if (!TipOnCustomer[3].activeSelf)
		{
			TipOnCustomer[3].transform.localPosition = new Vector3(seatPositions[3].x, 110f, 0f);
		}
		if (!TipOnCustomer[4].activeSelf)
		{
			TipOnCustomer[4].transform.localPosition = new Vector3(seatPositions[4].x, 110f, 0f);
		}
		if (!TipOnCustomer[5].activeSelf)
		{
			TipOnCustomer[5].transform.localPosition = new Vector3(seatPositions[5].x, 110f, 0f);
		}
	}
}
