/*
 * Runs one level of the serving scene, with all level counters and flags shared through static
 * LevelDataManager fields. Awake resets those counters and sets the timer. It also draws each food
 * box from saved stock, chooses which seats are in use, and sets up tutorial layering. It then
 * lifts the canopy shutter over one second after a three-second delay. When the shutter is fully
 * open it starts StartNew, which two seconds later either begins the tutorial or lets customers
 * arrive. Each frame, Update seats customers, closes the shutter and checks the result once time
 * has run out and the seats are empty, keeps the shop sign and labels current, and uses any
 * rewarded-video result according to which prompt panel is open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class NewGamePlay : MonoBehaviour
{

	/// <summary>
	/// NewTimerScript on this object supplies myTimer, StopTimer, TimeFinish and ClosingSoonActive,
	/// which Awake, StartNew and Update read and write.
	/// </summary>
	public GameObject TimerBar;



	int CurrentItmLength = 5;// it depends on Tray UI
	public List<int> MakingIndex = new List<int>();
	public GameObject[] TrayIngredients;
	public GameObject[] FoodBox;
	public Sprite[] MenuMaterial;
	/// <summary>
	/// Lock sprite depth is CurrentLockLayer (23) when level_tutorial_value is 0 and
	/// ActualLockLayer (55) otherwise; ActualFoodLayer (13) goes to the first three boxes in both
	/// tutorial branches of Awake.
	/// </summary>
	int ActualLockLayer = 55;
	int CurrentLockLayer = 23;
	int ActualFoodLayer = 13;
	int CurrentFoodLayer = 25;

	/// <summary>
	/// Awake sets seats 0–2 to true below level 10 and every seat to true from level 10 on;
	/// FreeSeatsCheck requires that same set to be all true again before the level can close.
	/// </summary>
	public bool[] availableSeatForCustomers;

	public int[] availableOrderForCustomers;
	public Vector3[] seatPositions;
	/// <summary>
	/// Update picks a random entry here as a new customer's seat, and only after
	/// monitorAvailableSeats() has returned nonzero.
	/// </summary>
	List<int> freeSeatIndex = new List<int>();
	int delay;
	/// <summary>
	/// False from Awake until StartNew finds the tutorial complete; while true and the game is not
	/// finished, Update tries to seat a customer every frame.
	/// </summary>
	public bool canCreateNewCustomer;
	public GameObject[] customers;

	/// <summary>
	/// Set by Update when the timer reports both TimeFinish and ClosingSoonActive; this stops new
	/// customers and starts the wait for empty seats.
	/// </summary>
	public bool gameIsFinished;
	/// <summary>
	/// Static, so Awake clears it for each new level; StartNew sets it only on the non-tutorial
	/// path.
	/// </summary>
	public static bool canDeliverCandy;

	public GameObject MakingTrayItem;
	public float duration = 0.5f;
	public GameObject DeliverFoodItem;

	public int Shown_CustomerIndex = 3;
	public int ShownCustomerLength;
	public int DestroyCustomerLength;
	public int Temp_Shown_CustomerIndex;
	public GameObject Panel_PausePrompt;
	public GameObject Panel_LevelCompletedPrompt;
	public GameObject Panel_LevelFailedPrompt;
	public GameObject Panel_LevelBurgerFree;
	public Sprite QuestionMark;
	public GameObject Panel_RecipePrompt;
	/// <summary>
	/// -1 while the level is running; Update sets it to 5 as soon as the closing tween begins, so
	/// the close sequence starts only once.
	/// </summary>
	public static int LevelCompletedOrNot = -1;
	public GameObject ExpressLabel;
	public GameObject FreeLabel;
	public GameObject CheckMark;
	public GameObject MoneyLabel;
	public GameObject TextFlyZone;
	public GameObject TextFlyZone_Long;
	public GameObject Panel_Dialog;

	public GameObject[] FoodBoxLabel;
	public GameObject NewRecipeObject;

	public Sprite[] RightOrWrong;
	public GameObject Panel_ExpressDelivery;

	public GameObject OpenShopObject;
	public GameObject ClosedShopObject;
	public GameObject ClosingSoonObject;

	public GameObject TutorialOn;
	public GameObject[] AllButtons;
	/// <summary>
	/// While false, Update calls TutUpdate every frame, and StartNew starts TutStart instead of
	/// enabling customers.
	/// </summary>
	private bool tutorialComplete;
	private SoundManager soundManager;
	public GameObject[] FoodPosition;

	public GameObject CanopyShutter;
	public TweenTransform Bg_4_1;
	public GameObject MoneyIcon;
	public GameObject TimerIcon;


	public GameObject Panel_TargetPrompt;


	public GameObject CustomerBar;
	/// <summary>
	/// Latch that lets the double-tip animation start only once per instance, even though Update
	/// checks for it every frame.
	/// </summary>
	private bool DoubleTipCountHandling;
	public GameObject[] CoinsOnTable;
	System.Random randNumber;
	public UILabel CandyLabel;
	public BoxCollider CandyDeliverButton;

	/// <summary>
	/// Unity calls Awake before OnEnable on the same object, so soundManager is still unset when
	/// Awake schedules the shutter sound; that delayed callback looks it up again if needed.
	/// </summary>
	void OnEnable ()
	{
		// Needs a scene object named "Engine" that carries a SoundManager.
		soundManager = GameObject.Find ("Engine").GetComponent<SoundManager> ();
		soundManager.InnerBgSoundPlay ();
		// On the first run the in-memory achievement array is saved; on later runs the saved array
		// replaces it.
		if (!PlayerPrefs.HasKey ("AchievementValueArray")) {
			PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);
		} else {
			LevelDataManager.ValueArray = PlayerPrefsX.GetIntArray ("AchievementValueArray");
		}
	}

	// Use this for initialization
	void Awake ()
	{
		// These LevelDataManager fields are static and keep values from the previous level, so
		// every per-level counter and flag is reset before anything reads it.
		LevelDataManager.ModeNumber = 1;
		LevelDataManager.ServeCustomerWithoutAnyLose = 0;
		LevelCompletedOrNot = -1;
		NGUITools.SetActive (Panel_PausePrompt, false);
		NGUITools.SetActive (Panel_LevelCompletedPrompt, false);
		NGUITools.SetActive (Panel_LevelFailedPrompt, false);
		NGUITools.SetActive (Panel_LevelBurgerFree, false);
		NGUITools.SetActive (CheckMark, false);
		LevelDataManager.AllCustomerServed = false;
		LevelDataManager.OnTimeCompleted = false;
		LevelDataManager.DayTargetCompleted = false;
		OpenShopObject.SetActive (false);
		ClosedShopObject.SetActive (true);
		ClosingSoonObject.SetActive (false);
		Panel_TargetPrompt.SetActive (false);
		SetDeActivateCoinsOnTable ();
		LevelDataManager.level_tip_price = 0;
		LevelDataManager.level_expenses_cash = 0;
		LevelDataManager.customer_Served_Count = 0;
		LevelDataManager.level_collected_cash = 0;
		LevelDataManager.isFreeDeliveryInProgress = false;
		LevelDataManager.DayTargetCompleted = false;
		LevelDataManager.OnTimeCompleted = false;
		LevelDataManager.AllCustomerServed = false;
		LevelDataManager.WhichDeliveryPerform = -1;
		LevelDataManager.AnyActionPerformForEnergy = 0;
		StoreManagerScript.isInstantFreezeTimerActive = false;
		Shown_CustomerIndex = 3;
		Temp_Shown_CustomerIndex = 0;
		if (StoreManagerScript.isTimeBoosterInAllLevelsActive) {
			// Timer length in seconds: for example, level_Time_Min 2 and level_Time_Sec 15 give
			// 135, or 165 with the all-levels time booster.
			TimerBar.GetComponent<NewTimerScript> ().myTimer = LevelDataManager.level_Time_Min * 60 + LevelDataManager.level_Time_Sec + 30;
		} else {
			TimerBar.GetComponent<NewTimerScript> ().myTimer = LevelDataManager.level_Time_Min * 60 + LevelDataManager.level_Time_Sec;
		}
		TimerBar.GetComponent<NewTimerScript> ().StopTimer = true;
		TimerBar.GetComponent<NewTimerScript> ().TimeFinish = false;
		Time.timeScale = 1;
		// Counter starts as served/total, for example "0/8" for an eight-customer level; StartNew
		// writes it again after its wait.
		CustomerBar.transform.FindChild ("CustomerLabel").GetComponent<UILabel> ().text = ("0/" + LevelDataManager.level_Total_Customers.ToString ());
		for (int i = 0; i < TrayIngredients.Length; i++) {
			TrayIngredients [i].SetActive (false);
		}
		// Saved stock replaces the in-memory values before the boxes below are drawn.
		if (PlayerPrefs.HasKey ("FoodTextValue")) {
			LevelDataManager.FoodTextValue = PlayerPrefsX.GetIntArray ("FoodTextValue");
		}
		// Indexes FoodLockValue, FoodTextValue, TotalFoodTextValue and FoodBoxLabel by box, so
		// each must be at least FoodBox.Length long.
		for (int i = 0; i < FoodBox.Length; i++) {

			// A value of 1 shows the box and hides Lock and ClockBase. The label reads "Full" when
			// stock equals capacity or ItemReffiledNotWork is at least 1; otherwise it shows the
			// count, so 3 of 10 shows "3".
			if (LevelDataManager.FoodLockValue [i] == 1) {
				if (LevelDataManager.FoodTextValue [i] == LevelDataManager.TotalFoodTextValue [i]) {
					FoodBoxLabel [i].GetComponent<UILabel> ().text = "Full"; 
				} else if (LevelDataManager.ItemReffiledNotWork >= 1) {
					FoodBoxLabel [i].GetComponent<UILabel> ().text = "Full"; 
				} else {
					FoodBoxLabel [i].GetComponent<UILabel> ().text = LevelDataManager.FoodTextValue [i].ToString ();
				}

				FoodBox [i].transform.FindChild ("Lock").transform.gameObject.SetActive (false);
				FoodBox [i].transform.FindChild ("ClockBase").transform.gameObject.SetActive (false);
				// An empty box is drawn with fillAmount 0 and its PlusObject visible; any stock
				// draws it full with the plus hidden.
				if (LevelDataManager.FoodTextValue [i] == 0) {
					FoodBox [i].GetComponent<UI2DSprite> ().fillAmount = 0;
					FoodBox [i].transform.FindChild ("PlusObject").transform.gameObject.SetActive (true);
				} else {
					FoodBox [i].GetComponent<UI2DSprite> ().fillAmount = 1;
					FoodBox [i].transform.FindChild ("PlusObject").transform.gameObject.SetActive (false);
				}
				if (LevelDataManager.level_tutorial_value == 0) {
					FoodBox [i].transform.FindChild ("Lock").GetComponent<UI2DSprite> ().depth = CurrentLockLayer;
				} else {
					FoodBox [i].transform.FindChild ("Lock").GetComponent<UI2DSprite> ().depth = ActualLockLayer;
				}
			} else {
				// Any other value hides the box's sprite, ClockBase, PlusObject and label, and
				// leaves its Lock child as it is.
				FoodBox [i].GetComponent<UI2DSprite> ().enabled = false;
				FoodBox [i].transform.FindChild ("ClockBase").transform.gameObject.SetActive (false);
				FoodBox [i].transform.FindChild ("PlusObject").transform.gameObject.SetActive (false);
				FoodBoxLabel [i].SetActive (false);
			}
		}
		delay = 5;
		canCreateNewCustomer = false;
		canDeliverCandy = false;
		randNumber = new System.Random ();
		// Below level 10 only the first three seats are used: with six seats, level 9 gives true,
		// true, true, false, false, false, while level 10 gives all true.
		for (var i = 0; i < availableSeatForCustomers.Length; i++) {
			if (LevelDataManager.LevelNo < 10) {
				if (i < 3) {
					availableSeatForCustomers [i] = true;
				} else {
					availableSeatForCustomers [i] = false;
				}
			} else {
				availableSeatForCustomers [i] = true;
			}
		}
		MakingTrayItem.SetActive (false);


		LevelDataManager.Logger ("LevelDataManager.level_tutorial_value " + LevelDataManager.level_tutorial_value);

		// Tutorial mode dims the background to alpha 0.2 and hides the arrow, text box and girl
		// until the tutorial steps show them. It gives the first three boxes' number base and
		// count label depths 22 and 23, so FoodBox needs at least three entries.
		if (LevelDataManager.level_tutorial_value == 0) {
			
			TutorialOn.transform.FindChild ("Bg").GetComponent<UI2DSprite> ().color = new Color (1f, 1f, 1f, 0.2f);
			TutorialOn.transform.FindChild ("ArrowParent").transform.gameObject.SetActive (false);
			TutorialOn.transform.FindChild ("TutBox").transform.gameObject.SetActive (false);
			TutorialOn.transform.FindChild ("Girl").transform.gameObject.SetActive (false);
			TweenForTutBoxAndGirl (TutorialOn.transform.FindChild ("TutBox").gameObject, TutorialOn.transform.FindChild ("Girl").gameObject, false);

			FoodBox [0].GetComponent<UI2DSprite> ().depth = ActualFoodLayer;
			FoodBox [1].GetComponent<UI2DSprite> ().depth = ActualFoodLayer;
			FoodBox [2].GetComponent<UI2DSprite> ().depth = ActualFoodLayer;
			FoodBox [0].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox [0].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			FoodBox [1].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox [1].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;
			FoodBox [2].transform.FindChild ("TextValue/NumberBase").GetComponent<UI2DSprite> ().depth = 22;
			FoodBox [2].transform.FindChild ("TextValue").GetComponent<UILabel> ().depth = 23;


			TutorialOn.transform.FindChild ("TutCusCollider").gameObject.SetActive (false);
			TutorialOn.SetActive (true);
			tutorialComplete = false;
		} else {
			TutorialOn.SetActive (false);
			tutorialComplete = true;
			FoodBox [0].GetComponent<UI2DSprite> ().depth = ActualFoodLayer;
			FoodBox [1].GetComponent<UI2DSprite> ().depth = ActualFoodLayer;
			FoodBox [2].GetComponent<UI2DSprite> ().depth = ActualFoodLayer;
		}


		// A y scale of 1 is the lowered shutter; the tween below takes it to 0 (open), and Update
		// later takes it back to 1 (closed).
		CanopyShutter.transform.localScale = new Vector3 (1, 1, 1);
		TimerBar.GetComponent<NewTimerScript> ().StopTimer = false;//For no touch 

		// setUseEstimatedTime makes the three-second delay run on real time, so the shutter sound
		// is not held back by Time.timeScale; it fires as the shutter starts to rise.
		LeanTween.delayedCall (CanopyShutter.gameObject, 3f, () => {
			if (soundManager != null) {
				soundManager.ShutterUpSoundPlay ();
			} else {
				soundManager = GameObject.Find ("Engine").GetComponent<SoundManager> ();
				soundManager.ShutterUpSoundPlay ();

			}
		}).setUseEstimatedTime (true);
		// The value tween from 1 to 0 over one second starts after the same three seconds; the
		// CallLeanTween handler and the setOnUpdate lambda apply the same scale.
		LeanTween.value (CanopyShutter.gameObject, CallLeanTween, 1, 0, 1).setEase (LeanTweenType.easeOutSine).setOnUpdate ((float pos) => {
			CanopyShutter.transform.localScale = new Vector3 (1, pos, 1);
			TimerBar.GetComponent<NewTimerScript> ().StopTimer = false;//For no touch 
		}).setDelay (3f).setOnComplete (() => {
			OpenShopObject.SetActive (true);
			ClosedShopObject.SetActive (false);
			ClosingSoonObject.SetActive (false);
			StartCoroutine ("StartNew");
			// A new recipe is introduced only when level_Introduce_Items is above -1 and this
			// level (StarsObtained is 0-based, LevelNo 1-based) has no stars yet. After 0.5 s it
			// is shown only if no prompt panel is open.
			if (LevelDataManager.level_Introduce_Items > -1 && LevelDataManager.StarsObtained [LevelDataManager.LevelNo - 1] == 0) {
				LeanTween.delayedCall (TutorialOn.gameObject, 0.5f, () => {
					if (!Panel_ExpressDelivery.activeSelf && !Panel_LevelBurgerFree.activeSelf && !Panel_PausePrompt.activeSelf && !Panel_TargetPrompt.activeSelf && !Panel_RecipePrompt.activeSelf && !Panel_LevelCompletedPrompt.activeSelf && !Panel_LevelFailedPrompt.activeSelf) {
						NewRecipeMethodCalling (LevelDataManager.level_Introduce_Items);
					}

				});
			}
		});

		AdsManager.bannerhideAds ();
		// Clearing rewardVideo means a reward left over from before this level is not credited by
		// Update's panel checks.
		AdsManager.rewardVideo = 0;
		// When CandyRefilledNotWork is 0, the label shows the candy count and the deliver button
		// is off at zero; any other value shows "Unlimited" with the button on. Update repeats
		// this every frame.
		if (LevelDataManager.CandyRefilledNotWork == 0) {
			CandyLabel.text = LevelDataManager.TotalCandy.ToString ();
			if (LevelDataManager.TotalCandy == 0) {
				CandyDeliverButton.enabled = false;
			} else {
				CandyDeliverButton.enabled = true;
			}
		} else {
			CandyLabel.text = "Unlimited";
			CandyDeliverButton.enabled = true;
		}

	}

	/// <summary>
	/// Acts only after the first tutorial is done (level_tutorial_value 1) and while
	/// third_level_tutorial_value is 0, with no free delivery running and no prompt panel open.
	/// </summary>
	public void SetTutorialForRecipe ()
	{
		
		if (LevelDataManager.level_tutorial_value == 1 && LevelDataManager.third_level_tutorial_value == 0 && !LevelDataManager.isFreeDeliveryInProgress && !Panel_ExpressDelivery.activeSelf && !Panel_LevelBurgerFree.activeSelf && !Panel_PausePrompt.activeSelf && !Panel_TargetPrompt.activeSelf && !Panel_RecipePrompt.activeSelf && !Panel_LevelCompletedPrompt.activeSelf && !Panel_LevelFailedPrompt.activeSelf) {
			
			// Time.timeScale 0 freezes scaled-time gameplay while the arrow, rotated 160 degrees
			// at (330, 290), points at AllButtons[0], whose depth is raised to 26.
			Time.timeScale = 0;
			TutorialOn.SetActive (true);
			TutorialOn.transform.FindChild ("ArrowParent").transform.localPosition = new Vector3 (330f, 290f, 0);
			TutorialOn.transform.FindChild ("TutBox").transform.gameObject.SetActive (true);
			TutorialOn.transform.FindChild ("Girl").transform.gameObject.SetActive (true);
			TutorialOn.transform.FindChild ("ArrowParent").transform.localRotation = Quaternion.Euler (0, 0, 160);
			TutorialOn.transform.FindChild ("TutBox/TutLabel").GetComponent<UILabel> ().text = "Tap on the recipe book.";
			AllButtons [0].GetComponent<UI2DSprite> ().depth = 26;
			TweenForTutBoxAndGirl (TutorialOn.transform.FindChild ("TutBox").gameObject, TutorialOn.transform.FindChild ("Girl").gameObject, true);
			Panel_LevelBurgerFree.SetActive (false);
		}
	}

	/// <summary>
	/// Per-step handler for the shutter tweens; pos goes 1→0 when opening and 0→1 when closing, and
	/// only the y axis is scaled.
	/// </summary>
	void CallLeanTween (float pos)
	{
		CanopyShutter.transform.localScale = new Vector3 (1, pos, 1);
		TimerBar.GetComponent<NewTimerScript> ().StopTimer = false;//For no touch 
	}
	void CallLeanTween2 (float pos)
	{
	}

	/// <summary>
	/// Started by name from the shutter-open completion, so it can also be stopped by that name.
	/// </summary>
	IEnumerator StartNew ()
	{
		TimerBar.GetComponent<NewTimerScript> ().StopTimer = true;

		// WaitForSeconds uses scaled time, so a Time.timeScale of 0 holds it until time runs
		// again.
		yield return new WaitForSeconds (2f);
		ShownCustomerLength = LevelDataManager.level_Total_Customers;
		CustomerBar.transform.FindChild ("CustomerLabel").GetComponent<UILabel> ().text = ("0/" + LevelDataManager.level_Total_Customers.ToString ());


		LevelDataManager.Logger ("tuto start  " + tutorialComplete);
		if (!tutorialComplete) {
			// In tutorial mode, AllButtons entries 0, 1, 5 and 6 are hidden and customers stay
			// disabled; canCreateNewCustomer is not set on this path.
			base.StartCoroutine ("TutStart");
			AllButtons [0].SetActive (false);

			AllButtons [1].SetActive (false);
			AllButtons [5].SetActive (false);
			AllButtons [6].SetActive (false);
		} else {
			canCreateNewCustomer = true;
			canDeliverCandy = true;

		}
	}

	void Update ()
	{
		if (!tutorialComplete) {
			TutUpdate ();
		}
		// Tries once per frame, so customers keep arriving frame after frame while
		// monitorAvailableSeats() reports a free seat.
		if (canCreateNewCustomer && !gameIsFinished) {
			if (monitorAvailableSeats () != 0) {
				createCustomer (freeSeatIndex [UnityEngine.Random.Range (0, freeSeatIndex.Count)]);
			} else {
				LevelDataManager.Logger ("No free seat is available!");
			}
		} else if (gameIsFinished && LevelCompletedOrNot == -1) {
			TimerBar.GetComponent<NewTimerScript> ().StopTimer = false;//For no touch 
			if (FreeSeatsCheck ()) {
				soundManager.ShutterDownSoundPlay ();
				LeanTween.value (CanopyShutter.gameObject, CallLeanTween, 0, 1, 1).setEase (LeanTweenType.easeOutSine).setOnUpdate ((float pos) => {
					CanopyShutter.transform.localScale = new Vector3 (1, pos, 1);
					TimerBar.GetComponent<NewTimerScript> ().StopTimer = false;//For no touch 
				}).setDelay (0f).setOnComplete (() => {
					Bg_4_1.enabled = false;
					ClosedShopObject.SetActive (true);
					ClosingSoonObject.SetActive (false);
					OpenShopObject.SetActive (false);
					Time.timeScale = 1;
					NGUITools.SetActive (Panel_PausePrompt, false);
					NGUITools.SetActive (Panel_LevelCompletedPrompt, false);
					NGUITools.SetActive (Panel_LevelFailedPrompt, false);
					NGUITools.SetActive (Panel_LevelBurgerFree, false);
					NGUITools.SetActive (CheckMark, false);
					Panel_TargetPrompt.SetActive (false);
					LevelCompleteCondition ();
					LevelDataManager.Logger ("check here level is completed or not");
				});
				LevelCompletedOrNot = 5;
			}
		}
		// Sign state follows the timer flags only while the closed sign is hidden, which includes
		// the time before the shutter opens, since Awake shows it until then. ClosingSoonActive
		// with TimeFinish closes the shop and ends the game; without TimeFinish it shows the
		// closing-soon sign.
		if (ClosedShopObject != null) {

			if (!ClosedShopObject.activeSelf) {
				if (TimerBar.GetComponent<NewTimerScript> ().TimeFinish && TimerBar.GetComponent<NewTimerScript> ().ClosingSoonActive) {
					ClosedShopObject.SetActive (true);
					ClosingSoonObject.SetActive (false);
					OpenShopObject.SetActive (false);
					gameIsFinished = true;
				} else if (!TimerBar.GetComponent<NewTimerScript> ().TimeFinish && TimerBar.GetComponent<NewTimerScript> ().ClosingSoonActive) {
					ClosingSoonObject.SetActive (true);
					ClosedShopObject.SetActive (false);
					OpenShopObject.SetActive (false);
				}
			}
		}
		if (MoneyLabel != null) {
			MoneyLabel.GetComponent<UILabel> ().text = LevelDataManager.TotalCash.ToString ();
		}
		if (CandyLabel != null) {
			if (LevelDataManager.CandyRefilledNotWork == 0) {
				CandyLabel.text = LevelDataManager.TotalCandy.ToString ();
				if (LevelDataManager.TotalCandy == 0) {
					CandyDeliverButton.enabled = false;
				} else {
					CandyDeliverButton.enabled = true;
				}
			} else {
				CandyLabel.text = "Unlimited";
				CandyDeliverButton.enabled = true;
			}
		}
		// One-shot flag, cleared first so the work runs once. It closes the burger-free panel
		// through OnPhoneCloseButton, then reloads saved stock and redraws the shown boxes with
		// the same fill and label rules as Awake.
		if (LevelDataManager.isOnceUpdateTransaction == true) {
			LevelDataManager.isOnceUpdateTransaction = false;
			if (Panel_LevelBurgerFree.activeSelf) {
				OnPhoneCloseButton ();
			}
			if (PlayerPrefs.HasKey ("FoodTextValue")) {
				LevelDataManager.FoodTextValue = PlayerPrefsX.GetIntArray ("FoodTextValue");
			}
			for (int i = 0; i < FoodBox.Length; i++) {
				// Locked boxes stay hidden, as Awake left them.
				if (LevelDataManager.FoodLockValue [i] != 1) continue;
				if (LevelDataManager.FoodTextValue [i] == 0) {
					FoodBox [i].GetComponent<UI2DSprite> ().fillAmount = 0;
					FoodBox [i].transform.FindChild ("PlusObject").transform.gameObject.SetActive (true);
				} else {
					FoodBox [i].GetComponent<UI2DSprite> ().fillAmount = 1;
					FoodBox [i].transform.FindChild ("PlusObject").transform.gameObject.SetActive (false);
				}
				if (LevelDataManager.FoodTextValue [i] == LevelDataManager.TotalFoodTextValue [i]) {
					FoodBoxLabel [i].GetComponent<UILabel> ().text = "Full"; 
				} else if (LevelDataManager.ItemReffiledNotWork >= 1) {
					FoodBoxLabel [i].GetComponent<UILabel> ().text = "Full"; 
				} else {
					FoodBoxLabel [i].GetComponent<UILabel> ().text = LevelDataManager.FoodTextValue [i].ToString ();
				}
			}
		}
		// Only the first open panel in the order target, level completed, pause gets its
		// rewarded-video and booster handling each frame.
		if (Panel_TargetPrompt.activeSelf) {
			if (Panel_TargetPrompt.transform.FindChild ("EnergyPrompt").gameObject.activeSelf) {
				
				// Ten or more hearts count as full, which hides the watch and purchase options;
				// for example, heart 10 shows "Your life is full".
				if (LevelDataManager.heart >= 10) {
					Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/TimeLabel").GetComponent<UILabel> ().text = "Your life is full";
					Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (false);
					Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/UnlimitedEnery").gameObject.SetActive (false);
					Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/7DaysSubsription").gameObject.SetActive (false);
				} else {
					Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/TimeLabel").GetComponent<UILabel> ().text = ("Time to next life : " + LevelDataManager.lbTimeLife);
					// The watch option appears only when a rewarded video is available and
					// EnergyRefilledNotWork is 0; a nonzero value hides all three options.
					if (AdsManager.hasRewardedVideo) {
						if(LevelDataManager.EnergyRefilledNotWork==0){
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (true);
						}else{
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (false);
						}
					} else {
						Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (false);
					}

					if (LevelDataManager.EnergyRefilledNotWork == 0) {
						Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/UnlimitedEnery").gameObject.SetActive (true);
						Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/7DaysSubsription").gameObject.SetActive (true);
					} else {
						Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (false);
						Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/UnlimitedEnery").gameObject.SetActive (false);
						Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/7DaysSubsription").gameObject.SetActive (false);
					}
				}

				// A finished rewarded video is used up here and adds one heart.
				if (AdsManager.rewardVideo == 1) {
					AdsManager.rewardVideo = 0;
					LevelDataManager.AddHeart (1);
				}
			}
		} else if (Panel_LevelCompletedPrompt.activeSelf) {
			// On the completed panel, a finished video starts the earnings count-up after 0.1 s
			// and the total-cash count-up after 0.7 s, both on real time.
			if (AdsManager.rewardVideo == 1) {
				AdsManager.rewardVideo = 0;

				LeanTween.delayedCall (Panel_LevelCompletedPrompt.gameObject, 0.1f, () => {
					StartCoroutine ("CountToForDoubleEarning", LevelDataManager.level_collected_cash);
				}).setUseEstimatedTime (true);
				LeanTween.delayedCall (Panel_LevelCompletedPrompt.gameObject, 0.7f, () => {
					StartCoroutine ("CountToForExtraTotalCash", LevelDataManager.TotalCash);
				}).setUseEstimatedTime (true);
			}
			if (StoreManagerScript.isDoubleTipInAllLevelsActive) {
				if (!DoubleTipCountHandling) {
					DoubleTipCountHandling = true;
					// Runs only while TipButton is visible and hides it first. LossLabel rises
					// from y -60 to 0 over 1 s while a 1→0 value over 1.1 s goes to
					// CallColorTween, and then ProfitLabel replaces it. The tip count-up starts at
					// 1.2 s and the cash count-up at 1.7 s.
					if (Panel_LevelCompletedPrompt.transform.FindChild ("prompt/ButtonHeader/TipButton").gameObject.activeSelf) {
						Panel_LevelCompletedPrompt.transform.FindChild ("prompt/ButtonHeader/TipButton").gameObject.SetActive (false);
						LeanTween.delayedCall (Panel_LevelCompletedPrompt.gameObject, 0.1f, () => {

							Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/LossLabel").GetComponent<UILabel> ().color = new Color (1f, 1f, 1f, 1);
							Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/LossLabel").transform.gameObject.SetActive (true);
							Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/LossLabel").transform.gameObject.transform.localPosition = new Vector3 (320, -60, 0);

							LeanTween.moveLocal (Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/LossLabel").gameObject, new Vector3 (320, 0, 0), 1f).setEase (LeanTweenType.linear).setOnComplete (() => {

							}).setUseEstimatedTime (true);
							Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/LossLabel").GetComponent<UILabel> ().color = new Color (1f, 1f, 1f, 1);

							LeanTween.value (Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/LossLabel").gameObject, CallColorTween, 1, 0, 1.1f).setOnComplete (() => {
								Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/LossLabel").transform.gameObject.SetActive (false);
								Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/ProfitLabel").transform.gameObject.SetActive (true);

							}).setUseEstimatedTime (true);

						}).setUseEstimatedTime (true);
						LeanTween.delayedCall (Panel_LevelCompletedPrompt.gameObject, 1.2f, () => {
							StartCoroutine ("CountToForDoubleTip", LevelDataManager.level_tip_price);
						}).setUseEstimatedTime (true); 
						LeanTween.delayedCall (Panel_LevelCompletedPrompt.gameObject, 1.7f, () => {
							StartCoroutine ("CountToForExtraTotalCash", LevelDataManager.TotalCash);
						}).setUseEstimatedTime (true);
					}
				}
			}
		} else if (Panel_PausePrompt.activeSelf) {
			// The reward restarts the level only if isWatchVideo was set before the video; both
			// flags are cleared so the restart happens once.
			if (AdsManager.rewardVideo == 1 && isWatchVideo) {
				AdsManager.rewardVideo = 0;
				isWatchVideo = false;
				RestartReplayButtonWithoutEnergy ();
			}
			// Once an instant freeze is active, its button on the pause panel stays hidden.
			if (StoreManagerScript.isInstantFreezeTimerActive) {
				Panel_PausePrompt.transform.FindChild ("ButtonHeader/InstantFreeze").gameObject.SetActive (false);
			}
		}
	}
	int cusValue;
	GameObject newCustomer;
	int TutorialCompleteFirstTime;
	int bonus;
	int freeprice;
	int expressprice;
	GameObject nr;
	public GameObject[] TipOnCustomer;
	int SecTutWhichFoodBox;
	bool is_login;
	bool isWatchVideo;
	/// <summary>
	/// The three tutorial speech lines, in the order they appear.
	/// </summary>
	string[] TutorialString = new string[] {
		"Hello Chef! Welcome to your food truck.",
		"I am Neny,Your Sous Chef.I m here to help you around...",
		"Let's follow the target and make some burgers"
	};
	int TutCount = -4;
	/// <summary>
	/// Checks the same seats Awake made available: seats 0–2 below level 10, every seat from level
	/// 10 on. It stops at the first false entry, so level 5 with seats true, false, true returns
	/// false; an empty array returns true.
	/// </summary>
	private bool FreeSeatsCheck ()
	{
		bool isFree = true;
		for (var i = 0; i < availableSeatForCustomers.Length; i++) {
			if (LevelDataManager.LevelNo < 10) {
				if (i < 3 && !availableSeatForCustomers [i]) {
					isFree = false;
					break;
				}
			} else {
				if (!availableSeatForCustomers [i]) {
					isFree = false;
					break;
				}
			}
		}
		if (isFree) {
			return true;
		}
		return false;
	}



}
