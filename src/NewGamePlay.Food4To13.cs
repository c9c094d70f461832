/*
 * Handles taps on food boxes 4 through 13 in a partial MonoBehaviour; each handler works on a
 * fixed slot index one below its number, so OnFood_4 uses 3 and OnFood_13 uses 12. A handler first
 * drops the tap when WhichDeliveryPerform equals its slot or LevelCompletedOrNot is above -1. It
 * then refuses with a popup while MakingTrayItem is active. Otherwise it may append its slot to
 * MakingIndex, show that food's sprite in the next TrayIngredients slot, and spend one unit of
 * stock that is persisted through PlayerPrefsX under "FoodTextValue". All handlers read and write
 * the same LevelDataManager arrays and tray list, and each one ends with either a locked-box popup
 * or a food sound.
 */
using System;
using UnityEngine;

public partial class NewGamePlay : MonoBehaviour {
   
    /// <summary>
    /// Works on slot index 3 throughout: FoodTextValue, FoodLockValue, FoodBox, FoodBoxLabel and
    /// LockedDescriptionName are all read at 3. The method has no return value; its effects are the
    /// tray list, the stock array, the saved preference, the box visuals, a popup and a sound.
    /// </summary>
    public void OnFood_4(){
    	// The tap is ignored when WhichDeliveryPerform equals this box's slot index 3, and nothing
    	// is shown or played in that case.
    	if(LevelDataManager.WhichDeliveryPerform == 3) {
    		return;
    	}
    	// Any LevelCompletedOrNot value of 0 or more blocks input, so only -1 or lower lets a tap
    	// through.
    	if(LevelCompletedOrNot > -1) {
    		return;
    	}
    	
    	// While MakingTrayItem is active the tap is refused before any stock or tray change, so no
    	// food can be added during that phase.
    	if(MakingTrayItem.activeSelf){
			// The popup is created at world position (0,-650,0) and then reparented. Assigning
			// transform.parent keeps the world transform, which is why the local scale is reset to
			// one next: this gives the popup unit scale under Panel_Dialog.
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
			popupAchievement.ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			//return the function code if Burger is Playing
    		return;
    	}
    	// A null MakingIndex skips the whole add step but still falls through to the lock check
    	// and sound at the end.
    	if(MakingIndex != null){
    		// The tray holds at most CurrentItmLength items. Once it is full, the tap adds nothing
    		// but still plays a sound below.
    		if(MakingIndex.Count < CurrentItmLength ){
    			// Both counters must be above zero. A box whose FoodLockValue is 0 skips this
    			// block and is handled by the locked popup after it.
    			if(LevelDataManager.FoodTextValue[3] > 0 && LevelDataManager.FoodLockValue[3] > 0){
    				LevelDataManager.AnyActionPerformForEnergy = 1;
    				// Appending first makes Count - 1 the index of the slot just filled. For
    				// example, with 2 items already in the tray, Count becomes 3 and
    				// TrayIngredients[2] shows this food, so TrayIngredients needs at least
    				// CurrentItmLength entries.
    				MakingIndex.Add(3);
    				TrayIngredients[MakingIndex.Count -1].SetActive(true);
    				// Copies the box's own sprite so the tray slot shows the same image, then
    				// MakePixelPerfect sizes the widget to that new sprite.
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().sprite2D = FoodBox[3].GetComponent<UI2DSprite>().sprite2D;
    				
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().MakePixelPerfect();
    				// Stock is spent only when ItemReffiledNotWork is 0. Any other value adds the
    				// item to the tray without touching the count or the label.
    				if(LevelDataManager.ItemReffiledNotWork == 0){
    					LevelDataManager.FoodTextValue[3] = LevelDataManager.FoodTextValue[3] - 1;
    					// The whole FoodTextValue array is written under one key, so the new count
    					// is saved together with every other box's count.
    					PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
    					FoodBoxLabel[3].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[3].ToString();
    				}
    				// This runs after the optional decrement: stock 1 becomes 0 here, which
    				// empties the box (fillAmount 0) and shows its PlusObject child; any positive
    				// count keeps the box full and hides that child.
    				if(LevelDataManager.FoodTextValue[3] == 0){
    					FoodBox[3].GetComponent<UI2DSprite>().fillAmount = 0;
    					FoodBox[3].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
    				}else{
    					FoodBox[3].GetComponent<UI2DSprite>().fillAmount = 1;
    					FoodBox[3].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
    				}
    			}
    		}
    	}
    	
    	// This check runs whether or not an item was added, so every tap that gets past the early
    	// returns produces exactly one sound.
    	if(LevelDataManager.FoodLockValue[3] == 0){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
	        // Index 3 of LockedDescriptionName supplies the message for this locked box.
	        popupAchievement.ShowPopup(ShopScript.LockedDescriptionName[3], 0.5f,0.5f);
	        soundManager.LockFoodSoundPlay();
		}else{
			soundManager.FoodSoundPlay_1();
		}
    }
    /// <summary>
    /// Same flow as OnFood_4, but on slot index 4. The early-return value and every array index
    /// below are 4, so moving this handler to another slot means changing all of them together.
    /// </summary>
    public void OnFood_5(){
    	if(LevelDataManager.WhichDeliveryPerform == 4) {
    		return;
    	}
    	if(LevelCompletedOrNot > -1) {
    		return;
    	}
    	
    	// Refusing here plays the lock sound rather than the food sound, and MakingIndex stays
    	// unchanged.
    	if(MakingTrayItem.activeSelf){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
			popupAchievement.ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			//return the function code if Burger is Playing
    		return;
    	}
    	if(MakingIndex != null){
    		if(MakingIndex.Count < CurrentItmLength ){
    			if(LevelDataManager.FoodTextValue[4] > 0 && LevelDataManager.FoodLockValue[4] > 0){
    				LevelDataManager.AnyActionPerformForEnergy = 1;
    				// Example: with CurrentItmLength 3 and one item in the tray, Count goes to 2
    				// and TrayIngredients[1] takes FoodBox[4]'s sprite. A later tap with 3 items
    				// already in the tray is stopped by the Count check above.
    				MakingIndex.Add(4);
    				TrayIngredients[MakingIndex.Count -1].SetActive(true);
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().sprite2D = FoodBox[4].GetComponent<UI2DSprite>().sprite2D;
    				
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().MakePixelPerfect();
    				// With FoodTextValue[4] at 5, this leaves 4, saves the array and sets the
    				// label text to "4".
    				if(LevelDataManager.ItemReffiledNotWork == 0){
    					LevelDataManager.FoodTextValue[4] = LevelDataManager.FoodTextValue[4] - 1;
    					PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
    					FoodBoxLabel[4].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[4].ToString();
    				}
    				if(LevelDataManager.FoodTextValue[4] == 0){
    					FoodBox[4].GetComponent<UI2DSprite>().fillAmount = 0;
    					FoodBox[4].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
    				}else{
    					FoodBox[4].GetComponent<UI2DSprite>().fillAmount = 1;
    					FoodBox[4].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
    				}
    			}
    		}
    	}
    	
    	if(LevelDataManager.FoodLockValue[4] == 0){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
	        popupAchievement.ShowPopup(ShopScript.LockedDescriptionName[4], 0.5f,0.5f);
	        soundManager.LockFoodSoundPlay();
		}else{
			// This is reached for unlocked boxes even when the tray was full or stock was zero, so
			// the food sound alone does not confirm that anything was added.
			soundManager.FoodSoundPlay_1();
		}
    }
    /// <summary>
    /// Handles slot index 5 with the same sequence as the other handlers: guards, popup refusal,
    /// optional add and stock spend, then popup or sound.
    /// </summary>
    public void OnFood_6(){
    	if(LevelDataManager.WhichDeliveryPerform == 5) {
    		return;
    	}
    	if(LevelCompletedOrNot > -1) {
    		return;
    	}
    	
    	if(MakingTrayItem.activeSelf){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
			popupAchievement.ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			//return the function code if Burger is Playing
    		return;
    	}
    	if(MakingIndex != null){
    		if(MakingIndex.Count < CurrentItmLength ){
    			// A box with FoodLockValue above 0 but no stock adds nothing and still plays the
    			// normal food sound. A box with stock but FoodLockValue 0 gets the locked popup
    			// instead.
    			if(LevelDataManager.FoodTextValue[5] > 0 && LevelDataManager.FoodLockValue[5] > 0){
    				LevelDataManager.AnyActionPerformForEnergy = 1;
    				MakingIndex.Add(5);
    				TrayIngredients[MakingIndex.Count -1].SetActive(true);
    				TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().sprite2D = FoodBox[5].GetComponent<UI2DSprite>().sprite2D;
    				
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().MakePixelPerfect();
    				// When the count is left unchanged here, it is still positive at the check
    				// below, so the box stays drawn full.
    				if(LevelDataManager.ItemReffiledNotWork == 0){
    					LevelDataManager.FoodTextValue[5] = LevelDataManager.FoodTextValue[5] - 1;
    					PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
    					FoodBoxLabel[5].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[5].ToString();
    				}
    				if(LevelDataManager.FoodTextValue[5] == 0){
    					FoodBox[5].GetComponent<UI2DSprite>().fillAmount = 0;
    					FoodBox[5].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
    				}else{
    					FoodBox[5].GetComponent<UI2DSprite>().fillAmount = 1;
    					FoodBox[5].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
    				}
    			}
    		}
    	}
    	
    	// The locked popup uses LockedDescriptionName[5], the same slot index as every other
    	// lookup in this method.
    	if(LevelDataManager.FoodLockValue[5] == 0){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
	        popupAchievement.ShowPopup(ShopScript.LockedDescriptionName[5], 0.5f,0.5f);
	        soundManager.LockFoodSoundPlay();
		}else{
			soundManager.FoodSoundPlay_1();
		}
    }
    /// <summary>
    /// Slot index 6 version; it shares MakingIndex and TrayIngredients with every other handler, so
    /// a tap on any box fills the next free tray slot, whichever box filled the previous one.
    /// </summary>
    public void OnFood_7(){
    	if(LevelDataManager.WhichDeliveryPerform == 6) {
    		return;
    	}
    	if(LevelCompletedOrNot > -1) {
    		return;
    	}
    	
    	if(MakingTrayItem.activeSelf){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
			popupAchievement.ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			//return the function code if Burger is Playing
    		return;
    	}
    	if(MakingIndex != null){
    		if(MakingIndex.Count < CurrentItmLength ){
    			if(LevelDataManager.FoodTextValue[6] > 0 && LevelDataManager.FoodLockValue[6] > 0){
    				// The flag is raised only when an item is actually added, not on refused or
    				// blocked taps.
    				LevelDataManager.AnyActionPerformForEnergy = 1;
    				MakingIndex.Add(6);
    				TrayIngredients[MakingIndex.Count -1].SetActive(true);
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().sprite2D = FoodBox[6].GetComponent<UI2DSprite>().sprite2D;
    				
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().MakePixelPerfect();
    				if(LevelDataManager.ItemReffiledNotWork == 0){
    					LevelDataManager.FoodTextValue[6] = LevelDataManager.FoodTextValue[6] - 1;
    					PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
    					// The label shows the decremented FoodTextValue[6] directly, so the label
    					// and the saved array always agree after a spend.
    					FoodBoxLabel[6].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[6].ToString();
    				}
    				if(LevelDataManager.FoodTextValue[6] == 0){
    					FoodBox[6].GetComponent<UI2DSprite>().fillAmount = 0;
    					// FindChild looks up the child named PlusObject by name, so each FoodBox
    					// entry must keep a direct child with exactly that name for this line to
    					// reach SetActive.
    					FoodBox[6].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
    				}else{
    					FoodBox[6].GetComponent<UI2DSprite>().fillAmount = 1;
    					FoodBox[6].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
    				}
    			}
    		}
    	}
    	
    	if(LevelDataManager.FoodLockValue[6] == 0){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
	        popupAchievement.ShowPopup(ShopScript.LockedDescriptionName[6], 0.5f,0.5f);
	        soundManager.LockFoodSoundPlay();
		}else{
			soundManager.FoodSoundPlay_1();
		}
    }
    /// <summary>
    /// Handles slot index 7; it returns early when WhichDeliveryPerform is 7.
    /// </summary>
    public void OnFood_8(){
    	if(LevelDataManager.WhichDeliveryPerform == 7) {
    		return;
    	}
    	if(LevelCompletedOrNot > -1) {
    		return;
    	}
    	
    	if(MakingTrayItem.activeSelf){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
			popupAchievement.ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			//return the function code if Burger is Playing
    		return;
    	}
    	// The null check comes before Count is read, so a missing list never reaches the Count or
    	// Add calls.
    	if(MakingIndex != null){
    		if(MakingIndex.Count < CurrentItmLength ){
    			if(LevelDataManager.FoodTextValue[7] > 0 && LevelDataManager.FoodLockValue[7] > 0){
    				LevelDataManager.AnyActionPerformForEnergy = 1;
    				MakingIndex.Add(7);
    				TrayIngredients[MakingIndex.Count -1].SetActive(true);
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().sprite2D = FoodBox[7].GetComponent<UI2DSprite>().sprite2D;
    				
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().MakePixelPerfect();
    				if(LevelDataManager.ItemReffiledNotWork == 0){
    					// Going from FoodTextValue[7] = 1 to 0 here makes the check below empty
    					// the box and show its PlusObject.
    					LevelDataManager.FoodTextValue[7] = LevelDataManager.FoodTextValue[7] - 1;
    					PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
    					FoodBoxLabel[7].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[7].ToString();
    				}
    				if(LevelDataManager.FoodTextValue[7] == 0){
    					FoodBox[7].GetComponent<UI2DSprite>().fillAmount = 0;
    					FoodBox[7].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
    				}else{
    					FoodBox[7].GetComponent<UI2DSprite>().fillAmount = 1;
    					FoodBox[7].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
    				}
    			}
    		}
    	}
    	
    	// A locked box still passed the add guard above without changing anything, because
    	// FoodLockValue[7] > 0 was false there.
    	if(LevelDataManager.FoodLockValue[7] == 0){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
	        popupAchievement.ShowPopup(ShopScript.LockedDescriptionName[7], 0.5f,0.5f);
	        soundManager.LockFoodSoundPlay();
		}else{
			soundManager.FoodSoundPlay_1();
		}
    }
    /// <summary>
    /// Handles slot index 8. Apart from that index, the logic is the same as in the neighbouring
    /// handlers.
    /// </summary>
    public void OnFood_9(){
    	if(LevelDataManager.WhichDeliveryPerform == 8) {
    		return;
    	}
    	if(LevelCompletedOrNot > -1) {
    		return;
    	}
    	
    	// This refusal is checked before the stock test, so it wins even when FoodTextValue[8] is
    	// zero or the box is locked.
    	if(MakingTrayItem.activeSelf){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
			popupAchievement.ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			//return the function code if Burger is Playing
    		return;
    	}
    	if(MakingIndex != null){
    		if(MakingIndex.Count < CurrentItmLength ){
    			if(LevelDataManager.FoodTextValue[8] > 0 && LevelDataManager.FoodLockValue[8] > 0){
    				LevelDataManager.AnyActionPerformForEnergy = 1;
    				// Example: with CurrentItmLength 4 and three items in the tray, Count becomes
    				// 4 and TrayIngredients[3], the last allowed slot, receives this sprite.
    				MakingIndex.Add(8);
    				TrayIngredients[MakingIndex.Count -1].SetActive(true);
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().sprite2D = FoodBox[8].GetComponent<UI2DSprite>().sprite2D;
    				
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().MakePixelPerfect();
    				if(LevelDataManager.ItemReffiledNotWork == 0){
    					LevelDataManager.FoodTextValue[8] = LevelDataManager.FoodTextValue[8] - 1;
    					PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
    					FoodBoxLabel[8].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[8].ToString();
    				}
    				if(LevelDataManager.FoodTextValue[8] == 0){
    					FoodBox[8].GetComponent<UI2DSprite>().fillAmount = 0;
    					FoodBox[8].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
    				}else{
    					// fillAmount 1 is set on every successful add that leaves stock above
    					// zero, even if the box was already full.
    					FoodBox[8].GetComponent<UI2DSprite>().fillAmount = 1;
    					FoodBox[8].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
    				}
    			}
    		}
    	}
    	
    	if(LevelDataManager.FoodLockValue[8] == 0){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
	        popupAchievement.ShowPopup(ShopScript.LockedDescriptionName[8], 0.5f,0.5f);
	        soundManager.LockFoodSoundPlay();
		}else{
			soundManager.FoodSoundPlay_1();
		}
    }
    /// <summary>
    /// Handles slot index 9; WhichDeliveryPerform equal to 9 skips it silently.
    /// </summary>
    public void OnFood_10(){
    	if(LevelDataManager.WhichDeliveryPerform == 9) {
    		return;
    	}
    	if(LevelCompletedOrNot > -1) {
    		return;
    	}
    	
    	if(MakingTrayItem.activeSelf){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
			popupAchievement.ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			//return the function code if Burger is Playing
    		return;
    	}
    	if(MakingIndex != null){
    		if(MakingIndex.Count < CurrentItmLength ){
    			if(LevelDataManager.FoodTextValue[9] > 0 && LevelDataManager.FoodLockValue[9] > 0){
    				LevelDataManager.AnyActionPerformForEnergy = 1;
    				// The value stored in MakingIndex is the slot number 9, not the button number
    				// 10.
    				MakingIndex.Add(9);
    				TrayIngredients[MakingIndex.Count -1].SetActive(true);
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().sprite2D = FoodBox[9].GetComponent<UI2DSprite>().sprite2D;
    				
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().MakePixelPerfect();
    				if(LevelDataManager.ItemReffiledNotWork == 0){
    					LevelDataManager.FoodTextValue[9] = LevelDataManager.FoodTextValue[9] - 1;
    					// The save happens on every spend, so each tap that decrements stock
    					// writes the full array once.
    					PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
    					FoodBoxLabel[9].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[9].ToString();
    				}
    				if(LevelDataManager.FoodTextValue[9] == 0){
    					FoodBox[9].GetComponent<UI2DSprite>().fillAmount = 0;
    					FoodBox[9].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
    				}else{
    					FoodBox[9].GetComponent<UI2DSprite>().fillAmount = 1;
    					FoodBox[9].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
    				}
    			}
    		}
    	}
    	
    	// LockedDescriptionName[9] must exist for this popup; it is indexed by the same slot
    	// number as the food arrays.
    	if(LevelDataManager.FoodLockValue[9] == 0){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
	        popupAchievement.ShowPopup(ShopScript.LockedDescriptionName[9], 0.5f,0.5f);
	        soundManager.LockFoodSoundPlay();
		}else{
			soundManager.FoodSoundPlay_1();
		}
    }
    /// <summary>
    /// Handles slot index 10, the second-to-last handler in this group.
    /// </summary>
    public void OnFood_11(){
    	if(LevelDataManager.WhichDeliveryPerform == 10) {
    		return;
    	}
    	if(LevelCompletedOrNot > -1) {
    		return;
    	}
    	
    	if(MakingTrayItem.activeSelf){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
			popupAchievement.ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			//return the function code if Burger is Playing
    		return;
    	}
    	// If MakingIndex is null, this handler still plays the food or lock sound below without
    	// adding anything.
    	if(MakingIndex != null){
    		if(MakingIndex.Count < CurrentItmLength ){
    			if(LevelDataManager.FoodTextValue[10] > 0 && LevelDataManager.FoodLockValue[10] > 0){
    				LevelDataManager.AnyActionPerformForEnergy = 1;
    				MakingIndex.Add(10);
    				TrayIngredients[MakingIndex.Count -1].SetActive(true);
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().sprite2D = FoodBox[10].GetComponent<UI2DSprite>().sprite2D;
    				
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().MakePixelPerfect();
    				if(LevelDataManager.ItemReffiledNotWork == 0){
    					// With FoodTextValue[10] at 2, this leaves 1, so the box stays full and
    					// its PlusObject stays hidden.
    					LevelDataManager.FoodTextValue[10] = LevelDataManager.FoodTextValue[10] - 1;
    					PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
    					FoodBoxLabel[10].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[10].ToString();
    				}
    				if(LevelDataManager.FoodTextValue[10] == 0){
    					FoodBox[10].GetComponent<UI2DSprite>().fillAmount = 0;
    					FoodBox[10].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
    				}else{
    					FoodBox[10].GetComponent<UI2DSprite>().fillAmount = 1;
    					FoodBox[10].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
    				}
    			}
    		}
    	}
    	
    	if(LevelDataManager.FoodLockValue[10] == 0){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
	        popupAchievement.ShowPopup(ShopScript.LockedDescriptionName[10], 0.5f,0.5f);
	        soundManager.LockFoodSoundPlay();
		}else{
			// A food sound here only means the box is unlocked; it plays the same way whether the
			// tray changed or not.
			soundManager.FoodSoundPlay_1();
		}
    }
    /// <summary>
    /// Handles slot index 11; the guards, tray append and stock handling match the other handlers.
    /// </summary>
    public void OnFood_12(){
    	if(LevelDataManager.WhichDeliveryPerform == 11) {
    		return;
    	}
    	if(LevelCompletedOrNot > -1) {
    		return;
    	}
    	
    	if(MakingTrayItem.activeSelf){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
			popupAchievement.ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			//return the function code if Burger is Playing
    		return;
    	}
    	if(MakingIndex != null){
    		if(MakingIndex.Count < CurrentItmLength ){
    			// When FoodTextValue[11] is 0, the tray is left as it is, and this box's fill and
    			// PlusObject are not refreshed by this tap.
    			if(LevelDataManager.FoodTextValue[11] > 0 && LevelDataManager.FoodLockValue[11] > 0){
    				LevelDataManager.AnyActionPerformForEnergy = 1;
    				MakingIndex.Add(11);
    				TrayIngredients[MakingIndex.Count -1].SetActive(true);
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().sprite2D = FoodBox[11].GetComponent<UI2DSprite>().sprite2D;
    				
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().MakePixelPerfect();
    				if(LevelDataManager.ItemReffiledNotWork == 0){
    					LevelDataManager.FoodTextValue[11] = LevelDataManager.FoodTextValue[11] - 1;
    					PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
    					FoodBoxLabel[11].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[11].ToString();
    				}
    				// The fill and PlusObject are refreshed only after a successful add. A refused
    				// tap leaves whatever state the box was last given.
    				if(LevelDataManager.FoodTextValue[11] == 0){
    					FoodBox[11].GetComponent<UI2DSprite>().fillAmount = 0;
    					FoodBox[11].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
    				}else{
    					FoodBox[11].GetComponent<UI2DSprite>().fillAmount = 1;
    					FoodBox[11].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
    				}
    			}
    		}
    	}
    	
    	if(LevelDataManager.FoodLockValue[11] == 0){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
	        popupAchievement.ShowPopup(ShopScript.LockedDescriptionName[11], 0.5f,0.5f);
	        soundManager.LockFoodSoundPlay();
		}else{
			soundManager.FoodSoundPlay_1();
		}
    }
    /// <summary>
    /// Handles slot index 12, the last slot covered here. It differs from the other handlers only
    /// in the unlocked sound it plays at the end.
    /// </summary>
    public void OnFood_13(){
    	if(LevelDataManager.WhichDeliveryPerform == 12) {
    		return;
    	}
    	if(LevelCompletedOrNot > -1) {
    		return;
    	}
    	
    	if(MakingTrayItem.activeSelf){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
			popupAchievement.ShowPopup("Hold on.Burger will need some time to prepare.", 0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			//return the function code if Burger is Playing
    		return;
    	}
    	if(MakingIndex != null){
    		if(MakingIndex.Count < CurrentItmLength ){
    			if(LevelDataManager.FoodTextValue[12] > 0 && LevelDataManager.FoodLockValue[12] > 0){
    				LevelDataManager.AnyActionPerformForEnergy = 1;
    				// Example: with an empty tray and CurrentItmLength 2, Count becomes 1 and
    				// TrayIngredients[0] shows FoodBox[12]'s sprite.
    				MakingIndex.Add(12);
    				TrayIngredients[MakingIndex.Count -1].SetActive(true);
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().sprite2D = FoodBox[12].GetComponent<UI2DSprite>().sprite2D;
    				
    				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().MakePixelPerfect();
    				if(LevelDataManager.ItemReffiledNotWork == 0){
    					// A count of 1 drops to 0 here and is saved, so box 13 shows as empty from
    					// the check just below.
    					LevelDataManager.FoodTextValue[12] = LevelDataManager.FoodTextValue[12] - 1;
    					PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
    					FoodBoxLabel[12].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue[12].ToString();
    				}
    				if(LevelDataManager.FoodTextValue[12] == 0){
    					FoodBox[12].GetComponent<UI2DSprite>().fillAmount = 0;
    					FoodBox[12].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
    				}else{
    					FoodBox[12].GetComponent<UI2DSprite>().fillAmount = 1;
    					FoodBox[12].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
    				}
    			}
    		}
    	}
    	
    	if(LevelDataManager.FoodLockValue[12] == 0){
			GameObject newText = Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity) as GameObject;
			newText.transform.parent = Panel_Dialog.transform;
			newText.transform.localScale = Vector3.one;
			PopupAchievement popupAchievement = newText.GetComponent<PopupAchievement>();
	        popupAchievement.ShowPopup(ShopScript.LockedDescriptionName[12], 0.5f,0.5f);
	        soundManager.LockFoodSoundPlay();
		}else{
			// This unlocked path calls FoodSoundPlay_2, while boxes 4 through 12 call
			// FoodSoundPlay_1.
			soundManager.FoodSoundPlay_2();
		}
    }
}
