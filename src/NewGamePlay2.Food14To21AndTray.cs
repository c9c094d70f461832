/*
 * Handles taps on food boxes 14 to 21 and on the dustbin, and holds three candy handlers that only
 * check whether the level has ended. Each food handler maps its food to a zero-based index, so
 * food 14 is index 13. It checks three guards in order, then adds the food to the tray if there is
 * room, stock and an unlock value above zero. Adding a food appends the index to MakingIndex,
 * shows the next TrayIngredients slot, spends and saves stock, and redraws the food box.
 * MakingIndex and TrayIngredients move together: slot i shows the food at MakingIndex[i]. The
 * dustbin empties both, adds the thrown count to achievement counters, and may start a tutorial
 * step.
 */
using UnityEngine;
using System.Linq;

using UnityEngine.UI;

public partial class NewGamePlay2 : MonoBehaviour
{

	//food on tap funtions are************************************
	
	public void OnFood_14()
	{
		// Food 14 uses index 13 in every array this handler touches: FoodTextValue2,
		// FoodLockValue2, FoodBox, FoodBoxLabel and LockedDescriptionName. While
		// WhichDeliveryPerform equals that index, the tap is dropped silently, with no popup and
		// no sound.
		if (LevelDataManager.WhichDeliveryPerform == 13)//when food needed item on tray then works
			return;
		
		// Any value of 0 or above ends input. Only values below 0 let the tap through.
		if(LevelCompletedOrNot>-1)//nomore task or click
			return;
		
		// While the tray's making object is active, the tap shows a message and the lock sound,
		// then returns. This keeps MakingIndex and the stock from changing while food is being
		// prepared.
		if(MakingTrayItem.activeSelf)//food making,if true it means making food,then click on food returns nothing
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			// Assigning transform.parent keeps the world position and changes the local scale to
			// keep the world scale. The scale is reset to one right after, so the popup shows at
			// its authored size under Panel_Dialog.
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.", 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
			return;
		}
		
		
		// The tray holds at most CurrentItmLength items, and MakingIndex.Count is also the number
		// of filled tray slots. When the tray is full nothing is added, but the lock check further
		// down still runs and plays a sound.
		if(MakingIndex!=null && MakingIndex.Count<CurrentItmLength)//0n click food number decrease and number zero to lock the food
		{
			// Stock and unlock value must both be above zero. With stock 0 the tap adds nothing,
			// and the box keeps the empty look and PlusObject set on an earlier tap.
			if(LevelDataManager.FoodTextValue2[13]>0 && LevelDataManager.FoodLockValue2[13]>0)
			{
				// Set only on this path, where an item is really put on the tray.
				LevelDataManager.AnyActionPerformForEnergy=1;
				
				// Slots fill in order, so the new entry's position in MakingIndex is the tray slot
				// it uses. Example: with 2 items already on the tray, adding 13 makes Count 3, and
				// TrayIngredients[2] shows this food.
				MakingIndex.Add(13);
				TrayIngredients[MakingIndex.Count-1].SetActive(true);
				
				// The tray slot copies the food box's sprite. MakePixelPerfect then resizes the
				// widget to that sprite's native size, because the sprites of different foods can
				// differ in size.
				TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D=
					FoodBox[13].GetComponent<UI2DSprite>().sprite2D;
				TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
				
				// When ItemReffiledNotWork2 is nonzero, the item goes on the tray without spending
				// stock, and neither the label nor PlayerPrefs changes.
				if(LevelDataManager.ItemReffiledNotWork2==0)
				{
					// The count is lowered and the whole array is saved at once, so the spent
					// stock persists even if the level is never finished.
					LevelDataManager.FoodTextValue2[13]=LevelDataManager.FoodTextValue2[13]-1;
					
					PlayerPrefsX.SetIntArray("FoodTextValue2",
					                         LevelDataManager.FoodTextValue2);
					
					FoodBoxLabel[13].GetComponent<UILabel>().text=
						LevelDataManager.FoodTextValue2[13].ToString();
				}
				
				// Runs after the possible decrement. Example: stock 1 becomes 0, so the box is
				// drawn empty (fillAmount 0) and its PlusObject child appears. Stock 3 becomes 2,
				// so the box stays full and PlusObject stays hidden.
				if(LevelDataManager.FoodTextValue2[13]==0)
				{	
					FoodBox[13].GetComponent<UI2DSprite>().fillAmount=0.0f;
					FoodBox[13].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
				}
				else
				{
					FoodBox[13].GetComponent<UI2DSprite>().fillAmount=1.0f;
					FoodBox[13].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
				}
			}
			
		}
		// Runs on every tap that passed the three guards, whether or not an item was added. A lock
		// value of 0 shows that food's locked description from ShopScript and plays the lock
		// sound. Otherwise the normal food sound plays, even when the tray was full or the stock
		// was zero.
		if(LevelDataManager.FoodLockValue2[13]==0)
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity)as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[13], 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}else
		{
			soundManager.FoodSoundPlay_2();
		}
	}
	
	/// <summary>
	/// Same flow as OnFood_14, with food 15 using index 14 everywhere, including the
	/// WhichDeliveryPerform check.
	/// </summary>
	public void OnFood_15()
	{
		if (LevelDataManager.WhichDeliveryPerform == 14)//when food needed item on tray then works
			return;
		
		if(LevelCompletedOrNot>-1)//nomore task or click
			return;
		
		if(MakingTrayItem.activeSelf)//food making,if true it means making food,then click on food returns nothing
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.", 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
			return;
		}
		
		
		// Example: with CurrentItmLength 3 and MakingIndex holding 13 and 20, this tap fills slot
		// 2, and the tray is then full for every food handler.
		if(MakingIndex!=null && MakingIndex.Count<CurrentItmLength)//0n click food number decrease and number zero to lock the food
		{
			if(LevelDataManager.FoodTextValue2[14]>0 && LevelDataManager.FoodLockValue2[14]>0)
			{
				LevelDataManager.AnyActionPerformForEnergy=1;
				
				MakingIndex.Add(14);
				TrayIngredients[MakingIndex.Count-1].SetActive(true);
				
				TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D=
					FoodBox[14].GetComponent<UI2DSprite>().sprite2D;
				TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
				
				if(LevelDataManager.ItemReffiledNotWork2==0)
				{
					LevelDataManager.FoodTextValue2[14]=LevelDataManager.FoodTextValue2[14]-1;
					
					// The whole FoodTextValue2 array is written under one key, so entries changed
					// by the other handlers are saved along with this one.
					PlayerPrefsX.SetIntArray("FoodTextValue2",
					                         LevelDataManager.FoodTextValue2);
					
					FoodBoxLabel[14].GetComponent<UILabel>().text=
						LevelDataManager.FoodTextValue2[14].ToString();
				}
				
				if(LevelDataManager.FoodTextValue2[14]==0)
				{	
					FoodBox[14].GetComponent<UI2DSprite>().fillAmount=0.0f;
					FoodBox[14].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
				}
				else
				{
					FoodBox[14].GetComponent<UI2DSprite>().fillAmount=1.0f;
					FoodBox[14].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
				}
			}
			
		}
		if(LevelDataManager.FoodLockValue2[14]==0)
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity)as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[14], 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}else
		{
			soundManager.FoodSoundPlay_2();
		}
		
	}
		
	/// <summary>
	/// Same flow as OnFood_14, with food 16 using index 15 in every array and in the delivery
	/// check.
	/// </summary>
	public void OnFood_16()
	{
		if (LevelDataManager.WhichDeliveryPerform == 15)//when food needed item on tray then works
			return;
		
		if(LevelCompletedOrNot>-1)//nomore task or click
			return;
		
		if(MakingTrayItem.activeSelf)//food making,if true it means making food,then click on food returns nothing
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.", 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
			return;
		}
		
		
		if(MakingIndex!=null && MakingIndex.Count<CurrentItmLength)//0n click food number decrease and number zero to lock the food
		{
			// The stock test comes first, but both values are read each time, so a food can be
			// unlocked yet empty, or stocked yet locked.
			if(LevelDataManager.FoodTextValue2[15]>0 && LevelDataManager.FoodLockValue2[15]>0)
			{
				LevelDataManager.AnyActionPerformForEnergy=1;
				
				MakingIndex.Add(15);
				TrayIngredients[MakingIndex.Count-1].SetActive(true);
				
				TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D=
					FoodBox[15].GetComponent<UI2DSprite>().sprite2D;
				TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
				
				if(LevelDataManager.ItemReffiledNotWork2==0)
				{
					LevelDataManager.FoodTextValue2[15]=LevelDataManager.FoodTextValue2[15]-1;
					
					PlayerPrefsX.SetIntArray("FoodTextValue2",
					                         LevelDataManager.FoodTextValue2);
					
					FoodBoxLabel[15].GetComponent<UILabel>().text=
						LevelDataManager.FoodTextValue2[15].ToString();
				}
				
				// The fill and PlusObject update runs even when ItemReffiledNotWork2 skipped the
				// decrement, so it redraws the box from the current count.
				if(LevelDataManager.FoodTextValue2[15]==0)
				{	
					FoodBox[15].GetComponent<UI2DSprite>().fillAmount=0.0f;
					FoodBox[15].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
				}
				else
				{
					FoodBox[15].GetComponent<UI2DSprite>().fillAmount=1.0f;
					FoodBox[15].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
				}
			}
			
		}
		if(LevelDataManager.FoodLockValue2[15]==0)
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity)as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[15], 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}else
		{
			soundManager.FoodSoundPlay_2();
		}
	}
	/// <summary>
	/// Same flow as OnFood_14, with food 17 using index 16.
	/// </summary>
	public void OnFood_17()
	{
		if (LevelDataManager.WhichDeliveryPerform == 16)//when food needed item on tray then works
			return;
		
		if(LevelCompletedOrNot>-1)//nomore task or click
			return;
		
		if(MakingTrayItem.activeSelf)//food making,if true it means making food,then click on food returns nothing
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.", 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
			return;
		}
		
		
		if(MakingIndex!=null && MakingIndex.Count<CurrentItmLength)//0n click food number decrease and number zero to lock the food
		{
			if(LevelDataManager.FoodTextValue2[16]>0 && LevelDataManager.FoodLockValue2[16]>0)
			{
				LevelDataManager.AnyActionPerformForEnergy=1;
				
				// The slot index is taken from Count after the Add, so it is always Count minus
				// one and never goes past CurrentItmLength minus one.
				MakingIndex.Add(16);
				TrayIngredients[MakingIndex.Count-1].SetActive(true);
				
				TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D=
					FoodBox[16].GetComponent<UI2DSprite>().sprite2D;
				TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
				
				if(LevelDataManager.ItemReffiledNotWork2==0)
				{
					LevelDataManager.FoodTextValue2[16]=LevelDataManager.FoodTextValue2[16]-1;
					
					PlayerPrefsX.SetIntArray("FoodTextValue2",
					                         LevelDataManager.FoodTextValue2);
					
					FoodBoxLabel[16].GetComponent<UILabel>().text=
						LevelDataManager.FoodTextValue2[16].ToString();
				}
				
				if(LevelDataManager.FoodTextValue2[16]==0)
				{	
					FoodBox[16].GetComponent<UI2DSprite>().fillAmount=0.0f;
					FoodBox[16].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
				}
				else
				{
					FoodBox[16].GetComponent<UI2DSprite>().fillAmount=1.0f;
					FoodBox[16].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
				}
			}
			
		}
		if(LevelDataManager.FoodLockValue2[16]==0)
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity)as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[16], 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}else
		{
			soundManager.FoodSoundPlay_2();
		}
	}
	/// <summary>
	/// Same flow as OnFood_14, with food 18 using index 17.
	/// </summary>
	public void OnFood_18()
	{
		if (LevelDataManager.WhichDeliveryPerform == 17)//when food needed item on tray then works
			return;
		
		if(LevelCompletedOrNot>-1)//nomore task or click
			return;
		
		if(MakingTrayItem.activeSelf)//food making,if true it means making food,then click on food returns nothing
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.", 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
			return;
		}
		
		
		if(MakingIndex!=null && MakingIndex.Count<CurrentItmLength)//0n click food number decrease and number zero to lock the food
		{
			if(LevelDataManager.FoodTextValue2[17]>0 && LevelDataManager.FoodLockValue2[17]>0)
			{
				LevelDataManager.AnyActionPerformForEnergy=1;
				
				MakingIndex.Add(17);
				TrayIngredients[MakingIndex.Count-1].SetActive(true);
				
				TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D=
					FoodBox[17].GetComponent<UI2DSprite>().sprite2D;
				TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
				
				if(LevelDataManager.ItemReffiledNotWork2==0)
				{
					LevelDataManager.FoodTextValue2[17]=LevelDataManager.FoodTextValue2[17]-1;
					
					PlayerPrefsX.SetIntArray("FoodTextValue2",
					                         LevelDataManager.FoodTextValue2);
					
					FoodBoxLabel[17].GetComponent<UILabel>().text=
						LevelDataManager.FoodTextValue2[17].ToString();
				}
				
				// Because the fill is only 0 or 1, the box shows whether stock remains, not how
				// much. The label carries the number.
				if(LevelDataManager.FoodTextValue2[17]==0)
				{	
					FoodBox[17].GetComponent<UI2DSprite>().fillAmount=0.0f;
					FoodBox[17].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
				}
				else
				{
					FoodBox[17].GetComponent<UI2DSprite>().fillAmount=1.0f;
					FoodBox[17].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
				}
			}
			
		}
		if(LevelDataManager.FoodLockValue2[17]==0)
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity)as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[17], 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}else
		{
			soundManager.FoodSoundPlay_2();
		}
	}
	/// <summary>
	/// Same flow as OnFood_14, with food 19 using index 18.
	/// </summary>
	public void OnFood_19()
	{
		if (LevelDataManager.WhichDeliveryPerform == 18)//when food needed item on tray then works
			return;
		
		if(LevelCompletedOrNot>-1)//nomore task or click
			return;
		
		if(MakingTrayItem.activeSelf)//food making,if true it means making food,then click on food returns nothing
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.", 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
			return;
		}
		
		
		if(MakingIndex!=null && MakingIndex.Count<CurrentItmLength)//0n click food number decrease and number zero to lock the food
		{
			if(LevelDataManager.FoodTextValue2[18]>0 && LevelDataManager.FoodLockValue2[18]>0)
			{
				LevelDataManager.AnyActionPerformForEnergy=1;
				
				MakingIndex.Add(18);
				TrayIngredients[MakingIndex.Count-1].SetActive(true);
				
				TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D=
					FoodBox[18].GetComponent<UI2DSprite>().sprite2D;
				TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
				
				if(LevelDataManager.ItemReffiledNotWork2==0)
				{
					LevelDataManager.FoodTextValue2[18]=LevelDataManager.FoodTextValue2[18]-1;
					
					PlayerPrefsX.SetIntArray("FoodTextValue2",
					                         LevelDataManager.FoodTextValue2);
					
					FoodBoxLabel[18].GetComponent<UILabel>().text=
						LevelDataManager.FoodTextValue2[18].ToString();
				}
				
				if(LevelDataManager.FoodTextValue2[18]==0)
				{	
					FoodBox[18].GetComponent<UI2DSprite>().fillAmount=0.0f;
					FoodBox[18].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
				}
				else
				{
					FoodBox[18].GetComponent<UI2DSprite>().fillAmount=1.0f;
					FoodBox[18].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
				}
			}
			
		}
		// When the food is locked, the inner add path was skipped by its own lock test, so this
		// popup is the only visible effect of the tap.
		if(LevelDataManager.FoodLockValue2[18]==0)
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity)as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[18], 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}else
		{
			soundManager.FoodSoundPlay_2();
		}
	}
	/// <summary>
	/// Same flow as OnFood_14, with food 20 using index 19. The delivery check is written as a
	/// block, but it behaves like the one-line checks above.
	/// </summary>
	public void OnFood_20()
	{
		if (LevelDataManager.WhichDeliveryPerform == 19) {
				//when food needed item on tray then works
				return;
		}
		
		if(LevelCompletedOrNot>-1)//nomore task or click
			return;
		
		if(MakingTrayItem.activeSelf)//food making,if true it means making food,then click on food returns nothing
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.", 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
			return;
		}
		
		
		if(MakingIndex!=null && MakingIndex.Count<CurrentItmLength)//0n click food number decrease and number zero to lock the food
		{
			if(LevelDataManager.FoodTextValue2[19]>0 && LevelDataManager.FoodLockValue2[19]>0)
			{
				LevelDataManager.AnyActionPerformForEnergy=1;
				
				MakingIndex.Add(19);
				TrayIngredients[MakingIndex.Count-1].SetActive(true);
				
				TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D=
					FoodBox[19].GetComponent<UI2DSprite>().sprite2D;
				TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
				
				if(LevelDataManager.ItemReffiledNotWork2==0)
				{
					LevelDataManager.FoodTextValue2[19]=LevelDataManager.FoodTextValue2[19]-1;
					
					PlayerPrefsX.SetIntArray("FoodTextValue2",
					                         LevelDataManager.FoodTextValue2);
					
					FoodBoxLabel[19].GetComponent<UILabel>().text=
						LevelDataManager.FoodTextValue2[19].ToString();
				}
				
				if(LevelDataManager.FoodTextValue2[19]==0)
				{	
					FoodBox[19].GetComponent<UI2DSprite>().fillAmount=0.0f;
					FoodBox[19].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
				}
				else
				{
					FoodBox[19].GetComponent<UI2DSprite>().fillAmount=1.0f;
					FoodBox[19].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
				}
			}
			
		}
		if(LevelDataManager.FoodLockValue2[19]==0)
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity)as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[19], 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}else
		{
			soundManager.FoodSoundPlay_2();
		}
	}
	public void OnFood_21()
	{
		// Same flow as OnFood_14 for index 20.
		if (LevelDataManager.WhichDeliveryPerform == 20) {
				//when food needed item on tray then works
				return;
		}
		
		if(LevelCompletedOrNot>-1)//nomore task or click
			return;
		
		if(MakingTrayItem.activeSelf)//food making,if true it means making food,then click on food returns nothing
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.", 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
			return;
		}
		if(MakingIndex!=null && MakingIndex.Count<CurrentItmLength)//0n click food number decrease and number zero to lock the food
		{
			// Food 21 is the last food in this group. Its stock, lock value, box, label and locked
			// description all sit at position 20.
			if(LevelDataManager.FoodTextValue2[20]>0 && LevelDataManager.FoodLockValue2[20]>0)
			{
				LevelDataManager.AnyActionPerformForEnergy=1;
				
				MakingIndex.Add(20);
				TrayIngredients[MakingIndex.Count-1].SetActive(true);
				
				TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D=
					FoodBox[20].GetComponent<UI2DSprite>().sprite2D;
				TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
				
				if(LevelDataManager.ItemReffiledNotWork2==0)
				{
					LevelDataManager.FoodTextValue2[20]=LevelDataManager.FoodTextValue2[20]-1;
					
					PlayerPrefsX.SetIntArray("FoodTextValue2",
					                         LevelDataManager.FoodTextValue2);
					
					FoodBoxLabel[20].GetComponent<UILabel>().text=
						LevelDataManager.FoodTextValue2[20].ToString();
				}
				
				if(LevelDataManager.FoodTextValue2[20]==0)
				{	
					FoodBox[20].GetComponent<UI2DSprite>().fillAmount=0.0f;
					FoodBox[20].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
				}
				else
				{
					FoodBox[20].GetComponent<UI2DSprite>().fillAmount=1.0f;
					FoodBox[20].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
				}
			}
			
		}
		if(LevelDataManager.FoodLockValue2[20]==0)
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity)as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[20], 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}else
		{
			soundManager.FoodSoundPlay_2();
		}
	}
	
	//food on tap funtions are end////////////////////////////////////////////////
	
	
	
	//candy on tap functions start///////////////////////////////////////////
	
	/// <summary>
	/// Candy on cliked of the 3 candy batch
	/// </summary>
	public void OnCandy_1()
	{
		// The log call comes before the guard, so the message appears even after the level has
		// ended.
		LevelDataManager.Logger ("candy 1");

		// Nothing runs after this guard, so this handler changes no state either way.
		if(LevelCompletedOrNot>-1)//nomore task or click
			return;

	}
		
	/// <summary>
	/// The second candy on click.
	/// </summary>
	public void OnCandy_2()
	{
		// Like the first candy handler, only the level-ended guard runs here.
		if(LevelCompletedOrNot>-1)//nomore task or click
			return;

	}
	/// <summary>
	/// The thrid candy on click.
	/// </summary>
	public void OnCandy_3()
	{
		
		// Only the level-ended guard runs here.
		if(LevelCompletedOrNot>-1)//nomore task or click
			return;
	}
	

		 
	

	/// <summary>
	/// Dustbins the button on click
	/// </summary>
	public void OnDustbinButton()
	{	
		// Uses the same level-ended rule as the food handlers: 0 or above stops the tap.
		if(LevelCompletedOrNot>-1)//nomore task or click
			return;
		
		// While food is being prepared, the dustbin refuses with "Nothing to throw." and the lock
		// sound, leaving the tray in use untouched.
		if(MakingTrayItem.activeSelf)//making food,returns nothing on click
		{
			
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Nothing to throw.", 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
			return;
		}
		
		// Slots fill from index 0 upward, so an inactive first slot means the tray is empty. This
		// case gives the same message and sound as during preparation.
		if(!TrayIngredients[0].activeSelf)
		{
			GameObject popup = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Nothing to throw.", 0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
			return;
		}
		
		// Hides every tray slot, including slots never filled this round. Stock already spent on
		// the thrown items is not given back.
		for(int i=0;i<TrayIngredients.Length;i++)
		{
			TrayIngredients[i].SetActive(false);
		}
		
		// Set only after both refusal cases have returned, so a refused tap does not set it.
		LevelDataManager.AnyActionPerformForEnergy=1;
		soundManager.DustbinSoundPlay();
		
		// The item count must be read before Clear. Afterwards the list is empty, and thrownCount is the
		// number of items thrown away.
		int thrownCount=MakingIndex.Count;
		
		// Clear empties the list, and TrimExcess then drops its spare capacity. The next food tap
		// starts filling again from slot 0.
		MakingIndex.Clear();
		MakingIndex.TrimExcess();
		
		// Each of the three counters grows by the number of items thrown, but only while it is in
		// range: below 50 for 17, below 250 for 18, below 500 for 19. The range is checked before
		// the add. Example: a counter at 48 with 3 items thrown becomes 51 and grows no further.
		// ValueArray and AchiMentValueArray get the same increment, and each is saved right after
		// its change.
		if(LevelDataManager.ValueArray[17]>=0 && LevelDataManager.ValueArray[17]<50)
		{
			LevelDataManager.ValueArray[17]+=thrownCount;
			PlayerPrefsX.SetIntArray("AchievementValueArray",
			                         LevelDataManager.ValueArray);
			
			LevelDataManager.AchiMentValueArray[17]+=thrownCount;
			PlayerPrefsX.SetIntArray("AchiMentValueArray",
			                         LevelDataManager.AchiMentValueArray);
		}
		// Checked independently of the counter above, so one tap can advance all three counters.
		if(LevelDataManager.ValueArray[18]>=0 && LevelDataManager.ValueArray[18]<250)
		{
			LevelDataManager.ValueArray[18]+=thrownCount;
			PlayerPrefsX.SetIntArray("AchievementValueArray",
			                         LevelDataManager.ValueArray);
			
			LevelDataManager.AchiMentValueArray[18]+=thrownCount;
			PlayerPrefsX.SetIntArray("AchiMentValueArray",
			                         LevelDataManager.AchiMentValueArray);
		}
		if(LevelDataManager.ValueArray[19]>=0 && LevelDataManager.ValueArray[19]<500)
		{
			LevelDataManager.ValueArray[19]+=thrownCount;
			PlayerPrefsX.SetIntArray("AchievementValueArray",
			                         LevelDataManager.ValueArray);
			
			LevelDataManager.AchiMentValueArray[19]+=thrownCount;
			PlayerPrefsX.SetIntArray("AchiMentValueArray",
			                         LevelDataManager.AchiMentValueArray);
		}
		
		
		
		// Runs only when level_tutorial_value is 0, then sets it to -5, so later dustbin taps do
		// not repeat this step.
		if(LevelDataManager.level_tutorial_value==0)
		{
			LevelDataManager.level_tutorial_value=-5;
			
			// Raises the draw depth of AllButtons[4] to 5. In NGUI, a widget with a higher depth
			// draws over widgets with lower depths.
			AllButtons[4].GetComponent<UI2DSprite>().depth = 5;
			// Schedules TutFirstFoodBox through LeanTween with zero delay, tied to TutorialOn's
			// game object, instead of calling it directly from this handler.
			LeanTween.delayedCall(TutorialOn.gameObject,0.0f, () => {
				
				TutFirstFoodBox();
			});
			
		}
		
		
	}

}
