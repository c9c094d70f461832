/*
 * Drives the restock panel: OnPhoneButton pauses the game and opens it with nothing chosen.
 * OnPlusButtonClick picks one food index, stores it in LevelDataManager.WhichDeliveryPerform and
 * prices the missing stock. OnExpressButton or OnFreeButton then charge that price, fill the stock
 * and start a delivery. WhichDeliveryPerform is the shared selection, with -1 meaning none, and
 * cash, stock, tutorial flags and achievement counters go to PlayerPrefs as soon as they change.
 * While level_tutorial_value is 1 and second_level_tutorial_value is 0, a guided path steers the
 * player to one of the first three boxes and then to the free button.
 */
using UnityEngine;

public partial class NewGamePlay : MonoBehaviour {

	/// <summary>
	/// Handles a tap on a food box's plus button, with go as the tapped widget. With nothing
	/// selected it first reopens the panel through OnPhoneButton, which clears any earlier choice.
	/// Otherwise it warns that a restock is running and carries on, but while the check mark is
	/// showing, the test further down leaves the choice as it is.
	/// </summary>
	void OnPlusButtonClick(GameObject go)
	{
		if(LevelDataManager.WhichDeliveryPerform == -1)
		{
			OnPhoneButton();
		}
		else
		{
		    GameObject instantiateTextObject = Instantiate(TextFlyZone, new Vector3 (0, -650, 0), Quaternion.identity) as GameObject;
			instantiateTextObject.transform.parent = Panel_Dialog.transform;
			instantiateTextObject.transform.localScale = Vector3.one;
			instantiateTextObject.GetComponent<PopupAchievement> ().ShowPopup ("Another Restocking In Progress...", 0.5f, 0.5f);	
			soundManager.LockFoodSoundPlay();
		}
		// The parent's name must hold a 1-based number after its first underscore; v[1] is that
		// number as text, so a parent name ending in _5 gives app "5".
		string s = go.gameObject.transform.parent.name;
		string[] v = s.Split('_');
		string app = v[1];
		// During the second tutorial the tapped box is ignored and the choice is forced to the
		// tutorial's box. The arrow moves onto the free button and its collider is set to call
		// OnFreeButton, so the next step is buying that item.
		if(LevelDataManager.level_tutorial_value == 1 && LevelDataManager.second_level_tutorial_value == 0)
		{
			// The box index is 0-based while the tapped name is 1-based, as the decrement below expects.
			app = (SecTutWhichFoodBox + 1).ToString();
		   Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
		   Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localPosition = new Vector3(-125,-90, 0);
		   Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent/TutCusCollider").GetComponent<UIButtonMessage>().functionName = "OnFreeButton";
		   Panel_LevelBurgerFree.transform.FindChild("TutorialStep/TutBox/TutLabel").GetComponent<UILabel>().text = "Tap on the free button to add the selected items in mentioned amount";
		   SecondTweenForTutBoxAndGirl (Panel_LevelBurgerFree.transform.FindChild ("TutorialStep/TutBox").gameObject, Panel_LevelBurgerFree.transform.FindChild ("TutorialStep/Girl").gameObject, true);
		   go = Panel_LevelBurgerFree.transform.FindChild ("uppertitle_1/" + SecTutWhichFoodBox.ToString () + "/Bg").gameObject;
		   LevelDataManager.Logger ("level tut  2" + go.gameObject.transform.parent.name);
		}
		int[] TotAmount = LevelDataManager.TotalFoodTextValue;
		// Convert.ToInt32 throws on text that is not a number, so app must hold digits by this
		// point.
		int realapp = System.Convert.ToInt32(app);
		LevelDataManager.AnyActionPerformForEnergy = 1;
		// realapp is the 0-based food index used for every array below and for FoodBox, so app "5"
		// gives 4.
		realapp--;

		// The Bg widget is looked up under the row that holds the index: uppertitle_1 has children
		// 0 to 6, uppertitle_2 has 7 to 13 and uppertitle_3 has 14 to 20, each named by its
		// 0-based index. Index 9 finds uppertitle_2/9/Bg, and an index outside 0 to 20 keeps go as
		// it was.
		if(realapp >= 0 && realapp < 7)
		{	
				go = Panel_LevelBurgerFree.transform.FindChild ("uppertitle_1/" + realapp.ToString () + "/Bg").gameObject;
		}
		else
			if(realapp >= 7 && realapp < 14)
		{
				go = Panel_LevelBurgerFree.transform.FindChild ("uppertitle_2/" + realapp.ToString () + "/Bg").gameObject;
		}
		else
			if(realapp >= 14 && realapp < 21)
		{
				go = Panel_LevelBurgerFree.transform.FindChild ("uppertitle_3/" + realapp.ToString () + "/Bg").gameObject;
		}

		soundManager.FoodAddSoundPlay();
		
		if(app != string.Empty)
		{
			// A box that is already full (current equals total), or any tap while the check mark
			// is shown, makes no selection and leaves WhichDeliveryPerform unchanged.
			if(LevelDataManager.FoodTextValue[realapp] != TotAmount[realapp] && !CheckMark.activeSelf)
			{
				CheckMark.SetActive(true);
				CheckMark.transform.parent = go.gameObject.transform.parent.transform;	
				CheckMark.transform.localPosition = go.gameObject.transform.localPosition;			
					// Both prices charge FoodPrice per missing unit, and express adds 15% and
					// rounds. With price 2, total 10 and current 4, 6 units are missing, so free
					// is 12 and express is RoundToInt(12 + 1.8) = 14.
					expressprice = Mathf.RoundToInt((LevelDataManager.FoodPrice[realapp]*(TotAmount[realapp]- LevelDataManager.FoodTextValue[realapp]))+((LevelDataManager.FoodPrice[realapp]*(TotAmount[realapp]- LevelDataManager.FoodTextValue[realapp]))*0.15f));
					freeprice = LevelDataManager.FoodPrice[realapp]*(TotAmount[realapp]- LevelDataManager.FoodTextValue[realapp]);

				ExpressLabel.GetComponent<UILabel>().text = expressprice.ToString();
				FreeLabel.GetComponent<UILabel>().text = freeprice.ToString();
				// Storing the index is what lets the express and free buttons act and makes the
				// phone button refuse to reopen the panel.
				LevelDataManager.WhichDeliveryPerform = realapp;

			}
		}
		else
		{
			// Clears the choice and both prices, so the buy buttons report that no item is
			// selected.
			CheckMark.SetActive(false);
			LevelDataManager.WhichDeliveryPerform = -1;	
			freeprice = 0;
			expressprice = 0;

			ExpressLabel.GetComponent<UILabel>().text = "0";
			FreeLabel.GetComponent<UILabel>().text = "0";
		}

	}
	/// <summary>
	/// Buys the selected restock by express delivery. Cash must be strictly greater than the price,
	/// so having exactly enough is refused and the shop's coin offer opens instead. On success the
	/// game is unpaused and the express panel starts with the price. isFreeDeliveryInProgress is
	/// set on this path as well.
	/// </summary>
	public void OnExpressButton()
	{
		if(LevelDataManager.WhichDeliveryPerform != -1)
		{
			int price = expressprice;
			if(price < LevelDataManager.TotalCash)
			{
				Panel_LevelBurgerFree.SetActive(false);
				Time.timeScale = 1;

                soundManager.ExpressDeliverySoundPlay();

				Panel_ExpressDelivery.SetActive(true);
				Panel_ExpressDelivery.GetComponent<ExpressDeliveryScript>().StartFromHere(price);
				LevelDataManager.isFreeDeliveryInProgress = true;
				LevelDataManager.TotalCash -= price;
				LevelDataManager.Logger("after cutting LevelDataManager.TotalCash " + LevelDataManager.TotalCash);
				// FoodBox uses the same 0-based food index; this hides that box's PlusObject
				// child.
				FoodBox[LevelDataManager.WhichDeliveryPerform].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
				PlayerPrefs.SetInt("Total_Cash",LevelDataManager.TotalCash);
				// The paid stock is saved at once, so leaving the day before the delivery ends keeps it.
				LevelDataManager.FoodTextValue[LevelDataManager.WhichDeliveryPerform] = LevelDataManager.TotalFoodTextValue[LevelDataManager.WhichDeliveryPerform];
				PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
				// A counter only counts up while it is between 0 and its cap: 25, 100, 250, 100,
				// 750 and 2000 for slots 23, 24, 25, 28, 29 and 30. AchiMentValueArray gets the
				// same increment with no cap check of its own, and both arrays are saved after
				// each step. Express counts toward slots 23 to 25 as well as the slots 28 to 30
				// that free delivery also counts.
				if(LevelDataManager.ValueArray[23] >= 0 && LevelDataManager.ValueArray[23] < 25)
				{
					LevelDataManager.ValueArray[23]++;
					PlayerPrefsX.SetIntArray("AchievementValueArray",LevelDataManager.ValueArray);
					LevelDataManager.AchiMentValueArray[23]++;
					PlayerPrefsX.SetIntArray("AchiMentValueArray",LevelDataManager.AchiMentValueArray);
				}

				if(LevelDataManager.ValueArray[24] >= 0 && LevelDataManager.ValueArray[24] < 100)
				{
					LevelDataManager.ValueArray[24]++;
					PlayerPrefsX.SetIntArray("AchievementValueArray",LevelDataManager.ValueArray);
					LevelDataManager.AchiMentValueArray[24]++;
					PlayerPrefsX.SetIntArray("AchiMentValueArray",LevelDataManager.AchiMentValueArray);
				}
				if(LevelDataManager.ValueArray[25] >= 0 && LevelDataManager.ValueArray[25] < 250)
				{
					LevelDataManager.ValueArray[25]++;
					PlayerPrefsX.SetIntArray("AchievementValueArray",LevelDataManager.ValueArray);	
					LevelDataManager.AchiMentValueArray[25]++;
					PlayerPrefsX.SetIntArray("AchiMentValueArray",LevelDataManager.AchiMentValueArray);
				}
				if(LevelDataManager.ValueArray[28] >= 0 && LevelDataManager.ValueArray[28] < 100)
				{
					LevelDataManager.ValueArray[28]++;
					PlayerPrefsX.SetIntArray("AchievementValueArray",LevelDataManager.ValueArray);
					LevelDataManager.AchiMentValueArray[28]++;
					PlayerPrefsX.SetIntArray("AchiMentValueArray",LevelDataManager.AchiMentValueArray);
				}
				if(LevelDataManager.ValueArray[29] >= 0 && LevelDataManager.ValueArray[29] < 750)
				{
					LevelDataManager.ValueArray[29]++;
					PlayerPrefsX.SetIntArray("AchievementValueArray",LevelDataManager.ValueArray);	
					LevelDataManager.AchiMentValueArray[29]++;
					PlayerPrefsX.SetIntArray("AchiMentValueArray",LevelDataManager.AchiMentValueArray);
				}
				if(LevelDataManager.ValueArray[30] >= 0 && LevelDataManager.ValueArray[30] < 2000)
				{
					LevelDataManager.ValueArray[30]++;
					PlayerPrefsX.SetIntArray("AchievementValueArray",LevelDataManager.ValueArray);	
					LevelDataManager.AchiMentValueArray[30]++;
					PlayerPrefsX.SetIntArray("AchiMentValueArray",LevelDataManager.AchiMentValueArray);
				}
			}
			else
			{
				// Too little cash hands over to the ShopScript on an active object that must be
				// named ShopParent.
				GameObject.Find("ShopParent").GetComponent<ShopScript>().MoreCoinsOnLevelRefill();
			}
		}
		else
		{
		    // Without a selection nothing is charged; only a popup and a sound play.
		    GameObject instantiateTextObject = Instantiate(TextFlyZone, new Vector3 (0, -650, 0), Quaternion.identity) as GameObject;
			instantiateTextObject.transform.parent = Panel_Dialog.transform;
			instantiateTextObject.transform.localScale = Vector3.one;
			instantiateTextObject.GetComponent<PopupAchievement> ().ShowPopup ("No Item Selected", 0.5f, 0.5f);	
			soundManager.LockFoodSoundPlay();
		}

	}
	/// <summary>
	/// Buys the selected restock by the slower free delivery, at freeprice, with the same
	/// strictly-greater cash rule as express. Instead of a separate panel it turns on the box's
	/// ClockBase and starts its ClockFillScript with 8, the food index and the price.
	/// </summary>
	public void OnFreeButton()
	{
		if(LevelDataManager.WhichDeliveryPerform != -1)
		{
			int price = freeprice;
			if(price < LevelDataManager.TotalCash)
			{
				Panel_LevelBurgerFree.SetActive(false);
				Time.timeScale = 1;

                soundManager.FreeDeliverySoundPlay();

				FoodBox[LevelDataManager.WhichDeliveryPerform].transform.FindChild("ClockBase").transform.gameObject.SetActive(true);
				FoodBox[LevelDataManager.WhichDeliveryPerform].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
				FoodBox[LevelDataManager.WhichDeliveryPerform].transform.FindChild("ClockBase").GetComponent<ClockFillScript>().CallFillToAnimate(8,LevelDataManager.WhichDeliveryPerform,price);
				LevelDataManager.isFreeDeliveryInProgress = true;
				LevelDataManager.TotalCash -= price;
				PlayerPrefs.SetInt("Total_Cash",LevelDataManager.TotalCash);
				// The paid stock is saved at once, so leaving the day before the delivery ends keeps it.
				LevelDataManager.FoodTextValue[LevelDataManager.WhichDeliveryPerform] = LevelDataManager.TotalFoodTextValue[LevelDataManager.WhichDeliveryPerform];
				PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
				// A hint shows the first time a free delivery succeeds. Its flag is saved before
				// the popup, so once stored it is not shown again.
				if(LevelDataManager.fifth_level_tutorial_value == 0)
				{
					LevelDataManager.fifth_level_tutorial_value = 1;
					PlayerPrefs.SetInt("fifth_level_tutorial_value",LevelDataManager.fifth_level_tutorial_value);
					GameObject instantiateTextObject = Instantiate(TextFlyZone_Long, new Vector3 (0, -650, 0), Quaternion.identity) as GameObject;
					instantiateTextObject.transform.parent = Panel_Dialog.transform;
					instantiateTextObject.transform.localScale = Vector3.one;
					instantiateTextObject.GetComponent<PopupAchievement> ().ShowPopup ("Free stocking up will cost you less than the express but it will take more time to refill.", 0.5f, 3.5f);	
					soundManager.LockFoodSoundPlay();
				}

				// Free delivery counts only toward slots 28 to 30, with the same caps and saving
				// as express.
				if(LevelDataManager.ValueArray[28] >= 0 && LevelDataManager.ValueArray[28] < 100)
				{
					LevelDataManager.ValueArray[28]++;
					PlayerPrefsX.SetIntArray("AchievementValueArray",LevelDataManager.ValueArray);
					LevelDataManager.AchiMentValueArray[28]++;
					PlayerPrefsX.SetIntArray("AchiMentValueArray",LevelDataManager.AchiMentValueArray);
				}
				if(LevelDataManager.ValueArray[29] >= 0 && LevelDataManager.ValueArray[29] < 750)
				{
					LevelDataManager.ValueArray[29]++;
					PlayerPrefsX.SetIntArray("AchievementValueArray",LevelDataManager.ValueArray);	
					LevelDataManager.AchiMentValueArray[29]++;
					PlayerPrefsX.SetIntArray("AchiMentValueArray",LevelDataManager.AchiMentValueArray);
				}
				if(LevelDataManager.ValueArray[30] >= 0 && LevelDataManager.ValueArray[30] < 2000)
				{
					LevelDataManager.ValueArray[30]++;
					PlayerPrefsX.SetIntArray("AchievementValueArray",LevelDataManager.ValueArray);	
					LevelDataManager.AchiMentValueArray[30]++;
					PlayerPrefsX.SetIntArray("AchiMentValueArray",LevelDataManager.AchiMentValueArray);
				}
			}
			else
			{
				GameObject.Find("ShopParent").GetComponent<ShopScript>().MoreCoinsOnLevelRefill();
			}
		}
		else
		{
		    GameObject instantiateTextObject = Instantiate(TextFlyZone, new Vector3 (0, -650, 0), Quaternion.identity) as GameObject;
			instantiateTextObject.transform.parent = Panel_Dialog.transform;
			instantiateTextObject.transform.localScale = Vector3.one;
			instantiateTextObject.GetComponent<PopupAchievement> ().ShowPopup ("No Item Selected", 0.5f, 0.5f);	
			soundManager.LockFoodSoundPlay();
		}
		// Runs after every outcome above, including no selection or too little cash, so tapping
		// free during the second tutorial always marks that tutorial done and saves it.
		if(LevelDataManager.level_tutorial_value == 1 && LevelDataManager.second_level_tutorial_value == 0)
		{
			LevelDataManager.second_level_tutorial_value = 1;
			PlayerPrefs.SetInt("second_level_tutorial_value",LevelDataManager.second_level_tutorial_value);

		}

	}
	/// <summary>
	/// Opens the restock panel. While a selection or restock is recorded (WhichDeliveryPerform is
	/// not -1) it only shows a popup. Otherwise it pauses with timeScale 0, which a successful
	/// express or free purchase sets back to 1. It also resets the selection, prices and labels, so
	/// each opening starts with nothing chosen.
	/// </summary>
	public void OnPhoneButton()
	{
		if(LevelDataManager.WhichDeliveryPerform != -1)
		{	
		    GameObject instantiateTextObject = Instantiate(TextFlyZone, new Vector3 (0, -650, 0), Quaternion.identity) as GameObject;
			instantiateTextObject.transform.parent = Panel_Dialog.transform;
			instantiateTextObject.transform.localScale = Vector3.one;
			instantiateTextObject.GetComponent<PopupAchievement> ().ShowPopup ("Another Restocking In Progress...", 0.5f, 0.5f);	
			soundManager.LockFoodSoundPlay();
		}
		else
		{
		    // Random.Range with ints excludes the upper bound, so the tutorial box is 0, 1 or 2.
		    // The tutorial branch below hides TutorialOn, so a later call while the tutorial is
		    // pending, such as the one OnPlusButtonClick makes, picks the box again.
		    if(LevelDataManager.second_level_tutorial_value == 0 && TutorialOn.activeSelf == false)
		    {
			    SecTutWhichFoodBox = Random.Range (0, 3);
		    }
            soundManager.ButtonSoundPlay();
            Time.timeScale = 0;
			Panel_LevelBurgerFree.SetActive(true);
			// A saved ItemReffiledNotWork replaces the value in memory. Any value above 0 hides
			// the MaxFoodSubsription and UnlimitedFood headers, and 0 or below shows them.
			if(PlayerPrefs.HasKey("ItemReffiledNotWork"))
			{
				LevelDataManager.ItemReffiledNotWork = PlayerPrefs.GetInt("ItemReffiledNotWork");
			}
			if(LevelDataManager.ItemReffiledNotWork > 0)
			{
					Panel_LevelBurgerFree.transform.FindChild("ButtonHeader/MaxFoodSubsription").transform.gameObject.SetActive(false);
					Panel_LevelBurgerFree.transform.FindChild("ButtonHeader/UnlimitedFood").transform.gameObject.SetActive(false);
			}
			else
			{
					Panel_LevelBurgerFree.transform.FindChild("ButtonHeader/MaxFoodSubsription").transform.gameObject.SetActive(true);
					Panel_LevelBurgerFree.transform.FindChild("ButtonHeader/UnlimitedFood").transform.gameObject.SetActive(true);
			}
			OnPhoneCallingButt(-1);
			CheckMark.SetActive(false);
			LevelDataManager.WhichDeliveryPerform = -1;	
			expressprice = 0;
			freeprice = 0;
			ExpressLabel.GetComponent<UILabel>().text = "0";
			FreeLabel.GetComponent<UILabel>().text = "0";
			// Tutorial setup: the first three boxes go to ActualFoodLayer, with their number bases
			// at depth 37 under labels at 40. AllButtons[3] drops to depth 5, and the TutorialStep
			// overlay is shown.
			if(LevelDataManager.level_tutorial_value == 1 && LevelDataManager.second_level_tutorial_value == 0)
			{
				FoodBox[0].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
				FoodBox[1].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
				FoodBox[2].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
				FoodBox[0].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 37;
				FoodBox[0].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 40;
				FoodBox[1].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 37;
				FoodBox[1].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 40;
				FoodBox[2].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 37;
				FoodBox[2].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 40;
				TutorialOn.SetActive(false);
				Time.timeScale = 0;
				AllButtons[3].GetComponent<UI2DSprite>().depth = 5;
				Panel_LevelBurgerFree.transform.FindChild("TutorialStep").gameObject.SetActive(true);
				// The arrow sits at y 344, with x at -290, -160 or -31 for boxes 0, 1 and 2, and
				// the label names that item.
				if(SecTutWhichFoodBox == 0)
				{
		 			Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
		 			Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localPosition = new Vector3(-290,344, 0);
		 			Panel_LevelBurgerFree.transform.FindChild("TutorialStep/TutBox/TutLabel").GetComponent<UILabel>().text = "Tap on the bun top to select ";
				}
				else
					if(SecTutWhichFoodBox == 1)
				{
		 			Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
		 			Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localPosition = new Vector3(-160,344, 0);
		 			Panel_LevelBurgerFree.transform.FindChild("TutorialStep/TutBox/TutLabel").GetComponent<UILabel>().text = "Tap on the bun base to select ";
				}
				else
					if(SecTutWhichFoodBox == 2)
				{
		 			Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
		 			Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localPosition = new Vector3(-31,344, 0);
		 			Panel_LevelBurgerFree.transform.FindChild("TutorialStep/TutBox/TutLabel").GetComponent<UILabel>().text = "Tap on the omelette to select ";
				}
		 		SecondTweenForTutBoxAndGirl (Panel_LevelBurgerFree.transform.FindChild ("TutorialStep/TutBox").gameObject, Panel_LevelBurgerFree.transform.FindChild ("TutorialStep/Girl").gameObject, true);
			}
			else
			{
				Panel_LevelBurgerFree.transform.FindChild("TutorialStep").gameObject.SetActive(false);
			}
		}
	}
}
