/*
 * Drives one customer from arrival to departure. Start slides it up to its seat.
 * OnAnimationFinished is called at the end of each movement: the first call seats the customer,
 * and a later call, after the exit slide, frees the seat on the mode's controller and destroys the
 * object. receiveOrder checks a served ingredient list against productIngredientsIDs. A match
 * flies the food upward, then orderIsCorrect pays out and starts the leave coroutine, which spawns
 * coins or counts a loss, updates the saved achievement counters and slides the customer off
 * screen. LevelDataManager.ModeNumber picks NewGamePlay (1) or NewGamePlay2 (2) throughout.
 */
using UnityEngine;
using System.Collections;



public class charScript : MonoBehaviour
{
		/// <summary>
		/// Sent to the recipe controller as customerNeeds + 1 by CallRecipeScriptMethod, so 0
		/// arrives as 1.
		/// </summary>
		public int customerNeeds;
		/// <summary>
		/// Stays 0 until the first correct order is paid, then becomes -1, so orderIsCorrect pays
		/// at most once per customer.
		/// </summary>
		int customerSideReq;
		public float customerPatience = 30;
		/// <summary>
		/// Index into the controller's availableSeatForCustomers and availableOrderForCustomers
		/// arrays; seats below 3 exit to the left, the others to the right.
		/// </summary>
		public int mySeat;
		/// <summary>
		/// Seat position used as the end of the arrival slide and the start of the exit slide.
		/// </summary>
		public Vector3 destination;
		/// <summary>
		/// False during the arrival slide; OnAnimationFinished uses it to tell arrival from exit.
		/// </summary>
		bool isOnSeat = false;
		Vector3 startingPosition;
		GameObject gameController;
		bool isLeaving = false;

		public int[] productIngredientsIDs;
		/// <summary>
		/// Set by orderIsCorrect or OrderIsIncorrect and read by leave to choose between paying out
		/// and counting a loss.
		/// </summary>
		bool OrderIsCorrectValue;

		SoundManager soundManager;

		Vector3 FoodPosition;
		public GameObject FoodFly;

		int currentGameCash = 0;
		/// <summary>
		/// Order price plus 25 percent, rounded up; passed to the coin spawn in leave.
		/// </summary>
		int currentGameCashAfterProfit = 0;
		public int Tip_price;


		private void Awake ()
		{
				gameController = GameObject.Find ("UI Root");
				// The collider stays solid until one second after the customer is seated, when
				// waitForColliderEnable turns it into a trigger.
				GetComponent<BoxCollider> ().isTrigger = false;
				
				soundManager = GameObject.Find ("Engine").GetComponent<SoundManager> ();
		}

		private void Start ()
		{
				// Rewinds the shared TweenPosition before setting new endpoints, so it plays from
				// the start: from 400 below the seat up to the seat.
				transform.GetComponent<TweenPosition> ().ResetToBeginning ();
				transform.GetComponent<TweenPosition> ().from = new Vector3 (destination.x, -400, 0);
				transform.GetComponent<TweenPosition> ().to = new Vector3 (destination.x, destination.y, 0);
				transform.GetComponent<TweenPosition> ().PlayForward ();
		
				// The "Parent" child, which holds the Mood bar, stays hidden until the customer
				// reaches the seat.
				transform.FindChild ("Parent").gameObject.SetActive (false);

				// The arrival sound is delayed half a second, and the delay runs on estimated time
				// rather than scaled game time.
				LeanTween.delayedCall (gameObject, 0.5f, () => {
						soundManager.CustomerComeSoundPlay ();
				}).setUseEstimatedTime (true);
		}

