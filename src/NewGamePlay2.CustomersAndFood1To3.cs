/*
 * Handles customer seating, order choice and the first three ingredient buttons in the sandwich
 * game, keeping the seat and order state in shared arrays. createCustomer marks a seat as taken,
 * picks a product and records it in availableOrderForCustomers, then hands seat, product,
 * ingredients and destination to the spawned customer's charScript. It clears
 * canCreateNewCustomer, and the reactiveCustomerCreation coroutine it starts sets the flag again
 * after a delay, so customers arrive one at a time. OnFood_1 to OnFood_3 add one ingredient to the
 * tray, use up stored stock and move the tutorial arrow and text to the next step. GameTimerFinish
 * runs once and clears every tagged customer and food object.
 */
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class NewGamePlay2 : MonoBehaviour {

    /// <summary>
    /// Returns true only when every seat under consideration is free. Before level 10 only the
    /// first three seats count, so extra seats never block the check.
    /// </summary>
    bool FreeSeatsCheck()
    {
        // The result starts as true and the loop stops at the first occupied seat that counts.
        bool allFree = true;
        for (int i = 0; i < availableSeatForCustomers.Length; i++) {
            // LevelNo is read on every pass. Below level 10, seats from index 3 upward are skipped
            // without a check, so seats [true,true,true,false] give true at level 5 but false at
            // level 10.
            if (LevelDataManager.LevelNo < 10) {
                if (i < 3) {
                    if (!availableSeatForCustomers[i]) {
                        allFree = false;
                        break;
                    }
                }
            } else {
                if (!availableSeatForCustomers[i]) {
                    allFree = false;
                    break;
                }
            }
        }
        if (allFree) { return true; } else {
            return false;
        }
    }

	int monitorAvailableSeats(){
		// freeSeatIndex is rebuilt from scratch on each call, so it holds only the indices that
		// are free right now.
		freeSeatIndex= new List<int>();
		for (int i = 0; i < availableSeatForCustomers.Length; i++) {
			if(availableSeatForCustomers[i]){
				freeSeatIndex.Add(i);
			}
		}
		LevelDataManager.Logger("Available seats: " +freeSeatIndex);
		// Returns -1 when at least one seat is free and 0 when every seat is taken.
		if (freeSeatIndex.Count > 0) {
			return -1;
		} else {
			return 0;
		}
	}
	void createCustomer(int _seatIndex){
        // While the tutorial runs, the caller's seat choice is overridden: step 0 forces seat 0
        // and step -2 forces seat 1.
        if (!tutorialComplete)
        {
            if (LevelDataManager.level_tutorial_value == 0)
            {
                _seatIndex = 0;
            }
            else if (LevelDataManager.level_tutorial_value == -2)
            {
                _seatIndex = 1;
                // The step moves off -2 at once, so a later call during the 2 second wait does not
                // schedule a second callback.
                LevelDataManager.level_tutorial_value=-30;
				// After 2 seconds the callback shows the arrow, box and girl, stops the timer bar,
				// sets the step to -3 and sets Time.timeScale to 0, which freezes scaled-time play
				// until something else restores it.
				LeanTween.delayedCall(TutorialOn.gameObject, 2.0f, () =>
                {
                    TutorialOn.SetActive(true);
                    TutorialOn.transform.FindChild("ArrowParent").transform.gameObject.SetActive(true);
                    TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
                     TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, true);
                    TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-440,217,0);
                    TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0,0,0);   
                    TutorialOn.transform.FindChild("ArrowParent").transform.localScale = new Vector3(-1, 1, 1);
                    TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
                    LevelDataManager.Logger("hello this is number twelve");
                    TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = "Here is another one.";
                    TutorialOn.transform.FindChild("Bg").GetComponent<UI2DSprite>().color = new Color(1,1,1,0.2f);
					TimerBar.GetComponent<NewTimerScript>().StopTimer = true;
					LevelDataManager.level_tutorial_value = -3;
                    Time.timeScale = 0.0f;
					TutCount = 8;
                });
            }
        }
		// The flag is cleared before the quota check, so creation also stays off when no customers
		// are left to show.
		canCreateNewCustomer=false;
		
		LevelDataManager.Logger("ShownCustomerLength "+ShownCustomerLength);
		// ShownCustomerLength counts the customers still to come. At zero nothing is spawned, but
		// a tutorial seat override above has already happened.
		if (ShownCustomerLength > 0) {
			ShownCustomerLength--;
		} else{
			return;
		}

		// Temp_Shown_CustomerIndex counts the customers shown so far. reactiveCustomerCreation
		// compares it with Shown_CustomerIndex.
		Temp_Shown_CustomerIndex++;
		// The label shows arrivals against the total: with 10 in total and 7 still to come after
		// the decrement, it reads "3/10".
		CustomerBar.transform.FindChild("CustomerLabel").GetComponent<UILabel>().text=(LevelDataManager.level_Total_Customers- ShownCustomerLength).ToString()+"/"+LevelDataManager.level_Total_Customers.ToString();

		// The delay before the next customer starts here, before this customer is built.
		StartCoroutine(reactiveCustomerCreation());


		// Unity's integer Random.Range leaves out the upper bound, so any prefab in customers can
		// be chosen.
		GameObject _customerType=customers[UnityEngine.Random.Range(0,customers.Length)];
		Vector3 _destination=seatPositions[_seatIndex];
		// The seat is marked as taken before spawning, so FreeSeatsCheck and monitorAvailableSeats
		// already see it as occupied.
		availableSeatForCustomers[_seatIndex]=false;
		newCustomer=Instantiate(_customerType,new Vector3(0,0,0),Quaternion.Euler(0.0f,0.0f,0.0f)) as GameObject;
		// cusValue only goes up, so each spawned customer gets a distinct name.
		newCustomer.transform.name="Customer_"+cusValue.ToString();
		cusValue++;
		// Setting transform.parent keeps the world scale, so localScale is reset to one afterwards
		// to match the panel.
		newCustomer.transform.parent = GameObject.Find("Panel_Gameplay").transform;
		newCustomer.transform.localScale = Vector3.one;

		// MakingProductId must hold at least one id. Otherwise the index below is out of range.
		int food_indexer=UnityEngine.Random.Range(0,LevelDataManager.MakingProductId.Count);

		// orderedSeat is the first seat already waiting on this product id, or -1 if none is.
		int orderedSeat=Array.IndexOf(availableOrderForCustomers,LevelDataManager.MakingProductId[food_indexer]);

		int newFoodIndex=0;
		
		// A new product is tried only when the same product is already ordered at a higher seat
		// and there is more than one product. For seat 0 with orders [x,5,y] and product 5 picked,
		// orderedSeat is 1, so MakeMeNumber is asked for another. A match at a lower seat, or no
		// match, keeps the pick.
		if(_seatIndex<orderedSeat && LevelDataManager.MakingProductId.Count>1){
			LevelDataManager.Logger("_seatIndex "+_seatIndex+" newseatIndex "+orderedSeat);
			// The current orders of all seats go in as the exclusion list, so MakeMeNumber returns
			// an index into MakingProductId, not a product id.
			newFoodIndex=MakeMeNumber(food_indexer,availableOrderForCustomers);
			if(newFoodIndex!=-1){
				food_indexer=newFoodIndex;
			}
			LevelDataManager.Logger("food_indexer "+food_indexer);
		}
		
		LevelDataManager.Logger("out food_indexer "+food_indexer);
		// The order is stored for this seat, so later calls see it when they look for duplicates.
		availableOrderForCustomers[_seatIndex]=LevelDataManager.MakingProductId[food_indexer];
		int _actualProduct=LevelDataManager.MakingProductId[food_indexer];
		// MenuMaterial is indexed by product id, so its order must follow the product ids.
		newCustomer.transform.FindChild("Parent").gameObject.transform.FindChild("Burger").GetComponent<UI2DSprite>().sprite2D=MenuMaterial[_actualProduct];
		// charScript receives the seat, the wanted product, that product's ingredient ids and the
		// seat position. It gets no other setup here.
		newCustomer.GetComponent<charScript>().mySeat=_seatIndex;
		newCustomer.GetComponent<charScript>().customerNeeds= _actualProduct;
		newCustomer.GetComponent<charScript>().productIngredientsIDs=LevelDataManager.MenuMaterialProductId[_actualProduct];
		newCustomer.GetComponent<charScript>().destination=_destination;
	}

	/// <summary>
	/// Picks a product index whose id is not in excludeList, falling back to a neighbour of foodInd.
	/// excludeList holds product ids from availableOrderForCustomers.
	/// </summary>
	int MakeMeNumber(int foodInd ,params int[] excludeList){
		// The product ids are put in a set so each candidate can be looked up quickly.
		var excluding = new HashSet<int>(excludeList);
		// The query is lazy and yields indices into MakingProductId whose ids are not excluded. It
		// runs again for Count and for ElementAt.
		var possibleNumbers = Enumerable.Range(0, LevelDataManager.MakingProductId.Count).Where(i => !excluding.Contains(LevelDataManager.MakingProductId[i]));
		// rndIndex spans the remaining candidates. With every product excluded it is past the
		// end and throws, which sends control to the fallback below.
		int rndIndex = randNumber.Next(0,possibleNumbers.Count());
		
		LevelDataManager.Logger("index " +rndIndex);
		// -1 marks that ElementAt did not return. It is still -1 when control reaches the catch
		// block.
		int returnValue=-1;
		try {


			// ElementAt on the filtered sequence throws ArgumentOutOfRangeException when every
			// product is excluded.
			returnValue = possibleNumbers.ElementAt(rndIndex);

			LevelDataManager.Logger("returnValue " +returnValue);
		} catch (Exception) {
			LevelDataManager.Logger("before exception " +returnValue);
			// The fallback tries the next index, then the previous one, then foodInd itself. With
			// 3 products and foodInd 2 it tries 3, which is out of range, and returns 1. With one
			// product and foodInd 0 it returns 0. The fallback does not check the exclusion list.
			if(returnValue==-1){
				returnValue=foodInd;
				returnValue++;
				LevelDataManager.Logger("internal exception " +returnValue);
				if(returnValue>=LevelDataManager.MakingProductId.Count){
					returnValue=foodInd;
					returnValue--;
					LevelDataManager.Logger("if internal exception " +returnValue);
					if(returnValue<0){
						returnValue=foodInd;
						LevelDataManager.Logger("if if internal exception " +returnValue);
					}
				}
			}
			LevelDataManager.Logger("exception " +returnValue);
		}
		return returnValue;
	}

	IEnumerator reactiveCustomerCreation(){
		// WaitForSeconds uses scaled time, so the wait does not move on while Time.timeScale is 0.
		yield return new WaitForSeconds(delay);
		// Creation is turned back on only while fewer customers have been shown than
		// Shown_CustomerIndex and the tutorial step is 1. Otherwise the flag stays false.
		if(Temp_Shown_CustomerIndex<Shown_CustomerIndex && LevelDataManager.level_tutorial_value==1){
			canCreateNewCustomer=true;
		}
	}

	void GameTimerFinish(){
		LevelDataManager.Logger("game timer ends");
		// The gameIsFinished guard makes the cleanup run only once, even if the timer ends more
		// than once.
		if(gameIsFinished){return;}
		gameIsFinished=true;

		// Every object tagged "customer" is destroyed, wherever it is in the scene.
		GameObject[] _customers=GameObject.FindGameObjectsWithTag("customer");

		if (_customers != null) {

			for (int i = 0; i < _customers.Length; i++) {
				Destroy(_customers [i]);
			}
		}
		GameObject[] _food = GameObject.FindGameObjectsWithTag("food");
		
		if(_food!=null){
			for (var i = 0; i < _food.Length; i++) {
				Destroy(_food [i]);
			}
		}

		// Hiding the tray also ends the "Hold on" block in the food handlers.
		MakingTrayItem.SetActive(false);
	}
    
	public void OnFood_1()
	{
        // Each food handler ignores taps while WhichDeliveryPerform equals its own index: 0 here,
        // 1 and 2 in the others.
        if (LevelDataManager.WhichDeliveryPerform == 0)
        {
            return;
        }
        // Any LevelCompletedOrNot value of -1 or higher turns the buttons off. Play needs a value
        // below -1.
        if (LevelCompletedOrNot > -1)
        {
            return;
        }
		// While the tray is active, taps are refused with a popup and nothing else happens, so no
		// tutorial step moves on.
		if (MakingTrayItem.activeSelf) {
			GameObject _popup = Instantiate(TextFlyZone, new Vector3(0, -650, 0), Quaternion.identity) as GameObject;
			_popup.transform.parent=Panel_Dialog.transform;
			_popup.transform.localScale=Vector3.one;
			_popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.",0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			return;
		}
		
		if (MakingIndex != null) {
			// An ingredient is added only if the tray has a free slot and food 0 has stock above
			// zero and is not locked. If this fails, the tutorial and sound steps below still run.
			if(MakingIndex.Count < CurrentItmLength && LevelDataManager.FoodTextValue2[0]>0 && LevelDataManager.FoodLockValue2[0]>0){
				LevelDataManager.AnyActionPerformForEnergy = 1;
				MakingIndex.Add(0);
				// After Add, Count-1 is the new slot, so the third ingredient shows in
				// TrayIngredients[2], and the tray shows the button's sprite.
				TrayIngredients[MakingIndex.Count -1].SetActive(true);
				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().sprite2D=FoodBox[0].GetComponent<UI2DSprite>().sprite2D;
				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().MakePixelPerfect();
                // Stock is used up and saved only when ItemReffiledNotWork2 is 0. With any other
                // value the ingredient costs nothing.
                if (LevelDataManager.ItemReffiledNotWork2 == 0)
                {
                    LevelDataManager.FoodTextValue2[0] = LevelDataManager.FoodTextValue2[0] - 1;

                    // The whole stock array is written back to PlayerPrefs under the same key, so
                    // the saved values match memory.
                    PlayerPrefsX.SetIntArray("FoodTextValue2", LevelDataManager.FoodTextValue2);
                    FoodBoxLabel[0].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[0].ToString();
                }
				// When stock runs out, the box is shown empty, the refill plus is hidden while the
				// tutorial overlay is up, and SecondTutForRefill is called with this food's index.
				if(LevelDataManager.FoodTextValue2[0]==0){
					FoodBox[0].GetComponent<UI2DSprite>().fillAmount = 0;
					if(!TutorialOn.activeSelf){
						FoodBox[0].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
					} else{
											FoodBox[0].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);

					}
					SecondTutForRefill(0);
				} else {
					FoodBox[0].GetComponent<UI2DSprite>().fillAmount = 1;
					FoodBox[0].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
				}
			}
		}

		// At tutorial step 0 or -5, box 1 is brought forward with CurrentFoodLayer and badge
		// depths 37/40 while boxes 0 and 2 keep 22/23, and the arrow moves to it.
		if (LevelDataManager.level_tutorial_value == 0  || LevelDataManager.level_tutorial_value == -5) {
				FoodBox[0].GetComponent<UI2DSprite>().depth=ActualFoodLayer;
				FoodBox[1].GetComponent<UI2DSprite>().depth=CurrentFoodLayer;
			FoodBox[0].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox[0].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
				
			FoodBox[1].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 37;
			FoodBox[1].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 40;
				
				FoodBox[2].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
				FoodBox[2].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
				TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-335,0,0);
				TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0,0,-20f);

			TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
			TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
			LevelDataManager.Logger("hello this is number six");
				TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text="Tap on the bun base to place it on the mixing board.";
            // At step -5 the box and girl are hidden and tweened with false. At step 0 they are
            // tweened in with true.
            if (LevelDataManager.level_tutorial_value == -5)
            {
				LevelDataManager.Logger("hello this is number six_1");
                TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(false);
                TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(false);
                TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, false);
            }
            else
            {
                TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, true);
            }
		}
        // A locked food always shows its lock text and lock sound, because the add check above
        // fails for it.
        if (LevelDataManager.FoodLockValue2[0] == 0)
        {
			GameObject _popup = Instantiate(TextFlyZone, new Vector3(0, -650, 0), Quaternion.identity) as GameObject;
			_popup.transform.parent=Panel_Dialog.transform;
			_popup.transform.localScale=Vector3.one;
			_popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[0],0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
		} else{
			soundManager.FoodSoundPlay_1();
		}
		
	}

	public void OnFood_2()
	{
        if (LevelDataManager.WhichDeliveryPerform == 1)
        {
            return;
        }
        if (LevelCompletedOrNot > -1)
        {
            return;
        }
		if (MakingTrayItem.activeSelf) {
			GameObject _popup = Instantiate(TextFlyZone, new Vector3(0, -650, 0), Quaternion.identity) as GameObject;
			_popup.transform.parent=Panel_Dialog.transform;
			_popup.transform.localScale=Vector3.one;
			
			
			_popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.",0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			return;
		}
		
		if (MakingIndex != null) {
			// Same add rule as OnFood_1, using stock, lock, box and label index 1.
			if(MakingIndex.Count < CurrentItmLength && LevelDataManager.FoodTextValue2[1]>0 && LevelDataManager.FoodLockValue2[1]>0){
				LevelDataManager.AnyActionPerformForEnergy = 1;
				MakingIndex.Add(1);
				TrayIngredients[MakingIndex.Count -1].SetActive(true);
				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().sprite2D=FoodBox[1].GetComponent<UI2DSprite>().sprite2D;
				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().MakePixelPerfect();
                if (LevelDataManager.ItemReffiledNotWork2 == 0)
                {
                    LevelDataManager.FoodTextValue2[1] = LevelDataManager.FoodTextValue2[1] - 1;
                    PlayerPrefsX.SetIntArray("FoodTextValue2", LevelDataManager.FoodTextValue2);
                    FoodBoxLabel[1].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[1].ToString();
                }
				// Same empty-stock handling as OnFood_1, for index 1.
				if(LevelDataManager.FoodTextValue2[1]==0){
					FoodBox[1].GetComponent<UI2DSprite>().fillAmount = 0;
					if(!TutorialOn.activeSelf){
						FoodBox[1].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
					} else{
						FoodBox[1].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
					}
					SecondTutForRefill(1);
				} else {
					FoodBox[1].GetComponent<UI2DSprite>().fillAmount = 1;
					FoodBox[1].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
				}
			}
		}
		// Step -4 also counts here. Box 2 is brought forward and the arrow points at it.
		if (LevelDataManager.level_tutorial_value == 0 || LevelDataManager.level_tutorial_value == -4 || LevelDataManager.level_tutorial_value == -5) {
			FoodBox[0].GetComponent<UI2DSprite>().depth=ActualFoodLayer;
			FoodBox[1].GetComponent<UI2DSprite>().depth=ActualFoodLayer;
			FoodBox[2].GetComponent<UI2DSprite>().depth=CurrentFoodLayer;
			
			FoodBox[0].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox[0].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			
			FoodBox[1].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox[1].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			
			FoodBox[2].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 37;
			FoodBox[2].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 40;
			TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0,0,-20);
			TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-230,39,0);


			TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
			TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
			LevelDataManager.Logger("hello this is number seven");
			TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text="Tap on the omelette to place it on the mixing board.";
            // As in OnFood_1, step -5 hides and tweens out the box and girl.
            if (LevelDataManager.level_tutorial_value == -5)
            {
				LevelDataManager.Logger("hello this is number seven_1");
                TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(false);
                TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(false);
                TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, false);
            }
            else
            {
                TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, true);
            }
		}
        // Lock check for food 1, using LockedDescriptionName[1].
        if (LevelDataManager.FoodLockValue2[1] == 0)
        {
			GameObject _popup = Instantiate(TextFlyZone, new Vector3(0, -650, 0), Quaternion.identity) as GameObject;
			_popup.transform.parent=Panel_Dialog.transform;
			_popup.transform.localScale=Vector3.one;
			_popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[1],0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
		} else{
			soundManager.FoodSoundPlay_1();
		}
		
	}

	public void OnFood_3()
	{
        if (LevelDataManager.WhichDeliveryPerform == 2)
        {
            return;
        }
        if (LevelCompletedOrNot > -1)
        {
            return;
        }
		if (MakingTrayItem.activeSelf) {
			GameObject _popup = Instantiate(TextFlyZone, new Vector3(0, -650, 0), Quaternion.identity) as GameObject;
			_popup.transform.parent=Panel_Dialog.transform;
			_popup.transform.localScale=Vector3.one;
			
			
			_popup.GetComponent<PopupAchievement>().ShowPopup("Hold on.Sandwich will need some time to prepare.",0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			return;
		}
		
		if (MakingIndex != null) {
			// Same add rule as OnFood_1, using index 2.
			if(MakingIndex.Count < CurrentItmLength && LevelDataManager.FoodTextValue2[2]>0 && LevelDataManager.FoodLockValue2[2]>0){
				LevelDataManager.AnyActionPerformForEnergy = 1;
				MakingIndex.Add(2);
                TrayIngredients[MakingIndex.Count - 1].SetActive(true);
				
				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().sprite2D=FoodBox[2].GetComponent<UI2DSprite>().sprite2D;
				TrayIngredients[MakingIndex.Count -1].GetComponent<UI2DSprite>().MakePixelPerfect();
               
                if (LevelDataManager.ItemReffiledNotWork2 == 0)
                {
                    LevelDataManager.FoodTextValue2[2] = LevelDataManager.FoodTextValue2[2] - 1;

                    PlayerPrefsX.SetIntArray("FoodTextValue2", LevelDataManager.FoodTextValue2);
                    FoodBoxLabel[2].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[2].ToString();
                }
                // Same empty-stock handling as the other handlers, for index 2.
                if (LevelDataManager.FoodTextValue2[2] == 0)
                {
                    FoodBox[2].GetComponent<UI2DSprite>().fillAmount = 0;
                    if (!TutorialOn.activeSelf)
                    {
                        FoodBox[2].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
                    }
                    else
                    {
                        FoodBox[2].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
                    }
                    SecondTutForRefill(2);
                }
                else
                {
                    FoodBox[2].GetComponent<UI2DSprite>().fillAmount = 1;
                    FoodBox[2].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
                }
			}
		}
		// At step 0 or -5, all three boxes go back to ActualFoodLayer and the arrow and label move
		// to the prepare button, which is raised to depth 26.
		if (LevelDataManager.level_tutorial_value == 0 || LevelDataManager.level_tutorial_value == -5) {
			FoodBox[0].GetComponent<UI2DSprite>().depth=ActualFoodLayer;
			FoodBox[1].GetComponent<UI2DSprite>().depth=ActualFoodLayer;
			FoodBox[2].GetComponent<UI2DSprite>().depth=ActualFoodLayer;
			
			FoodBox[0].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox[0].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			
			FoodBox[1].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox[1].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			
			FoodBox[2].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox[2].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			
			TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-25,-180,0);
            TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
            TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);

            TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.identity;
			LevelDataManager.Logger("hello this is number eight");
			TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text="Tap on the prepare button to mix all ingredients";
			AllButtons[2].GetComponent<UI2DSprite>().depth=26;
            if (LevelDataManager.level_tutorial_value == -5)
            {
				LevelDataManager.Logger("hello this is number eight_1");
                TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(false);
                TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(false);
                TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, false);
            }
            else
            {
                TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, true);
            }

		}
       else if (LevelDataManager.level_tutorial_value == -4)
        {
		   // Setting the step to 0 means a later tap on any food button takes its step 0 tutorial
		   // branch.
		   LevelDataManager.level_tutorial_value = 0;
            FoodBox[0].GetComponent<UI2DSprite>().depth=ActualFoodLayer;
			FoodBox[1].GetComponent<UI2DSprite>().depth=ActualFoodLayer;
			FoodBox[2].GetComponent<UI2DSprite>().depth=ActualFoodLayer;
			
			FoodBox[0].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox[0].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			
			FoodBox[1].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox[1].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			
			FoodBox[2].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox[2].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			
            TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(215, -222, 0);
			TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
			TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
			LevelDataManager.Logger("hello this is number fifteen");
			TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, true);
            TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.identity;
			TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text="Tap on the trash button to throw out the ingredients.";
			// The trash button is raised to depth 26, as the prepare button is in the branch
			// above.
			AllButtons[4].GetComponent<UI2DSprite>().depth=26;
        }
        // Lock check for food 2, using LockedDescriptionName[2].
        if (LevelDataManager.FoodLockValue2[2] == 0)
        {
			GameObject _popup = Instantiate(TextFlyZone, new Vector3(0, -650, 0), Quaternion.identity) as GameObject;
			_popup.transform.parent=Panel_Dialog.transform;
			_popup.transform.localScale=Vector3.one;
			_popup.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[2],0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
		} else{
			soundManager.FoodSoundPlay_1();
		}
		
	}


}
