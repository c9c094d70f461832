/*
 * Spawns customers into free seats with a random order, clears the round when the timer ends, and
 * handles taps on the first three food boxes. createCustomer marks a seat taken and writes its
 * product ID into availableOrderForCustomers, so MakeMeNumber can steer a later spawn away from a
 * product another seat already wants. createCustomer also clears canCreateNewCustomer, and
 * reactiveCustomerCreation sets it again after delay only under its own conditions. Each OnFood_N
 * handler appends its box index to MakingIndex, shows that ingredient in the next TrayIngredients
 * slot, spends and saves the box's stock, and moves the tutorial highlight according to
 * LevelDataManager.level_tutorial_value. GameTimerFinish sets gameIsFinished so its cleanup runs
 * once.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;


public partial class NewGamePlay : MonoBehaviour {

	/// <summary>
	/// Returns a flag, not a seat number: -1 when at least one seat is free and 0 when none is. For
	/// example, seats [false, true, true] give freeSeatIndex [1, 2] and a return of -1.
	/// </summary>
	private int monitorAvailableSeats()
	{
		// A new list is built on each call, so indices left from an earlier check never remain.
		freeSeatIndex = new List<int>();
		for(int i=0; i<availableSeatForCustomers.Length;i++){
			if(availableSeatForCustomers[i]){
				freeSeatIndex.Add(i);
			}
		}
		LevelDataManager.Logger ("Available seats: " + freeSeatIndex);
		if(freeSeatIndex.Count>0)
			return -1; // Available seat
		else
			return 0; // No seat is available
	}
	
	void createCustomer(int _seatIndex)
	{
		// While the tutorial is unfinished, the seat is forced whatever the caller passed. Stage 0
		// always uses seat 0 and stage -2 uses seat 1.
		if(!tutorialComplete)
		{
			if(LevelDataManager.level_tutorial_value == 0)
			{
				_seatIndex = 0;
			}
			else if(LevelDataManager.level_tutorial_value == -2)
			{
				_seatIndex = 1;

				// Moving the stage to -30 at once keeps a second call during the 2-second wait
				// from matching -2 and scheduling the popup again. The delayed action sets the
				// stage to -3 when it runs.
				LevelDataManager.level_tutorial_value = -30;
				LeanTween.delayedCall(TutorialOn.gameObject, 2f, () => 
		   {
					TutorialOn.SetActive(true);
					TutorialOn.transform.FindChild("ArrowParent").transform.gameObject.SetActive(true);
					TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
					TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, true);
					TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-440f, 217f, 0);
					TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
					TutorialOn.transform.FindChild("ArrowParent").transform.localScale = new Vector3(-1f, 1f, 1f);
					TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
					LevelDataManager.Logger("hello this is number twelve");
					TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = "Here is another one.";
					TutorialOn.transform.FindChild("Bg").GetComponent<UI2DSprite>().color = new Color(1f,1f,1f,0.2f);
					// The timer is stopped and Time.timeScale is set to 0 below, so scaled time
					// stands still while this instruction is shown.
					TimerBar.GetComponent<NewTimerScript>().StopTimer = true;
					LevelDataManager.level_tutorial_value = -3;
					Time.timeScale = 0f;
					TutCount = 8;
		   
		   }
				);
			}
		}

		// Spawning is closed before the early return below, so when no customers are left
		// canCreateNewCustomer stays false. The tutorial branch above has already run by this
		// point, so its delayed popup is scheduled even when the method returns.
		canCreateNewCustomer = false;
		LevelDataManager.Logger("ShownCustomerLength " + ShownCustomerLength);
		// ShownCustomerLength counts the customers still to appear. At 0 no customer is made.
		if(ShownCustomerLength>0)
		{
			--ShownCustomerLength;
		}
		else
		{
			return;
		}
		Temp_Shown_CustomerIndex++;
		// Shows how many customers have appeared so far. For example, with level_Total_Customers
		// 10, ShownCustomerLength dropping from 10 to 9 shows "1/10".
		CustomerBar.transform.FindChild("CustomerLabel").GetComponent<UILabel>().text = (LevelDataManager.level_Total_Customers - ShownCustomerLength).ToString()+"/"+LevelDataManager.level_Total_Customers.ToString(); 
		// One coroutine is started per spawn. It can only reopen spawning after delay; it never
		// closes it.
		StartCoroutine(reactiveCustomerCreation());
		GameObject customerPrefab = customers[UnityEngine.Random.Range(0, customers.Length)];	// Select randomly a character
		Vector3 spawnLocation = seatPositions[_seatIndex];	// Get the seat position
		availableSeatForCustomers[_seatIndex] = false;	// Seat is no more free
		// The customer is created at the origin. The seat position is handed to
		// charScript.destination below rather than used as the spawn point.
		newCustomer = Instantiate(customerPrefab, new Vector3(0f,0f,0f), Quaternion.Euler(0f,0f,0f)) as GameObject;
		newCustomer.transform.name = "Customer_"+cusValue;   //for person name
		// cusValue grows by one per spawn, so each customer object gets a distinct numbered name.
		cusValue = cusValue+1;
		newCustomer.transform.parent = GameObject.Find("Panel_Gameplay").transform;
		// Assigning transform.parent keeps the world transform, so the local scale is reset to one
		// after parenting to the panel.
		newCustomer.transform.localScale = Vector3.one;
		// food_indexer is a position in MakingProductId, not a product ID. The product ID is
		// MakingProductId[food_indexer].
		int food_indexer = UnityEngine.Random.Range(0, LevelDataManager.MakingProductId.Count);
		// orderedSeat is the first seat whose current order is that product, or -1 when no seat
		// has it.
		int orderedSeat = Array.IndexOf(availableOrderForCustomers, LevelDataManager.MakingProductId[food_indexer]);
		int newFoodIndex = 0;
		// A redraw is tried only when the same product is already ordered at a later seat and the
		// level has more than one product. For example, spawning at seat 0 while seat 2 wants the
		// product gives orderedSeat 2 and a redraw. An orderedSeat of -1, or an earlier seat,
		// keeps the first pick.
		if(_seatIndex<orderedSeat && LevelDataManager.MakingProductId.Count > 1)
		{
			LevelDataManager.Logger("_seatIndex " + _seatIndex + " newseatIndex " + orderedSeat);
			newFoodIndex = MakeMeNumber(food_indexer, availableOrderForCustomers);
			if(newFoodIndex!= -1)
			food_indexer = newFoodIndex;
			LevelDataManager.Logger("food_indexer " + food_indexer);
		}
		LevelDataManager.Logger("out food_indexer " + food_indexer);
		
		// The order is stored per seat, so later calls to MakeMeNumber exclude this product while
		// the seat still holds it.
		availableOrderForCustomers[_seatIndex] = LevelDataManager.MakingProductId[food_indexer];
		// The product ID indexes MenuMaterial and MenuMaterialProductId directly, so both must
		// have an entry for every ID in MakingProductId.
		int foodIndex = LevelDataManager.MakingProductId[food_indexer];
		//Setting which Food should the Customer Need..
		(newCustomer.transform.FindChild("Parent").gameObject.transform.FindChild("Burger")).GetComponent<UI2DSprite>().sprite2D = MenuMaterial[foodIndex];
		
		// The customer's charScript receives its seat, the product it wants, that product's
		// ingredient ID list and the seat position to move to.
		newCustomer.GetComponent<charScript>().mySeat = _seatIndex;
		newCustomer.GetComponent<charScript>().customerNeeds = foodIndex;
		newCustomer.GetComponent<charScript>().productIngredientsIDs = LevelDataManager.MenuMaterialProductId[foodIndex];
		newCustomer.GetComponent<charScript>().destination = spawnLocation;
	}	// end function
	
	/// <summary>
	/// Returns a position in MakingProductId whose product ID is absent from excludeList.
	/// possibleNumbers is a deferred query, so Count() and ElementAt each evaluate it again. For
	/// example, with MakingProductId [4, 7, 9] and 7 and 9 excluded, only position 0 qualifies,
	/// index is 0, and 0 is returned.
	/// </summary>
	int MakeMeNumber(int foodInd, params int[] excludeList)
	{
		HashSet<int> excluding = new HashSet<int>(excludeList);
		// Candidates are positions 0..MakingProductId.Count-1 whose product ID is not in
		// excludeList, the product IDs from availableOrderForCustomers.
		var possibleNumbers = Enumerable.Range(0, LevelDataManager.MakingProductId.Count).Where(i => !excluding.Contains(LevelDataManager.MakingProductId[i]));
		// The index is drawn over the filtered candidates.
		int index = randNumber.Next(0, possibleNumbers.Count());
		// When no candidate is left, the draw is made over an empty range, and ElementAt below
		// then fails.
		LevelDataManager.Logger("index " + index);
		int returnValue = -1;
		try
		{
		// ElementAt throws ArgumentOutOfRangeException when every product is excluded; that case
		// is handled by the catch below.
		returnValue = possibleNumbers.ElementAt(index);
		LevelDataManager.Logger("returnValue " + returnValue);
			
		}
		catch(Exception)
		{
			LevelDataManager.Logger("before exception " + returnValue);
			// The -1 check tells whether ElementAt assigned a value before the exception. If it
			// did not, the fallback is a neighbouring position: foodInd + 1, else foodInd - 1,
			// else foodInd itself.
			if(returnValue == -1)
			{
				returnValue = foodInd;
				++returnValue;
				LevelDataManager.Logger("internal exception " + returnValue);
				// For example, with two products and foodInd 1, position 2 is out of range, so 0
				// is returned. With one product and foodInd 0, both 1 and -1 fail, so 0 is
				// returned.
				if(returnValue >= LevelDataManager.MakingProductId.Count)
				{
					returnValue = foodInd;
					returnValue--;
					LevelDataManager.Logger("if internal exception " + returnValue);
					if(returnValue < 0)
					{
						returnValue = foodInd;
						LevelDataManager.Logger("if if internal exception " + returnValue);
					}
				}
			}
			LevelDataManager.Logger("exception " + returnValue);
		}
		return returnValue;


	}	
	
	/// <summary>
	/// WaitForSeconds counts scaled time, so this wait does not advance while Time.timeScale is 0.
	/// </summary>
	IEnumerator reactiveCustomerCreation()
	{
		yield return new WaitForSeconds(delay);
		// Spawning reopens only while Temp_Shown_CustomerIndex is below Shown_CustomerIndex and
		// the tutorial stage is exactly 1. Otherwise canCreateNewCustomer stays false, as
		// createCustomer left it.
		if(Temp_Shown_CustomerIndex < Shown_CustomerIndex && LevelDataManager.level_tutorial_value==1)
		canCreateNewCustomer = true;
	}
	
	// Called when the TimerBar is out of time
	
	void GameTimerFinish()
	{
		LevelDataManager.Logger("game timer ends");

		// The gameIsFinished flag makes repeat calls return at once, so the cleanup below runs
		// only on the first call.
		if(gameIsFinished){return;} // End function is it has already been called
		
		gameIsFinished = true;
		/*
		 * Destroy every on screen customer
		 */
		GameObject[] customerObj = GameObject.FindGameObjectsWithTag("customer");
		if(customerObj!=null){
			for(int i=0;i<customerObj.Length;i++){
				Destroy(customerObj[i]);
			}
		}
		
		/*
		 * Destroy every thing from the tray
		 */
		GameObject[] foodObj = GameObject.FindGameObjectsWithTag("food");
		if(foodObj!=null){
			for(int i=0;i<foodObj.Length;i++){
				Destroy(foodObj[i]);
			}
		}
		
		// Hiding MakingTrayItem also lifts the "Hold on" block in the OnFood handlers.
		MakingTrayItem.SetActive(false);
	}
	
	//Adding Sound for all Tapping...

	public void OnFood_1()
	{
	// Handles a tap on food box 0. Taps are ignored while WhichDeliveryPerform is 0 and once
	// LevelCompletedOrNot is above -1.
	if(LevelDataManager.WhichDeliveryPerform == 0)
	{
		return;
	}

	if(NewGamePlay.LevelCompletedOrNot > -1)
	{
		return;
	}
	
	// While MakingTrayItem is active, a popup and the lock sound replace the tap. The method
	// returns before the tray, tutorial and sound steps.
	if(MakingTrayItem.activeSelf){
			GameObject textFlyIns = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
			textFlyIns.transform.parent = Panel_Dialog.transform;
			textFlyIns.transform.localScale = Vector3.one;
			textFlyIns.GetComponent<PopupAchievement>().ShowPopup("Hold on.Burger will need some time to prepare.",0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			return;
		}

		
		// An item is added only when the tray holds fewer than CurrentItmLength items and box 0
		// both has stock and is unlocked, meaning its lock value is above 0.
		if (MakingIndex != null && MakingIndex.Count < CurrentItmLength && LevelDataManager.FoodTextValue[0]>0 && LevelDataManager.FoodLockValue[0]>0)  // Cheack if foodbox has items and space in tray
		{
			LevelDataManager.AnyActionPerformForEnergy = 1;
			MakingIndex.Add(0);				// Save Food Item Index
			// After the Add, the new ingredient takes slot MakingIndex.Count - 1, so the first tap
			// fills slot 0, the second fills slot 1, and so on.
			TrayIngredients[MakingIndex.Count - 1].SetActive(true);
			TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().sprite2D = FoodBox[0].GetComponent<UI2DSprite>().sprite2D;
			TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().MakePixelPerfect();
		   
			// When ItemReffiledNotWork is nonzero the stock is not spent. Otherwise the count
			// drops by one and the whole FoodTextValue array is saved through PlayerPrefsX.
			if(LevelDataManager.ItemReffiledNotWork == 0)
			{
				LevelDataManager.FoodTextValue[0] = LevelDataManager.FoodTextValue[0] - 1;
			PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
			FoodBoxLabel[0].GetComponent<UILabel>().text = (LevelDataManager.FoodTextValue[0]).ToString();
			}
			// An empty box shows zero fill and calls SecondTutForRefill(0). Its plus marker stays
			// hidden while TutorialOn is showing.
			if(LevelDataManager.FoodTextValue[0] == 0)
			{
				FoodBox[0].GetComponent<UI2DSprite>().fillAmount = 0;
				if(!TutorialOn.activeSelf)
				{
					FoodBox[0].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
				}
				else
				{
					FoodBox[0].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
				}
				SecondTutForRefill(0);
			}
			else
			{
				FoodBox[0].GetComponent<UI2DSprite>().fillAmount = 1;
				FoodBox[0].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
			}
		}
		// This runs at stages 0 and -5 on every tap, even when nothing was added. Box 1 is raised
		// to CurrentFoodLayer and its count badge to 37/40, while the other badges drop to 22/23,
		// so box 1 stands out as the next step.
		if(LevelDataManager.level_tutorial_value==0 || LevelDataManager.level_tutorial_value==-5)
		{
			FoodBox [0].GetComponent<UI2DSprite> ().depth = ActualFoodLayer;
			FoodBox [1].GetComponent<UI2DSprite> ().depth = CurrentFoodLayer;
			FoodBox [0].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox [0].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			FoodBox [1].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 37;
			FoodBox [1].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 40;
			FoodBox [2].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox [2].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-335f,0f,0f);
			TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0f, 0f, -20f);
			TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
			TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
			LevelDataManager.Logger("hello this is number six");
			TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = "Tap on the bun base to place it on the mixing board.";
			// At stage -5 the text is still set, but the box and girl are hidden and tweened with
			// false.
			if(LevelDataManager.level_tutorial_value==-5)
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
		
		// The lock check is separate from the add step. A locked box shows its locked description
		// and plays the lock sound. Otherwise the food sound plays, even when the tray was full or
		// the stock was zero.
		if(LevelDataManager.FoodLockValue[0]==0)
		{
			GameObject textFlyIns = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
			textFlyIns.transform.parent = Panel_Dialog.transform;
			textFlyIns.transform.localScale = Vector3.one;
			textFlyIns.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[0],0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
		}
		else
		{
			soundManager.FoodSoundPlay_1();
		}
	} // end function
	
	// Food 2 
	public void OnFood_2()
	{
		// Follows the same flow as OnFood_1 for box 1. Taps are ignored while WhichDeliveryPerform
		// is 1.
		if(LevelDataManager.WhichDeliveryPerform == 1)
		{
			return;
		}

		if(NewGamePlay.LevelCompletedOrNot > -1)
		{
			return;
		}
		
		if(MakingTrayItem.activeSelf){
			GameObject textFlyIns = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
			textFlyIns.transform.parent = Panel_Dialog.transform;
			textFlyIns.transform.localScale = Vector3.one;
			textFlyIns.GetComponent<PopupAchievement>().ShowPopup("Hold on.Burger will need some time to prepare.",0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			return;
		}

		if (MakingIndex != null && MakingIndex.Count < CurrentItmLength && LevelDataManager.FoodTextValue[1]>0 && LevelDataManager.FoodLockValue[1]>0)  // Cheack if foodbox has items and space in tray
		{
			LevelDataManager.AnyActionPerformForEnergy = 1;
			MakingIndex.Add(1);				// Save Food Item Index
			TrayIngredients[MakingIndex.Count - 1].SetActive(true);
			TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().sprite2D = FoodBox[1].GetComponent<UI2DSprite>().sprite2D;
			TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().MakePixelPerfect();
		   
			if(LevelDataManager.ItemReffiledNotWork == 0)
			{
				LevelDataManager.FoodTextValue[1] = LevelDataManager.FoodTextValue[1] - 1;
			PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
			FoodBoxLabel[1].GetComponent<UILabel>().text = (LevelDataManager.FoodTextValue[1]).ToString();
			}
			if(LevelDataManager.FoodTextValue[1] == 0)
			{
				FoodBox[1].GetComponent<UI2DSprite>().fillAmount = 0;
				if(!TutorialOn.activeSelf)
				{
					FoodBox[1].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
				}
				else
				{
					FoodBox[1].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
				}
				SecondTutForRefill(1);
			}
			else
			{
				
				FoodBox[1].GetComponent<UI2DSprite>().fillAmount = 1;
				FoodBox[1].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
			}
		}
		// Stage -4 is also matched here. In every matched stage, box 2 is raised to
		// CurrentFoodLayer and its badge to 37/40 as the next step.
		if(LevelDataManager.level_tutorial_value==0 || LevelDataManager.level_tutorial_value==-4 || LevelDataManager.level_tutorial_value==-5)
		{
			
			FoodBox [0].GetComponent<UI2DSprite> ().depth = ActualFoodLayer;
			FoodBox [1].GetComponent<UI2DSprite> ().depth = ActualFoodLayer;
			FoodBox [2].GetComponent<UI2DSprite> ().depth = CurrentFoodLayer;
			FoodBox [0].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox [0].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			FoodBox [1].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox [1].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			FoodBox [2].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 37;
			FoodBox [2].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 40;
			TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0f, 0f, -20f);
			TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-230f,39f,0f);
			TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
			TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
			LevelDataManager.Logger("hello this is number seven");
			TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = "Tap on the omelette to place it on the mixing board.";
			if(LevelDataManager.level_tutorial_value==-5)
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
		if(LevelDataManager.FoodLockValue[1]==0)
		{
			GameObject textFlyIns = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
			textFlyIns.transform.parent = Panel_Dialog.transform;
			textFlyIns.transform.localScale = Vector3.one;
			textFlyIns.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[1],0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
		}
		else
		{
			
			soundManager.FoodSoundPlay_1();
		}
	} // end function


	public void OnFood_3()
	{
		// Follows the same flow for box 2. Taps are ignored while WhichDeliveryPerform is 2.
		if(LevelDataManager.WhichDeliveryPerform == 2)
		{
			return;
		}

		if(NewGamePlay.LevelCompletedOrNot > -1)
		{
			return;
		}
		
		if(MakingTrayItem.activeSelf){
			GameObject textFlyIns = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
			textFlyIns.transform.parent = Panel_Dialog.transform;
			textFlyIns.transform.localScale = Vector3.one;
			textFlyIns.GetComponent<PopupAchievement>().ShowPopup("Hold on.Burger will need some time to prepare.",0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			return;
		}

		if (MakingIndex != null && MakingIndex.Count < CurrentItmLength && LevelDataManager.FoodTextValue[2]>0 && LevelDataManager.FoodLockValue[2]>0)  // Cheack if foodbox has items and space in tray
		{
			LevelDataManager.AnyActionPerformForEnergy = 1;
			MakingIndex.Add(2);				// Save Food Item Index
			TrayIngredients[MakingIndex.Count - 1].SetActive(true);
			TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().sprite2D = FoodBox[2].GetComponent<UI2DSprite>().sprite2D;
			TrayIngredients[MakingIndex.Count - 1].GetComponent<UI2DSprite>().MakePixelPerfect();
		   
			if(LevelDataManager.ItemReffiledNotWork == 0)
			{
				LevelDataManager.FoodTextValue[2] = LevelDataManager.FoodTextValue[2] - 1;
			PlayerPrefsX.SetIntArray("FoodTextValue", LevelDataManager.FoodTextValue);
			FoodBoxLabel[2].GetComponent<UILabel>().text = (LevelDataManager.FoodTextValue[2]).ToString();
			}
			if(LevelDataManager.FoodTextValue[2] == 0)
			{
				FoodBox[2].GetComponent<UI2DSprite>().fillAmount = 0;
				if(!TutorialOn.activeSelf)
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
		// The last ingredient step: all three boxes return to ActualFoodLayer, and the prepare
		// button, AllButtons[2], is raised to depth 26 so it stands out.
		if(LevelDataManager.level_tutorial_value==0 || LevelDataManager.level_tutorial_value==-5)
		{
			FoodBox [0].GetComponent<UI2DSprite> ().depth = ActualFoodLayer;
			FoodBox [1].GetComponent<UI2DSprite> ().depth = ActualFoodLayer;
			FoodBox [2].GetComponent<UI2DSprite> ().depth = ActualFoodLayer;
			FoodBox [0].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox [0].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			FoodBox [1].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox [1].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			FoodBox [2].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox [2].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-25f,-180f,0f);
			TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
			TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
			TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.identity;
			LevelDataManager.Logger("hello this is number eight");
			TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = "Tap on the prepare button to mix all ingredients";
			AllButtons[2].GetComponent<UI2DSprite>().depth = 26;
			if(LevelDataManager.level_tutorial_value==-5)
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
		else if(LevelDataManager.level_tutorial_value==-4)
		{
			// At stage -4 the stage is reset to 0 and the arrow moves to the trash button,
			// AllButtons[4], raised to depth 26. Because the first branch was already checked, the
			// new 0 only affects later taps.
			LevelDataManager.level_tutorial_value = 0;
			FoodBox [0].GetComponent<UI2DSprite> ().depth = ActualFoodLayer;
			FoodBox [1].GetComponent<UI2DSprite> ().depth = ActualFoodLayer;
			FoodBox [2].GetComponent<UI2DSprite> ().depth = ActualFoodLayer;
			FoodBox [0].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox [0].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			FoodBox [1].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox [1].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			FoodBox [2].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox [2].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(215f,-222f,0f);
			TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
			TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
			LevelDataManager.Logger("hello this is number fifteen");
			TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, true);
			TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.identity;
			TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = "Tap on the trash button to throw out the ingredients.";
			AllButtons[4].GetComponent<UI2DSprite>().depth = 26;
		}
		// As in the other handlers, a locked box shows its locked description and plays the lock
		// sound, and any other tap plays the food sound.
		if(LevelDataManager.FoodLockValue[2]==0)
		{
			GameObject textFlyIns = Instantiate(TextFlyZone, new Vector3(0f, -650f, 0f), Quaternion.identity) as GameObject;
			textFlyIns.transform.parent = Panel_Dialog.transform;
			textFlyIns.transform.localScale = Vector3.one;
			textFlyIns.GetComponent<PopupAchievement>().ShowPopup(ShopScript.LockedDescriptionName[2],0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
		}
		else
		{
			soundManager.FoodSoundPlay_1();
		}
	} // end function
}