		public void OnAnimationFinished ()
		{
				if (!isOnSeat) {
			
						// Flipping the flag here makes the next call, after the exit slide, take
						// the departure branch.
						isOnSeat = true;

						transform.FindChild ("Parent").gameObject.SetActive (true);
						// Delays trigger mode by one second after arrival.
						Invoke ("waitForColliderEnable", 1);

			
						transform.FindChild ("Parent").gameObject.transform.FindChild ("Mood").GetComponent<MoodScript> ().UpdateProgress (50, 100);
				}

		
				else {
						if (LevelDataManager.ModeNumber == 1) {
								// Frees the seat and clears its order (-1) so the controller can
								// place another customer there.
								gameController.GetComponent<NewGamePlay> ().availableSeatForCustomers [mySeat] = true;
								gameController.GetComponent<NewGamePlay> ().availableOrderForCustomers [mySeat] = -1;
			
								// Counts one fewer customer on screen; when the count drops to 1,
								// the controller may create a new customer.
								if (gameController.GetComponent<NewGamePlay> ().Temp_Shown_CustomerIndex > 0) {
										gameController.GetComponent<NewGamePlay> ().Temp_Shown_CustomerIndex--;

				
										if (gameController.GetComponent<NewGamePlay> ().Temp_Shown_CustomerIndex == 1) {
												gameController.GetComponent<NewGamePlay> ().canCreateNewCustomer = true;
										}
								}
			
								if (gameController.GetComponent<NewGamePlay> ().gameIsFinished == false) {
										if (gameController.GetComponent<NewGamePlay> ().DestroyCustomerLength >= 0) {
												gameController.GetComponent<NewGamePlay> ().DestroyCustomerLength++;
					
												// The level ends when no customers remain to be
												// shown and every customer has left, e.g. with
												// level_Total_Customers 5, the fifth departure
												// raises DestroyCustomerLength from 4 to 5.
												if (gameController.GetComponent<NewGamePlay> ().ShownCustomerLength == 0 && LevelDataManager.level_Total_Customers == gameController.GetComponent<NewGamePlay> ().DestroyCustomerLength) {

														LevelDataManager.Logger ("game is finished variable true");
														gameController.GetComponent<NewGamePlay> ().gameIsFinished = true;

												}
										}
								}


								Destroy (this.gameObject);

						} else if (LevelDataManager.ModeNumber == 2) {
								// Same bookkeeping as mode 1, applied to NewGamePlay2.
								gameController.GetComponent<NewGamePlay2> ().availableSeatForCustomers [mySeat] = true;
								gameController.GetComponent<NewGamePlay2> ().availableOrderForCustomers [mySeat] = -1;
			
								if (gameController.GetComponent<NewGamePlay2> ().Temp_Shown_CustomerIndex > 0) {
										gameController.GetComponent<NewGamePlay2> ().Temp_Shown_CustomerIndex--;
				
										if (gameController.GetComponent<NewGamePlay2> ().Temp_Shown_CustomerIndex == 1) {
												gameController.GetComponent<NewGamePlay2> ().canCreateNewCustomer = true;
										}
								}

								if (gameController.GetComponent<NewGamePlay2> ().gameIsFinished == false) {
										if (gameController.GetComponent<NewGamePlay2> ().DestroyCustomerLength >= 0) {
												gameController.GetComponent<NewGamePlay2> ().DestroyCustomerLength++;
					
												if (gameController.GetComponent<NewGamePlay2> ().ShownCustomerLength == 0 && LevelDataManager.level_Total_Customers == gameController.GetComponent<NewGamePlay2> ().DestroyCustomerLength) {
														LevelDataManager.Logger ("game is finished variable true");
														gameController.GetComponent<NewGamePlay2> ().gameIsFinished = true;

													
												}
										}
								}

								Destroy (this.gameObject);
						}
				}
		}


		void waitForColliderEnable ()
		{
				GetComponent<BoxCollider> ().isTrigger = true;	
		}

		public void leaveCustomer (bool cusHappyOrAngry)
		{
				
				// Turns the trigger off at once so no further food can be dropped on a leaving
				// customer.
				GetComponent<BoxCollider> ().isTrigger = false;
				StartCoroutine ("leave", cusHappyOrAngry);
		
		}
	
