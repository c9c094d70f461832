/*
 * Handles taps on ten ingredient boxes, OnFood_4 through OnFood_13, and each handler works on the
 * slot whose index is its own number minus one. That index selects entries in the shared
 * LevelDataManager arrays, in FoodBox and FoodBoxLabel, and in ShopScript.LockedDescriptionName. A
 * tap first passes two early-return guards. Then, if MakingTrayItem is active, the handler only
 * shows a wait popup; otherwise it tries to append the slot index to MakingIndex, fill the next
 * TrayIngredients slot with the box's sprite, spend and save one unit of stock, and redraw the
 * box. After that attempt a locked slot gets a popup with its lock text, and an unlocked slot gets
 * a food sound whether or not an item was added. All handlers share MakingIndex and
 * CurrentItmLength, so the tray fills in the order the player taps across them.
 */
using UnityEngine;

public partial class NewGamePlay2 : MonoBehaviour {

	/// <summary>
	/// Works on slot 3. The same index picks the stock count, the lock flag, the box, the label and
	/// the lock text, and it is also the value pushed into MakingIndex.
	/// </summary>
	public void OnFood_4()
	{		
		// The tap is dropped with no popup and no sound while WhichDeliveryPerform equals this
		// handler's slot index, 3.
		if(LevelDataManager.WhichDeliveryPerform == 3)
		{
			return;
		}
		
		// Any LevelCompletedOrNot value of 0 or above also drops the tap, so input gets through
		// only at -1 or lower.
		if (LevelCompletedOrNot > -1)
			return;
		
		
		// While MakingTrayItem is shown, nothing can be added: the player gets the wait message
		// and the lock sound, and the rest of the method is skipped.
		if (MakingTrayItem.activeSelf == true)
		{
			// The popup is spawned from the TextFlyZone prefab at world position (0,-650,0) with
			// no rotation.
			GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
			// Assigning transform.parent keeps the world transform, so the local scale is reset to
			// one on the next line to make the popup follow Panel_Dialog's scale.
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.",0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}
		else
		{
			// When MakingIndex is null the add step is skipped, but the lock check below still
			// runs, so the popup or the sound still plays.
			if (MakingIndex != null)
			{
				// CurrentItmLength caps the tray. With a cap of 3 and two entries in MakingIndex,
				// this tap adds the third entry, and later taps add nothing until the list gets
				// shorter.
				if (MakingIndex.Count < CurrentItmLength)
				{
					// An add needs both a positive stock count and a non-zero lock flag; a zero in
					// either leaves the tray, the stock and the box view untouched.
					if (LevelDataManager.FoodTextValue2[3] > 0  && LevelDataManager.FoodLockValue2[3] > 0)
					{

						// Set to 1 on each successful add and never cleared in these handlers.
						LevelDataManager.AnyActionPerformForEnergy=1;
						
						// After the Add, Count-1 is the position of the new entry, so the tray
						// slot lines up with the list: the first ingredient lands in
						// TrayIngredients[0], the second in TrayIngredients[1].
						MakingIndex.Add(3);
						TrayIngredients[MakingIndex.Count-1].SetActive(true);
						// The tray slot reuses the box's own sprite, and MakePixelPerfect then
						// sizes the widget to that sprite's native dimensions.
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D 
							= FoodBox[3].GetComponent<UI2DSprite>().sprite2D;
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
						
						
						
						// Stock is spent only when ItemReffiledNotWork2 is 0. With any other value
						// the item is still placed, but the count, the saved array and the label
						// stay as they were.
						if (LevelDataManager.ItemReffiledNotWork2 == 0)
						{
							// For example, a count of 1 drops to 0 here, and the box is then drawn
							// empty below.
							LevelDataManager.FoodTextValue2[3] = LevelDataManager.FoodTextValue2[3] - 1;
							// The whole array is written under the key "FoodTextValue2" on every
							// spend, so the counts of all slots are saved together.
							PlayerPrefsX.SetIntArray("FoodTextValue2", LevelDataManager.FoodTextValue2);
							
							
							FoodBoxLabel[3].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[3].ToString();
						}
						
						
						
						
						// Runs whether or not stock was spent, so the box view always matches the
						// current count. At 0 the sprite fill is cleared and the PlusObject child
						// is shown; otherwise the fill is full and PlusObject is hidden.
						if (LevelDataManager.FoodTextValue2[3] == 0)
						{
							FoodBox[3].GetComponent<UI2DSprite>().fillAmount = 0;
							// The lookup expects a child named exactly "PlusObject" under the box.
							FoodBox[3].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
						}
						else
						{
							FoodBox[3].GetComponent<UI2DSprite>().fillAmount = 1;
							FoodBox[3].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
						}
						
					}
					
				}
				
				
			}
			
			
			
			// Runs after the add attempt and regardless of its result, so a full tray or empty
			// stock still ends in either the lock popup or the food sound.
			if (LevelDataManager.FoodLockValue2[3] == 0)
			{
				GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
				popup.transform.parent = Panel_Dialog.transform;
				popup.transform.localScale = Vector3.one;
				
				// The popup text is this slot's entry in ShopScript.LockedDescriptionName, not a
				// fixed string.
				popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[3],0.5f,0.5f);
				
				soundManager.LockFoodSoundPlay();
				
			}
			else
			{
				// Unlocked slots play this sound even when nothing was added, for example when the
				// tray is already at CurrentItmLength.
				soundManager.FoodSoundPlay_1();
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Same flow as OnFood_4 for slot 4. Every index literal in this method has to stay 4 so that
	/// the stock, lock flag, box, label and lock text refer to the same slot.
	/// </summary>
	public void OnFood_5()
	{
		// Taps are ignored while WhichDeliveryPerform is 4.
		if(LevelDataManager.WhichDeliveryPerform == 4)
		{
			return;
		}
		
		
		if (LevelCompletedOrNot > -1)
			return;
		
		
		// The wait popup and lock sound replace any add while MakingTrayItem is active.
		if (MakingTrayItem.activeSelf == true)
		{
			GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.",0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}
		else
		{
			if (MakingIndex != null)
			{
				if (MakingIndex.Count < CurrentItmLength)
				{
					// Slot 4 needs stock above 0 and a non-zero lock flag before anything goes on
					// the tray.
					if (LevelDataManager.FoodTextValue2[4] > 0  && LevelDataManager.FoodLockValue2[4] > 0)
					{

						LevelDataManager.AnyActionPerformForEnergy=1;
						// With one item already on the tray, Count becomes 2 and the slot-4 sprite
						// fills TrayIngredients[1].
						MakingIndex.Add(4);
						TrayIngredients[MakingIndex.Count-1].SetActive(true);
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D 
							= FoodBox[4].GetComponent<UI2DSprite>().sprite2D;
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
						
						
						
						// The count is spent and saved only when ItemReffiledNotWork2 is 0.
						if (LevelDataManager.ItemReffiledNotWork2 == 0)
						{
							LevelDataManager.FoodTextValue2[4] = LevelDataManager.FoodTextValue2[4] - 1;
							PlayerPrefsX.SetIntArray("FoodTextValue2", LevelDataManager.FoodTextValue2);
							
							
							FoodBoxLabel[4].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[4].ToString();
						}
						
						
						
						
						// Redraws box 4 from the current count: empty with the PlusObject shown at
						// 0, full otherwise.
						if (LevelDataManager.FoodTextValue2[4] == 0)
						{
							FoodBox[4].GetComponent<UI2DSprite>().fillAmount = 0;
							FoodBox[4].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
						}
						else
						{
							FoodBox[4].GetComponent<UI2DSprite>().fillAmount = 1;
							FoodBox[4].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
						}
						
					}
					
				}
				
				
			}
			
			
			
			// Runs even when nothing was added, so a locked slot 4 still shows its lock text.
			if (LevelDataManager.FoodLockValue2[4] == 0)
			{
				GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
				popup.transform.parent = Panel_Dialog.transform;
				popup.transform.localScale = Vector3.one;
				
				popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[4],0.5f,0.5f);
				
				soundManager.LockFoodSoundPlay();
				
			}
			else
			{
				soundManager.FoodSoundPlay_1();
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Slot-5 version of the same tap handler; its index literal 5 must match across all arrays it
	/// touches.
	/// </summary>
	public void OnFood_6()
	{
		// Taps are ignored while WhichDeliveryPerform is 5.
		if(LevelDataManager.WhichDeliveryPerform == 5)
		{
			return;
		}
		
		
		if (LevelCompletedOrNot > -1)
			return;
		
		
		// No add is possible while MakingTrayItem is shown.
		if (MakingTrayItem.activeSelf == true)
		{
			GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.",0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}
		else
		{
			if (MakingIndex != null)
			{
				// Nothing is added once MakingIndex already holds CurrentItmLength entries.
				if (MakingIndex.Count < CurrentItmLength)
				{
					if (LevelDataManager.FoodTextValue2[5] > 0  && LevelDataManager.FoodLockValue2[5] > 0)
					{

						LevelDataManager.AnyActionPerformForEnergy=1;
						// The new entry's position, Count-1, picks the tray slot that receives box
						// 5's sprite.
						MakingIndex.Add(5);
						TrayIngredients[MakingIndex.Count-1].SetActive(true);
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D 
							= FoodBox[5].GetComponent<UI2DSprite>().sprite2D;
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
						
						
						
						// Only when ItemReffiledNotWork2 is 0 does the slot-5 count drop by one
						// and get saved.
						if (LevelDataManager.ItemReffiledNotWork2 == 0)
						{
							LevelDataManager.FoodTextValue2[5] = LevelDataManager.FoodTextValue2[5] - 1;
							PlayerPrefsX.SetIntArray("FoodTextValue2", LevelDataManager.FoodTextValue2);
							
							
							FoodBoxLabel[5].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[5].ToString();
						}
						
						
						
						
						// A count of 0 empties box 5's fill and shows its PlusObject; any other
						// count restores the fill and hides it.
						if (LevelDataManager.FoodTextValue2[5] == 0)
						{
							FoodBox[5].GetComponent<UI2DSprite>().fillAmount = 0;
							FoodBox[5].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
						}
						else
						{
							FoodBox[5].GetComponent<UI2DSprite>().fillAmount = 1;
							FoodBox[5].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
						}
						
					}
					
				}
				
				
			}
			
			
			
			// A zero lock flag for slot 5 shows its lock text; otherwise the food sound plays.
			if (LevelDataManager.FoodLockValue2[5] == 0)
			{
				GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
				popup.transform.parent = Panel_Dialog.transform;
				popup.transform.localScale = Vector3.one;
				
				popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[5],0.5f,0.5f);
				
				soundManager.LockFoodSoundPlay();
				
			}
			else
			{
				soundManager.FoodSoundPlay_1();
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Slot-6 version of the tap handler, with 6 used for every array index and for the value added
	/// to MakingIndex.
	/// </summary>
	public void OnFood_7()
	{
		// Taps are ignored while WhichDeliveryPerform is 6.
		if(LevelDataManager.WhichDeliveryPerform == 6)
		{
			return;
		}
		
		
		if (LevelCompletedOrNot > -1)
			return;
		
		
		if (MakingTrayItem.activeSelf == true)
		{
			GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.",0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}
		else
		{
			if (MakingIndex != null)
			{
				// A full tray, meaning Count equal to CurrentItmLength, skips the add and goes
				// straight to the lock check.
				if (MakingIndex.Count < CurrentItmLength)
				{
					if (LevelDataManager.FoodTextValue2[6] > 0  && LevelDataManager.FoodLockValue2[6] > 0)
					{

						LevelDataManager.AnyActionPerformForEnergy=1;
						// If the tray is empty, Count becomes 1 after this Add and the sprite
						// lands in TrayIngredients[0].
						MakingIndex.Add(6);
						TrayIngredients[MakingIndex.Count-1].SetActive(true);
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D 
							= FoodBox[6].GetComponent<UI2DSprite>().sprite2D;
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
						
						
						
						// When ItemReffiledNotWork2 is not 0, the item is placed without spending
						// slot-6 stock.
						if (LevelDataManager.ItemReffiledNotWork2 == 0)
						{
							LevelDataManager.FoodTextValue2[6] = LevelDataManager.FoodTextValue2[6] - 1;
							PlayerPrefsX.SetIntArray("FoodTextValue2", LevelDataManager.FoodTextValue2);
							
							
							FoodBoxLabel[6].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[6].ToString();
						}
						
						
						
						
						// The box view is refreshed from the count even when no stock was spent.
						if (LevelDataManager.FoodTextValue2[6] == 0)
						{
							FoodBox[6].GetComponent<UI2DSprite>().fillAmount = 0;
							FoodBox[6].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
						}
						else
						{
							FoodBox[6].GetComponent<UI2DSprite>().fillAmount = 1;
							FoodBox[6].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
						}
						
					}
					
				}
				
				
			}
			
			
			
			// Plays the lock popup or the food sound regardless of whether an item was added.
			if (LevelDataManager.FoodLockValue2[6] == 0)
			{
				GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
				popup.transform.parent = Panel_Dialog.transform;
				popup.transform.localScale = Vector3.one;
				
				popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[6],0.5f,0.5f);
				
				soundManager.LockFoodSoundPlay();
				
			}
			else
			{
				soundManager.FoodSoundPlay_1();
				
			}
			
		}
	}
	
	
	
	/// <summary>
	/// Slot-7 version of the tap handler; it shares the tray list and its cap with the other
	/// handlers.
	/// </summary>
	public void OnFood_8()
	{
		// Taps are ignored while WhichDeliveryPerform is 7.
		if(LevelDataManager.WhichDeliveryPerform == 7)
		{
			return;
		}
		
		
		// Taps are ignored once LevelCompletedOrNot is 0 or higher.
		if (LevelCompletedOrNot > -1)
			return;
		
		
		if (MakingTrayItem.activeSelf == true)
		{
			GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.",0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}
		else
		{
			if (MakingIndex != null)
			{
				if (MakingIndex.Count < CurrentItmLength)
				{
					// Stock and lock flag for slot 7 must both be non-zero before anything is
					// added.
					if (LevelDataManager.FoodTextValue2[7] > 0  && LevelDataManager.FoodLockValue2[7] > 0)
					{

						LevelDataManager.AnyActionPerformForEnergy=1;
						MakingIndex.Add(7);
						TrayIngredients[MakingIndex.Count-1].SetActive(true);
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D 
							= FoodBox[7].GetComponent<UI2DSprite>().sprite2D;
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
						
						
						
						if (LevelDataManager.ItemReffiledNotWork2 == 0)
						{
							// Spending one unit, for example 3 down to 2, leaves the box full;
							// only a drop to 0 empties it below.
							LevelDataManager.FoodTextValue2[7] = LevelDataManager.FoodTextValue2[7] - 1;
							PlayerPrefsX.SetIntArray("FoodTextValue2", LevelDataManager.FoodTextValue2);
							
							
							FoodBoxLabel[7].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[7].ToString();
						}
						
						
						
						
						// Box 7 is redrawn from the count that remains after any spend.
						if (LevelDataManager.FoodTextValue2[7] == 0)
						{
							FoodBox[7].GetComponent<UI2DSprite>().fillAmount = 0;
							FoodBox[7].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
						}
						else
						{
							FoodBox[7].GetComponent<UI2DSprite>().fillAmount = 1;
							FoodBox[7].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
						}
						
					}
					
				}
				
				
			}
			
			
			
			// Lock popup for slot 7 when its flag is 0; otherwise the food sound.
			if (LevelDataManager.FoodLockValue2[7] == 0)
			{
				GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
				popup.transform.parent = Panel_Dialog.transform;
				popup.transform.localScale = Vector3.one;
				
				popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[7],0.5f,0.5f);
				
				soundManager.LockFoodSoundPlay();
				
			}
			else
			{
				soundManager.FoodSoundPlay_1();
				
			}
			
		}
	}
	
	
	
	/// <summary>
	/// Slot-8 version of the tap handler.
	/// </summary>
	public void OnFood_9()
	{
		// Taps are ignored while WhichDeliveryPerform is 8.
		if(LevelDataManager.WhichDeliveryPerform == 8)
		{
			return;
		}
		
		
		if (LevelCompletedOrNot > -1)
			return;
		
		
		if (MakingTrayItem.activeSelf == true)
		{
			GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.",0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}
		else
		{
			if (MakingIndex != null)
			{
				// Adds stop once MakingIndex reaches CurrentItmLength entries.
				if (MakingIndex.Count < CurrentItmLength)
				{
					if (LevelDataManager.FoodTextValue2[8] > 0  && LevelDataManager.FoodLockValue2[8] > 0)
					{

						LevelDataManager.AnyActionPerformForEnergy=1;
						// Adding 8 and then using Count-1 keeps the tray slot in step with this
						// entry's position in the list.
						MakingIndex.Add(8);
						TrayIngredients[MakingIndex.Count-1].SetActive(true);
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D 
							= FoodBox[8].GetComponent<UI2DSprite>().sprite2D;
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
						
						
						
						if (LevelDataManager.ItemReffiledNotWork2 == 0)
						{
							LevelDataManager.FoodTextValue2[8] = LevelDataManager.FoodTextValue2[8] - 1;
							// Saves the full count array under "FoodTextValue2" after slot 8 is
							// decremented.
							PlayerPrefsX.SetIntArray("FoodTextValue2", LevelDataManager.FoodTextValue2);
							
							
							FoodBoxLabel[8].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[8].ToString();
						}
						
						
						
						
						// Box 8 shows its PlusObject only when its count is exactly 0.
						if (LevelDataManager.FoodTextValue2[8] == 0)
						{
							FoodBox[8].GetComponent<UI2DSprite>().fillAmount = 0;
							FoodBox[8].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
						}
						else
						{
							FoodBox[8].GetComponent<UI2DSprite>().fillAmount = 1;
							FoodBox[8].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
						}
						
					}
					
				}
				
				
			}
			
			
			
			// Runs regardless of the add result, so a locked slot 8 always ends in its lock popup.
			if (LevelDataManager.FoodLockValue2[8] == 0)
			{
				GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
				popup.transform.parent = Panel_Dialog.transform;
				popup.transform.localScale = Vector3.one;
				
				popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[8],0.5f,0.5f);
				
				soundManager.LockFoodSoundPlay();
				
			}
			else
			{
				soundManager.FoodSoundPlay_1();
				
			}
			
		}
	}
	
	
	
	/// <summary>
	/// Slot-9 version of the tap handler.
	/// </summary>
	public void OnFood_10()
	{
		// Taps are ignored while WhichDeliveryPerform is 9.
		if(LevelDataManager.WhichDeliveryPerform == 9)
		{
			return;
		}
		
		
		if (LevelCompletedOrNot > -1)
			return;
		
		
		// The wait message shows while MakingTrayItem is active, and the add step is skipped.
		if (MakingTrayItem.activeSelf == true)
		{
			GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.",0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}
		else
		{
			if (MakingIndex != null)
			{
				if (MakingIndex.Count < CurrentItmLength)
				{
					// Zero stock or a zero lock flag for slot 9 skips the add.
					if (LevelDataManager.FoodTextValue2[9] > 0  && LevelDataManager.FoodLockValue2[9] > 0)
					{

						LevelDataManager.AnyActionPerformForEnergy=1;
						// Appends 9 and shows its sprite in the tray slot at the new entry's
						// position.
						MakingIndex.Add(9);
						TrayIngredients[MakingIndex.Count-1].SetActive(true);
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D 
							= FoodBox[9].GetComponent<UI2DSprite>().sprite2D;
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
						
						
						
						// Slot-9 stock is spent only when ItemReffiledNotWork2 is 0.
						if (LevelDataManager.ItemReffiledNotWork2 == 0)
						{
							LevelDataManager.FoodTextValue2[9] = LevelDataManager.FoodTextValue2[9] - 1;
							PlayerPrefsX.SetIntArray("FoodTextValue2", LevelDataManager.FoodTextValue2);
							
							
							FoodBoxLabel[9].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[9].ToString();
						}
						
						
						
						
						// Box 9's fill and PlusObject follow whether its count is 0.
						if (LevelDataManager.FoodTextValue2[9] == 0)
						{
							FoodBox[9].GetComponent<UI2DSprite>().fillAmount = 0;
							FoodBox[9].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
						}
						else
						{
							FoodBox[9].GetComponent<UI2DSprite>().fillAmount = 1;
							FoodBox[9].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
						}
						
					}
					
				}
				
				
			}
			
			
			
			// Lock text for slot 9 when its flag is 0; otherwise the food sound.
			if (LevelDataManager.FoodLockValue2[9] == 0)
			{
				GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
				popup.transform.parent = Panel_Dialog.transform;
				popup.transform.localScale = Vector3.one;
				
				popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[9],0.5f,0.5f);
				
				soundManager.LockFoodSoundPlay();
				
			}
			else
			{
				soundManager.FoodSoundPlay_1();
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Slot-10 version of the tap handler.
	/// </summary>
	public void OnFood_11()
	{
		// Taps are ignored while WhichDeliveryPerform is 10.
		if(LevelDataManager.WhichDeliveryPerform == 10)
		{
			return;
		}
		
		
		if (LevelCompletedOrNot > -1)
			return;
		
		
		if (MakingTrayItem.activeSelf == true)
		{
			GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.",0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}
		else
		{
			if (MakingIndex != null)
			{
				// No add once the tray already holds CurrentItmLength items.
				if (MakingIndex.Count < CurrentItmLength)
				{
					if (LevelDataManager.FoodTextValue2[10] > 0  && LevelDataManager.FoodLockValue2[10] > 0)
					{

						LevelDataManager.AnyActionPerformForEnergy=1;
						// Appends 10; the tray slot at Count-1 receives box 10's sprite.
						MakingIndex.Add(10);
						TrayIngredients[MakingIndex.Count-1].SetActive(true);
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D 
							= FoodBox[10].GetComponent<UI2DSprite>().sprite2D;
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
						
						
						
						// When ItemReffiledNotWork2 is 0, slot 10 loses one unit and the label is
						// updated to the new count.
						if (LevelDataManager.ItemReffiledNotWork2 == 0)
						{
							LevelDataManager.FoodTextValue2[10] = LevelDataManager.FoodTextValue2[10] - 1;
							PlayerPrefsX.SetIntArray("FoodTextValue2", LevelDataManager.FoodTextValue2);
							
							
							FoodBoxLabel[10].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[10].ToString();
						}
						
						
						
						
						// Box 10 is drawn empty with the PlusObject shown when its count is 0.
						if (LevelDataManager.FoodTextValue2[10] == 0)
						{
							FoodBox[10].GetComponent<UI2DSprite>().fillAmount = 0;
							FoodBox[10].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
						}
						else
						{
							FoodBox[10].GetComponent<UI2DSprite>().fillAmount = 1;
							FoodBox[10].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
						}
						
					}
					
				}
				
				
			}
			
			
			
			// Runs after any add, so a locked slot 10 shows its lock text even on a full tray.
			if (LevelDataManager.FoodLockValue2[10] == 0)
			{
				GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
				popup.transform.parent = Panel_Dialog.transform;
				popup.transform.localScale = Vector3.one;
				
				popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[10],0.5f,0.5f);
				
				soundManager.LockFoodSoundPlay();
				
			}
			else
			{
				soundManager.FoodSoundPlay_1();
				
			}
			
		}
	}
	
	
	
	/// <summary>
	/// Slot-11 version of the tap handler.
	/// </summary>
	public void OnFood_12()
	{
		// Taps are ignored while WhichDeliveryPerform is 11.
		if(LevelDataManager.WhichDeliveryPerform == 11)
		{
			return;
		}
		
		
		if (LevelCompletedOrNot > -1)
			return;
		
		
		if (MakingTrayItem.activeSelf == true)
		{
			GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.",0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}
		else
		{
			if (MakingIndex != null)
			{
				// The shared cap CurrentItmLength limits how many of these adds succeed in total.
				if (MakingIndex.Count < CurrentItmLength)
				{
					if (LevelDataManager.FoodTextValue2[11] > 0  && LevelDataManager.FoodLockValue2[11] > 0)
					{

						LevelDataManager.AnyActionPerformForEnergy=1;
						// Appends 11 and fills the tray slot at the new entry's position.
						MakingIndex.Add(11);
						TrayIngredients[MakingIndex.Count-1].SetActive(true);
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D 
							= FoodBox[11].GetComponent<UI2DSprite>().sprite2D;
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
						
						
						
						// Stock for slot 11 stays unchanged unless ItemReffiledNotWork2 is 0.
						if (LevelDataManager.ItemReffiledNotWork2 == 0)
						{
							LevelDataManager.FoodTextValue2[11] = LevelDataManager.FoodTextValue2[11] - 1;
							PlayerPrefsX.SetIntArray("FoodTextValue2", LevelDataManager.FoodTextValue2);
							
							
							FoodBoxLabel[11].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[11].ToString();
						}
						
						
						
						
						// Box 11 is redrawn from its remaining count.
						if (LevelDataManager.FoodTextValue2[11] == 0)
						{
							FoodBox[11].GetComponent<UI2DSprite>().fillAmount = 0;
							FoodBox[11].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
						}
						else
						{
							FoodBox[11].GetComponent<UI2DSprite>().fillAmount = 1;
							FoodBox[11].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
						}
						
					}
					
				}
				
				
			}
			
			
			
			// Lock popup for slot 11 when its flag is 0; otherwise the food sound.
			if (LevelDataManager.FoodLockValue2[11] == 0)
			{
				GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
				popup.transform.parent = Panel_Dialog.transform;
				popup.transform.localScale = Vector3.one;
				
				popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[11],0.5f,0.5f);
				
				soundManager.LockFoodSoundPlay();
				
			}
			else
			{
				soundManager.FoodSoundPlay_1();
				
			}
			
		}
	}
	
	
	
	/// <summary>
	/// Slot-12 version of the tap handler; it differs from the others in this file only in the
	/// sound played for an unlocked slot.
	/// </summary>
	public void OnFood_13()
	{
		// Taps are ignored while WhichDeliveryPerform is 12.
		if(LevelDataManager.WhichDeliveryPerform == 12)
		{
			return;
		}
		
		
		if (LevelCompletedOrNot > -1)
			return;
		
		
		if (MakingTrayItem.activeSelf == true)
		{
			GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
			popup.transform.parent = Panel_Dialog.transform;
			popup.transform.localScale = Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.",0.5f,0.5f);
			
			soundManager.LockFoodSoundPlay();
		}
		else
		{
			if (MakingIndex != null)
			{
				// No add once MakingIndex holds CurrentItmLength entries.
				if (MakingIndex.Count < CurrentItmLength)
				{
					if (LevelDataManager.FoodTextValue2[12] > 0  && LevelDataManager.FoodLockValue2[12] > 0)
					{

						LevelDataManager.AnyActionPerformForEnergy=1;
						// Appends 12 and shows box 12's sprite in the tray slot at the new entry's
						// position.
						MakingIndex.Add(12);
						TrayIngredients[MakingIndex.Count-1].SetActive(true);
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().sprite2D 
							= FoodBox[12].GetComponent<UI2DSprite>().sprite2D;
						TrayIngredients[MakingIndex.Count-1].GetComponent<UI2DSprite>().MakePixelPerfect();
						
						
						
						// Slot-12 stock is spent and saved only when ItemReffiledNotWork2 is 0.
						if (LevelDataManager.ItemReffiledNotWork2 == 0)
						{
							LevelDataManager.FoodTextValue2[12] = LevelDataManager.FoodTextValue2[12] - 1;
							PlayerPrefsX.SetIntArray("FoodTextValue2", LevelDataManager.FoodTextValue2);
							
							
							FoodBoxLabel[12].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[12].ToString();
						}
						
						
						
						
						// Box 12 shows its PlusObject at a count of 0 and hides it otherwise.
						if (LevelDataManager.FoodTextValue2[12] == 0)
						{
							FoodBox[12].GetComponent<UI2DSprite>().fillAmount = 0;
							FoodBox[12].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
						}
						else
						{
							FoodBox[12].GetComponent<UI2DSprite>().fillAmount = 1;
							FoodBox[12].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
						}
						
					}
					
				}
				
				
			}
			
			
			
			// A locked slot 12 shows its lock text whether or not an item was added.
			if (LevelDataManager.FoodLockValue2[12] == 0)
			{
				GameObject popup = Instantiate(TextFlyZone, new Vector3(0,-650,0), Quaternion.identity) as GameObject;
				popup.transform.parent = Panel_Dialog.transform;
				popup.transform.localScale = Vector3.one;
				
				popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[12],0.5f,0.5f);
				
				soundManager.LockFoodSoundPlay();
				
			}
			else
			{
				// This handler calls FoodSoundPlay_2, whereas OnFood_4 through OnFood_12 call
				// FoodSoundPlay_1.
				soundManager.FoodSoundPlay_2();
				
			}
			
		}
	}
}