		/// <summary>
		/// Runs the departure in timed steps: 0.1 s, then an extra 0.4 s for a paid order, then 0.7
		/// s before the exit slide.
		/// </summary>
		IEnumerator leave (bool cusHOrA)
		{

				GetComponent<BoxCollider> ().isTrigger = false;
				GetComponent<BoxCollider> ().enabled = false;
				yield return new WaitForSeconds (0.1F);	
				// Stops the mood timer before hiding its bar.
				transform.FindChild ("Parent").gameObject.transform.FindChild ("Mood").GetComponent<MoodScript> ().CancelTimer ();
				transform.FindChild ("Parent").gameObject.SetActive (false);





				if (OrderIsCorrectValue) {
						yield return new WaitForSeconds (0.4F);	

						if (LevelDataManager.ModeNumber == 1) {

				
								// Spawns coins at this seat for the marked-up price and the tip.
								GameObject.Find ("UI Root").GetComponent<NewGamePlay> ().CoinsOnTableStartFromHere (mySeat, currentGameCashAfterProfit, Tip_price);
						} else if (LevelDataManager.ModeNumber == 2) {
				
								GameObject.Find ("UI Root").GetComponent<NewGamePlay2> ().CoinsOnTableStartFromHere (mySeat, currentGameCashAfterProfit, Tip_price);
						}
			
						LevelDataManager.level_tip_price += Tip_price;
						LevelDataManager.Logger ("LevelDataManager.level_tip_price " + LevelDataManager.level_tip_price + " Tip_price " + Tip_price);
				
						LevelDataManager.ServeCustomerWithoutAnyLose++;
				} else {

						// Each loss counter rises by one until it reaches its cap (50, 250 or
						// 500). Both arrays are saved through PlayerPrefsX after every change.
						if (LevelDataManager.ValueArray [20] >= 0 && LevelDataManager.ValueArray [20] < 50) {
								LevelDataManager.ValueArray [20]++;
								PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);
								LevelDataManager.AchiMentValueArray [20]++; 
								PlayerPrefsX.SetIntArray ("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
						}
			
						if (LevelDataManager.ValueArray [21] >= 0 && LevelDataManager.ValueArray [21] < 250) {
								LevelDataManager.ValueArray [21]++;
								PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);
								LevelDataManager.AchiMentValueArray [21]++;
								PlayerPrefsX.SetIntArray ("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
						}
			
						if (LevelDataManager.ValueArray [22] >= 0 && LevelDataManager.ValueArray [22] < 500) {
								LevelDataManager.ValueArray [22]++;
								PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);
								LevelDataManager.AchiMentValueArray [22]++;
								PlayerPrefsX.SetIntArray ("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
						}


				}
		
				yield return new WaitForSeconds (0.7F);	

				// Guards the exit slide and sound so they run only once.
				if (!isLeaving) {
						isLeaving = true;
			
						// Slides off screen horizontally at seat height, to x = -1000 for seats 0
						// to 2 and to x = 1000 otherwise.
						if (mySeat < 3) {
								transform.GetComponent<TweenPosition> ().ResetToBeginning ();
								transform.GetComponent<TweenPosition> ().from = new Vector3 (destination.x, destination.y, 0);
								transform.GetComponent<TweenPosition> ().to = new Vector3 (-1000, destination.y, 0);
								transform.GetComponent<TweenPosition> ().PlayForward ();
						} else {
								transform.GetComponent<TweenPosition> ().ResetToBeginning ();
								transform.GetComponent<TweenPosition> ().from = new Vector3 (destination.x, destination.y, 0);
								transform.GetComponent<TweenPosition> ().to = new Vector3 (1000, destination.y, 0);
								transform.GetComponent<TweenPosition> ().PlayForward ();
						}

						if (cusHOrA) {
								soundManager.CustomerHappySoundPlay ();
						} else {
								soundManager.CustomerAngrySoundPlay ();
						}
				

						// A tutorial value of 0 becomes -1 once a customer has left.
						if (LevelDataManager.level_tutorial_value == 0) {
								LevelDataManager.level_tutorial_value = -1;
							
						}

		
				}
		}

		/// <summary>
		/// The order matches only if both arrays have the same length and equal values at every
		/// index in the same order, so {1,2} does not match {2,1}.
		/// </summary>
		public void receiveOrder (GameObject food, int[] _getOrder)
		{
				int[] arr1 = productIngredientsIDs;
				int[] arr2 = _getOrder;
		
				if (arr1.Length == arr2.Length) {
						bool wrongFood = false;
			
						for (int i = 0; i < arr1.Length; i++) {
								if (arr1 [i] != arr2 [i]) {
										wrongFood = true;
								}
						}
						// The tag check and change stop a second matching drop from paying the
						// same customer twice.
						if (!wrongFood && gameObject.tag == "customer") {
								gameObject.tag = "Destroycustomer";
								// The served food's collider is switched off so it can no longer
								// interact.
								food.GetComponent<BoxCollider> ().isTrigger = false;
								food.GetComponent<BoxCollider> ().enabled = false;
				
				
								LeanTween.delayedCall (gameObject, 1.0f, () => {
					
										// Reads the food's position after the one-second delay,
										// not at drop time.
										FoodPosition = food.transform.localPosition;
										LevelDataManager.Logger ("FoodPosition " + FoodPosition);
					
										GameObject foodfly = Instantiate (FoodFly, new Vector3 (-1000, -44, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
										foodfly.gameObject.GetComponent<UI2DSprite> ().sprite2D = food.GetComponent<UI2DSprite> ().sprite2D;
					
					
										foodfly.transform.parent = GameObject.Find ("BarContent").transform;
										foodfly.transform.localScale = Vector3.one;
										// Food below y = -45 starts its flight at y = -25, e.g.
										// (30, -60) becomes (30, -25).
										if (FoodPosition.y < -45) {
												foodfly.transform.localPosition = new Vector3 (FoodPosition.x, -25, 0);
						
										} else {
												foodfly.transform.localPosition = new Vector3 (FoodPosition.x, FoodPosition.y, 0);
										}
					
										LevelDataManager.Logger ("foodfly.transform.localPosition " + foodfly.transform.localPosition);
					
										// Stops the food item's own LeanTween before the flying
										// copy is animated.
										food.GetComponent<FoodOrder> ().CancelLeanTween ();
										// The copy rises to y = 200 in 0.3 s. Only when it
										// finishes is it destroyed and the payout made.
										LeanTween.moveLocal (foodfly.gameObject, new Vector3 (foodfly.gameObject.transform.localPosition.x, 200, 0), 0.3f).setEase (LeanTweenType.linear).setOnComplete (() => {
												Destroy (foodfly);
												orderIsCorrect ();
										});
					
								});
				
				
						} else {
								OrderIsIncorrect ();
						}
				} else {
						OrderIsIncorrect ();
				}
		}

		void orderIsCorrect ()
		{
				if (customerSideReq == 0) {
						{
								
								currentGameCashAfterProfit = 0;
								OrderIsCorrectValue = true;
				
				
								for (int i = 0; i < productIngredientsIDs.Length; i++) {
										// Sums the price of every ingredient from the mode's price
										// table, FoodPrice2 in mode 2 and FoodPrice otherwise.
										currentGameCash += (LevelDataManager.ModeNumber == 2 ? LevelDataManager.FoodPrice2 : LevelDataManager.FoodPrice) [productIngredientsIDs [i]];
								}
				
								LevelDataManager.Logger ("currentGameCash " + currentGameCash + "before   " + LevelDataManager.level_collected_cash);
				
								// Adds 25 percent and rounds up, e.g. 20 gives 25 and 7 gives
								// 8.75, which becomes 9.
								currentGameCashAfterProfit = Mathf.CeilToInt (currentGameCash * 0.25f
				                                              + currentGameCash);
								LevelDataManager.level_collected_cash += currentGameCashAfterProfit;
				
				
								LevelDataManager.Logger ("level_collected_cash " + LevelDataManager.level_collected_cash + "currentGameCashAfterProfit " + currentGameCashAfterProfit);
				
								LevelDataManager.Logger ("colected price " + LevelDataManager.level_collected_cash);
				
								LevelDataManager.customer_Served_Count++;
								leaveCustomer (true);
				
								customerSideReq = -1;

								// The three serve counters are capped at 1, 500 and 2500, and both
								// arrays are saved after each increment.
								if (LevelDataManager.ValueArray [0] >= 0 && LevelDataManager.ValueArray [0] < 1) {
										LevelDataManager.ValueArray [0]++;
										PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);
										LevelDataManager.AchiMentValueArray [0]++;
										PlayerPrefsX.SetIntArray ("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
								}

								if (LevelDataManager.ValueArray [1] >= 0 && LevelDataManager.ValueArray [1] < 500) {
										LevelDataManager.ValueArray [1]++;
										PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);
										LevelDataManager.AchiMentValueArray [1]++;
										PlayerPrefsX.SetIntArray ("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
								}

								if (LevelDataManager.ValueArray [2] >= 0 && LevelDataManager.ValueArray [2] < 2500) {
										LevelDataManager.ValueArray [2]++;
										PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);
										LevelDataManager.AchiMentValueArray [2]++;
										PlayerPrefsX.SetIntArray ("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
								}
				
						}
				}

		}
		void OrderIsIncorrect ()
		{
				// Only records the failure; it does not make the customer leave.
				OrderIsCorrectValue = false;
		
		}

		void playSfx (AudioClip _sfx)
		{
				GetComponent<AudioSource> ().clip = _sfx;
				// A clip that is already playing is not restarted.
				if (!GetComponent<AudioSource> ().isPlaying) {
						GetComponent<AudioSource> ().Play ();
				} 
		}


		void CallRecipeScriptMethod ()
		{
				// Sends the request by name through SendMessage, so the object must be called
				// "RecipeController" and must have a RecipeItemFromCharScript receiver.
				GameObject.Find ("RecipeController").SendMessage ("RecipeItemFromCharScript", customerNeeds + 1);
		}

}
