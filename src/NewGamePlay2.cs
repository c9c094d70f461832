/*
 * Runs one level of the food-truck play mode. Awake resets the shared per-level counters in
 * LevelDataManager, sets the timer, draws the food boxes from saved stock, opens seats and plays a
 * delayed shutter-opening tween whose completion starts the StartNew coroutine. StartNew then
 * starts either the tutorial or customer spawning. Each frame, Update spawns customers into random
 * free seats, switches the shop sign from the timer's flags, and once the game is finished and
 * FreeSeatsCheck passes, closes the shutter and calls LevelCompleteCondition. It also refreshes
 * the cash and candy labels, redraws the food boxes when a transaction flag is raised, and checks
 * AdsManager.rewardVideo to grant a reward for whichever prompt panel is open. The static
 * LevelCompletedOrNot is -1 while the level runs and becomes 5 once closing starts, so the closing
 * sequence fires only once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class NewGamePlay2 : MonoBehaviour
{
    /// <summary>
    /// Holds the NewTimerScript whose myTimer, StopTimer, TimeFinish and ClosingSoonActive fields
    /// are set or read by Awake, StartNew, the shutter tweens and Update.
    /// </summary>
    public GameObject TimerBar;
    public GameObject[] TrayIngredients;
    public GameObject[] FoodBox;
    public List<int> MakingIndex = new List<int>();
    public Sprite[] MenuMaterial;
    private int CurrentItmLength = 5;
    /// <summary>
    /// Awake fills this by level. Below level 10 only the first three seats open, so five seats on
    /// level 4 give true, true, true, false, false. From level 10 on, every seat opens.
    /// </summary>
    public bool[] availableSeatForCustomers;
    public int[] availableOrderForCustomers;
    public Vector3[] seatPositions;
    private int delay;
    /// <summary>
    /// While this is true and gameIsFinished is false, Update tries to spawn one customer per
    /// frame. StartNew sets it only when the tutorial is already complete.
    /// </summary>
    public bool canCreateNewCustomer;
    public GameObject[] customers;
    /// <summary>
    /// Update sets this once the timer reports both TimeFinish and ClosingSoonActive. It stops
    /// spawning and lets the closing branch run.
    /// </summary>
    public bool gameIsFinished;

    /// <summary>
    /// Static, so it outlives this component. Awake clears it, and StartNew sets it only when no
    /// tutorial is running.
    /// </summary>
    public static bool canDeliverCandy = false;
    public int Shown_CustomerIndex = 3;

    public GameObject MakingTrayItem;
    public GameObject DeliverFoodItem;
    public int ShownCustomerLength = 0;
    public int DestroyCustomerLength = 0;
    public int Temp_Shown_CustomerIndex = 0;
    public GameObject Panel_PausePrompt;
    public GameObject Panel_LevelCompletedPrompt;
    public GameObject Panel_LevelFailedPrompt;
    public GameObject Panel_LevelBurgerFree;
    public Sprite QuestionMark;
    public GameObject Panel_RecipePrompt;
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

    /// <summary>
    /// NGUI depths for each food box's Lock sprite: CurrentLockLayer (23) while
    /// level_tutorial_value is 0, ActualLockLayer (55) otherwise.
    /// </summary>
    private int ActualLockLayer = 55;
    private int CurrentLockLayer = 23;
    /// <summary>
    /// Depth given to the first three food boxes in both the tutorial and non-tutorial branches of
    /// Awake.
    /// </summary>
    private int ActualFoodLayer = 13;
    private int CurrentFoodLayer = 25;

    public float duration = 0.5f;
    public GameObject OpenShopObject;
    public GameObject ClosedShopObject;
    public GameObject ClosingSoonObject;
    public GameObject TutorialOn;
    public GameObject[] AllButtons;
    /// <summary>
    /// False when Awake sees level_tutorial_value 0. While it stays false, Update calls TutUpdate
    /// every frame and StartNew starts TutStart instead of enabling customers.
    /// </summary>
    bool tutorialComplete;
    private string[] TutorialString = new string[] { "Hello Chef! Welcome to your food truck.", "I am Neny,Your Sous Chef.I m here to help you around...", "Let's follow the target and make some burgers" };
    
    public GameObject[] FoodPosition;
    public GameObject CanopyShutter;
    public TweenTransform Bg_4_1;
    public GameObject MoneyIcon;
    public GameObject TimerIcon;
    public UILabel CandyLabel;
    public BoxCollider CandyDeliverButton;
    /// <summary>
    /// Update picks a random entry from this list as the seat for the next customer after
    /// monitorAvailableSeats returns a nonzero value.
    /// </summary>
    private List<int> freeSeatIndex = new List<int>();

    private SoundManager soundManager;
    /// <summary>
    /// Takes the SoundManager from the object named "Engine", which must exist, and starts the
    /// background sound. On the first run it stores the default achievement array; later runs load
    /// the stored array back into LevelDataManager.
    /// </summary>
    void OnEnable()
    {
        soundManager = GameObject.Find("Engine").GetComponent<SoundManager>();
        soundManager.InnerBgSoundPlay();
        if (!PlayerPrefs.HasKey("AchievementValueArray"))
        {
            PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
        }
        else
        {
            LevelDataManager.ValueArray = PlayerPrefsX.GetIntArray("AchievementValueArray");
        }
    }


    void Awake()
    {
        // Sets the shared per-level state for mode 2, before anything below reads it.
        LevelDataManager.ModeNumber = 2;
        LevelDataManager.ServeCustomerWithoutAnyLose = 0;
        // LevelCompletedOrNot is static and keeps its value across loads. Without this reset, a
        // value of 5 left from an earlier level would block the closing branch in Update.
        LevelCompletedOrNot = -1;
        NGUITools.SetActive(Panel_PausePrompt, false);
        NGUITools.SetActive(Panel_LevelCompletedPrompt, false);
        NGUITools.SetActive(Panel_LevelFailedPrompt, false);
        NGUITools.SetActive(Panel_LevelBurgerFree, false);
        NGUITools.SetActive(CheckMark, false);
        LevelDataManager.AllCustomerServed = false;
        LevelDataManager.OnTimeCompleted = false;
        LevelDataManager.DayTargetCompleted = false;
        OpenShopObject.SetActive(false);
        ClosedShopObject.SetActive(true);
        ClosingSoonObject.SetActive(false);
        Panel_TargetPrompt.SetActive(false);
        SetDeActivateCoinsOnTable();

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

        // The timer is in seconds. With 2 min 15 s it is 135, or 165 when the all-levels time
        // booster adds 30.
        if (StoreManagerScript.isTimeBoosterInAllLevelsActive)
            TimerBar.GetComponent<NewTimerScript>().myTimer = (LevelDataManager.level_Time_Min * 60f) + LevelDataManager.level_Time_Sec + 30f;
        else
            TimerBar.GetComponent<NewTimerScript>().myTimer = (LevelDataManager.level_Time_Min * 60f) + LevelDataManager.level_Time_Sec;
        TimerBar.GetComponent<NewTimerScript>().StopTimer = true;
        TimerBar.GetComponent<NewTimerScript>().TimeFinish = false;
        Time.timeScale = 1;
        // The customer counter starts at "0/N", where N is the level's total customer count.
        CustomerBar.transform.FindChild("CustomerLabel").GetComponent<UILabel>().text = "0/" + LevelDataManager.level_Total_Customers.ToString();
        for (int z = 0; z < TrayIngredients.Length; z++)
        {
            TrayIngredients[z].SetActive(false);
        }
        // Saved stock, when there is any, replaces FoodTextValue2 before the boxes below are drawn.
        if (PlayerPrefs.HasKey("FoodTextValue2"))
        {
            LevelDataManager.FoodTextValue2 = PlayerPrefsX.GetIntArray("FoodTextValue2");
        }
        // FoodLockValue2, FoodTextValue2, TotalFoodTextValue2 and FoodBoxLabel must each have at
        // least FoodBox.Length entries, or this loop throws. A value of 1 in FoodLockValue2 marks
        // an unlocked box.
        for (int y = 0; y < FoodBox.Length; y++)
        {
            if (LevelDataManager.FoodLockValue2[y] == 1)
            {

                // A box stocked 8 of 8 reads "Full". A box at 3 of 8 reads "3", unless
                // ItemReffiledNotWork2 is 1 or more, which makes every unlocked box read "Full".
                if (LevelDataManager.FoodTextValue2[y] == LevelDataManager.TotalFoodTextValue2[y])
                    FoodBoxLabel[y].GetComponent<UILabel>().text = "Full";

                else if (LevelDataManager.ItemReffiledNotWork2 >= 1)
                {
                    FoodBoxLabel[y].GetComponent<UILabel>().text = "Full";
                }
                else
                    FoodBoxLabel[y].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[y].ToString();

                FoodBox[y].transform.FindChild("Lock").transform.gameObject.SetActive(false);
                FoodBox[y].transform.FindChild("ClockBase").transform.gameObject.SetActive(false);
                // Fill is all or nothing: any nonzero stock draws a full box, and only zero stock
                // empties it and shows the plus sign.
                if (LevelDataManager.FoodTextValue2[y] == 0)
                {
                    FoodBox[y].GetComponent<UI2DSprite>().fillAmount = 0;
                    FoodBox[y].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
                }
                else
                {
                    FoodBox[y].GetComponent<UI2DSprite>().fillAmount = 1;
                    FoodBox[y].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
                }
                // The Lock child was just deactivated, but its depth is still set, using the
                // tutorial-dependent layer.
                if (LevelDataManager.level_tutorial_value == 0)
                {
                    FoodBox[y].transform.FindChild("Lock").GetComponent<UI2DSprite>().depth = CurrentLockLayer;
                }
                else
                {
                    FoodBox[y].transform.FindChild("Lock").GetComponent<UI2DSprite>().depth = ActualLockLayer;
                }
            }
            else
            {
                // For locked boxes the sprite component is disabled, not the object, and the Lock
                // child is left as it is.
                FoodBox[y].GetComponent<UI2DSprite>().enabled = false;
                FoodBox[y].transform.FindChild("ClockBase").transform.gameObject.SetActive(false);
                FoodBox[y].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
                FoodBoxLabel[y].SetActive(false);
            }
        }
        delay = 5;
        canCreateNewCustomer = false;
        canDeliverCandy = false;
        randNumber = new System.Random();
        // Rewrites every seat flag, so no value set in the Inspector survives into play.
        for (int i = 0; i < availableSeatForCustomers.Length; i++)
        {
            if (LevelDataManager.LevelNo < 10)
            {
                if (i < 3)
                    availableSeatForCustomers[i] = true;
                else
                    availableSeatForCustomers[i] = false;
            }
            else
                availableSeatForCustomers[i] = true;
        }
        MakingTrayItem.SetActive(false);

        LevelDataManager.Logger("LevelDataManager.level_tutorial_value " + LevelDataManager.level_tutorial_value);
        // For the tutorial, the overlay background is drawn at 20% alpha. Its arrow, text box and
        // guide are hidden until TutStart runs. The number badges of the first three boxes get
        // depths 22 and 23, which requires FoodBox to have at least three entries.
        if (LevelDataManager.level_tutorial_value == 0)
        {
            TutorialOn.transform.FindChild("Bg").GetComponent<UI2DSprite>().color = new Color(1, 1, 1, 0.2f);

            TutorialOn.transform.FindChild("ArrowParent").transform.gameObject.SetActive(false);
            TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(false);
            TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(false);
            TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, false);
            FoodBox[0].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
            FoodBox[1].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
            FoodBox[2].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
            FoodBox[0].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
            FoodBox[0].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;
            FoodBox[1].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
            FoodBox[1].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;
            FoodBox[2].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
            FoodBox[2].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;
            TutorialOn.transform.FindChild("TutCusCollider").gameObject.SetActive(false);
            TutorialOn.SetActive(true);
            tutorialComplete = false;
        }
        else
        {
            TutorialOn.SetActive(false);
            tutorialComplete = true;
            FoodBox[0].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
            FoodBox[1].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
            FoodBox[2].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
        }
        // A y scale of 1 is the fully lowered shutter. The tween below shrinks it to 0.
        CanopyShutter.transform.localScale=new Vector3(1,1,1);
        TimerBar.GetComponent<NewTimerScript>().StopTimer = false;
        // setUseEstimatedTime makes these LeanTween calls run on real time, so they still fire
        // while Time.timeScale is 0. If soundManager was lost, it is looked up again from
        // "Engine".
        LeanTween.delayedCall(CanopyShutter.gameObject, 3, () =>
        {
            if (soundManager != null)
            {
                soundManager.ShutterUpSoundPlay();
            }
            else
            {
                soundManager = GameObject.Find("Engine").GetComponent<SoundManager>();
                soundManager.ShutterUpSoundPlay();
            }


        }).setUseEstimatedTime(true);
        // After a 3 s delay, the shutter's y scale eases from 1 to 0 over 1 s. CallLeanTween and
        // the onUpdate lambda both write the same scale. When it completes, the open sign shows
        // and StartNew begins.
        LeanTween.value(CanopyShutter.gameObject,CallLeanTween, 1, 0, 1).setEase(LeanTweenType.easeOutExpo).setOnUpdate(
            (float pos) =>
            {
                CanopyShutter.transform.localScale = new Vector3(1, pos, 1);
                TimerBar.GetComponent<NewTimerScript>().StopTimer = false;
            }).setDelay(3).setOnComplete(()=>
                {
                           OpenShopObject.SetActive(true);
                           ClosedShopObject.SetActive(false);
                           ClosingSoonObject.SetActive(false);
                           StartCoroutine("StartNew");

                    // StarsObtained2 is read at LevelNo - 1, so level 1 reads index 0. A new
                    // recipe is introduced only on a level with no stars yet, and only if no
                    // prompt panel is open half a second later.
                    if (LevelDataManager.level_Introduce_Items > -1 && LevelDataManager.StarsObtained2[LevelDataManager.LevelNo - 1] == 0)
                    {
                        LeanTween.delayedCall(TutorialOn.gameObject, .5f, () =>
                        {
                            if (!Panel_ExpressDelivery.activeSelf && !Panel_LevelBurgerFree.activeSelf && !Panel_PausePrompt.activeSelf && !Panel_TargetPrompt.activeSelf && !Panel_RecipePrompt.activeSelf && !Panel_LevelCompletedPrompt.activeSelf && !Panel_LevelFailedPrompt.activeSelf)
                            {
                                NewRecipeMethodCalling(LevelDataManager.level_Introduce_Items);
                            }
                        });
                    }
                        }).setUseEstimatedTime(true);
        
        AdsManager.bannerhideAds();

        // Clearing the reward flag here keeps a reward earned before this level from being granted
        // by the checks in Update.
        AdsManager.rewardVideo = 0;
        // A nonzero CandyRefilledNotWork shows "Unlimited" and keeps the deliver button enabled.
        // Otherwise the count is shown, and the button is disabled at zero. Update repeats this
        // every frame.
        if (LevelDataManager.CandyRefilledNotWork == 0)
        {
            CandyLabel.text = LevelDataManager.TotalCandy.ToString();
            if (LevelDataManager.TotalCandy == 0)
                CandyDeliverButton.enabled = false;
            else
                CandyDeliverButton.enabled = true;
        }
        else
        {
            CandyLabel.text = "Unlimited";
            CandyDeliverButton.enabled = true;
        }
    }
    /// <summary>
    /// -1 means the level is still running. Update sets it to 5 when the closing shutter starts,
    /// and Awake resets it.
    /// </summary>
    public static int LevelCompletedOrNot = -1;

    #region new Recipe For Next level

    /// <summary>
    /// Shows the recipe-book hint only when level_tutorial_value is 1, third_level_tutorial_value
    /// is 0, no free delivery is running and no prompt panel is open. It pauses the game, points
    /// the arrow at screen position (330, 290) rotated 160°, and raises AllButtons[0] to depth 26
    /// so the button draws above the overlay.
    /// </summary>
    public void SetTutorialForRecipe()
    {
        if (LevelDataManager.level_tutorial_value == 1 && LevelDataManager.third_level_tutorial_value == 0)
        {
            if (!LevelDataManager.isFreeDeliveryInProgress && !Panel_ExpressDelivery.activeSelf && !Panel_LevelBurgerFree.activeSelf && !Panel_PausePrompt.activeSelf && !Panel_TargetPrompt.activeSelf && !Panel_RecipePrompt.activeSelf && !Panel_LevelCompletedPrompt.activeSelf && !Panel_LevelFailedPrompt.activeSelf)
            {
                // A timeScale of 0 stops scaled-time gameplay. Tweens marked setUseEstimatedTime
                // still animate.
                Time.timeScale = 0;
                TutorialOn.SetActive(true);
                TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(330, 290, 0);
                TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
                TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
                TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 160);
                TutorialOn.transform.FindChild("TutBox").transform.FindChild("TutLabel").GetComponent<UILabel>().text = "Tap on the recipe book.";
                AllButtons[0].GetComponent<UI2DSprite>().depth = 26;
                TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, true);
                Panel_LevelBurgerFree.SetActive(false);
            }
        }
    }
    #endregion
    /// <summary>
    /// Value callback for both shutter tweens. It applies the tweened y scale and keeps StopTimer
    /// false for as long as the tween runs.
    /// </summary>
    void CallLeanTween(float pos)
    {
        CanopyShutter.transform.localScale = new Vector3(1, pos, 1);
        TimerBar.GetComponent<NewTimerScript>().StopTimer = false;
    }

    void CallLeanTween2(float pos)
    {
    }
    /// <summary>
    /// Sets StopTimer and waits 2 s of scaled time, so a pause during the wait delays it. It then
    /// either starts TutStart with buttons 0, 1, 5 and 6 hidden, which needs at least 7 entries in
    /// AllButtons, or enables customers and candy delivery.
    /// </summary>
    IEnumerator StartNew()
    {
        TimerBar.GetComponent<NewTimerScript>().StopTimer = true;
        yield return new WaitForSeconds(2);
        ShownCustomerLength = LevelDataManager.level_Total_Customers;
        CustomerBar.transform.FindChild("CustomerLabel").GetComponent<UILabel>().text = "0/" + LevelDataManager.level_Total_Customers.ToString();
        LevelDataManager.Logger("tuto start  " + tutorialComplete);
        if (tutorialComplete == false)
        {
            StartCoroutine("TutStart");
            AllButtons[0].SetActive(false);
            AllButtons[1].SetActive(false);
            AllButtons[5].SetActive(false);
            AllButtons[6].SetActive(false);
        }
        else
        {
            canCreateNewCustomer = true;
            canDeliverCandy = true;
        }
    }
    private int TutCount = -4;
    void Update()
    {
        if (tutorialComplete == false)
        {
            TutUpdate();
        }
        // At most one customer is created per frame, as long as a free seat is reported.
        if (canCreateNewCustomer && !gameIsFinished)
        {
            if (monitorAvailableSeats() != 0)
            {
                // Random.Range with int arguments excludes the upper bound, so the index stays
                // within 0 to Count - 1.
                int seatIndex = freeSeatIndex[UnityEngine.Random.Range(0, freeSeatIndex.Count)];
                createCustomer(seatIndex);
            }
            else
            {
                LevelDataManager.Logger("No free seat is available!");
            }
        }
        else if (gameIsFinished && LevelCompletedOrNot == -1)
        {
            TimerBar.GetComponent<NewTimerScript>().StopTimer = false;
            if (FreeSeatsCheck())
            {
                soundManager.ShutterDownSoundPlay();
                // Lowers the shutter (y scale 0 to 1) over 1 s. On completion it shows the closed
                // sign, restores timeScale, hides every prompt panel, then calls
                // LevelCompleteCondition.
                LeanTween.value(CanopyShutter.gameObject, CallLeanTween, 0, 1, 1).setEase(LeanTweenType.easeOutExpo).setOnUpdate(
               (float pos) =>
               {
                   CanopyShutter.transform.localScale = new Vector3(1, pos, 1);
                   TimerBar.GetComponent<NewTimerScript>().StopTimer = false;
               }).setDelay(0).setOnComplete(() =>
               {
                   Bg_4_1.enabled = false;
                   ClosedShopObject.SetActive(true);
                   ClosingSoonObject.SetActive(false);
                   OpenShopObject.SetActive(false);
                   Time.timeScale = 1;
                   NGUITools.SetActive(Panel_PausePrompt, false);
                   NGUITools.SetActive(Panel_LevelCompletedPrompt, false);
                   NGUITools.SetActive(Panel_LevelFailedPrompt, false);
                   NGUITools.SetActive(Panel_LevelBurgerFree, false);
                   NGUITools.SetActive(CheckMark, false);
                   Panel_TargetPrompt.SetActive(false);
                   LevelCompleteCondition();
                   LevelDataManager.Logger("check here level is completed or not");
               });
                // Set right away rather than in the tween's completion, so the following frames
                // skip this branch while the tween is still running.
                LevelCompletedOrNot = 5;
            }
                
        }

        // Only acts while the closed sign is hidden. The sign is shown from Awake until the
        // opening tween completes, so the timer cannot end the level before the shop opens. If
        // time is up and ClosingSoonActive is set, the shop closes and gameIsFinished is set. If
        // only ClosingSoonActive is set, the closing-soon sign shows.
        if (ClosedShopObject != null)
        {
            if (!ClosedShopObject.activeSelf)
            {
                if (TimerBar.GetComponent<NewTimerScript>().TimeFinish && TimerBar.GetComponent<NewTimerScript>().ClosingSoonActive)
                {
                    ClosedShopObject.SetActive(true);
                    ClosingSoonObject.SetActive(false);
                    OpenShopObject.SetActive(false);
                    gameIsFinished = true;
                }
                else if (!TimerBar.GetComponent<NewTimerScript>().TimeFinish && TimerBar.GetComponent<NewTimerScript>().ClosingSoonActive)
                {
                    ClosingSoonObject.SetActive(true);
                    ClosedShopObject.SetActive(false);
                    OpenShopObject.SetActive(false);
                }
            }
        }

        if (MoneyLabel != null)
        {
            // Rewritten every frame, so cash changes anywhere appear without an explicit refresh.
            MoneyLabel.GetComponent<UILabel>().text = LevelDataManager.TotalCash.ToString();
        }

        if (CandyLabel != null)
        {
            if (LevelDataManager.CandyRefilledNotWork == 0)
            {
                CandyLabel.text = LevelDataManager.TotalCandy.ToString();
                if (LevelDataManager.TotalCandy == 0)
                    CandyDeliverButton.enabled = false;
                else
                    CandyDeliverButton.enabled = true;
            }
            else
            {
                CandyLabel.text = "Unlimited";
                CandyDeliverButton.enabled = true;
            }
        }

        // One-shot flag, cleared first so the redraw below runs once per raise. An open
        // burger-free panel is closed, then the saved stock is reloaded before the boxes are
        // redrawn.
        if (LevelDataManager.isOnceUpdateTransaction)
        {
            LevelDataManager.isOnceUpdateTransaction = false;

            if (Panel_LevelBurgerFree.activeSelf) OnPhoneCloseButton();
            if (PlayerPrefs.HasKey("FoodTextValue2"))
            {
                LevelDataManager.FoodTextValue2 = PlayerPrefsX.GetIntArray("FoodTextValue2");
            }
            // This redraw matches the one in Awake. Empty stock shows an empty box with the plus
            // sign. A box at its full amount, or any box while ItemReffiledNotWork2 is 1 or more,
            // is labeled "Full". Any other amount shows the number. Locked boxes stay hidden.
            for (int y = 0; y < FoodBox.Length; y++)
            {
                if (LevelDataManager.FoodLockValue2[y] != 1) continue;
                if (LevelDataManager.FoodTextValue2[y] == 0)
                {
                    FoodBox[y].GetComponent<UI2DSprite>().fillAmount = 0;
                    FoodBox[y].transform.FindChild("PlusObject").transform.gameObject.SetActive(true);
                }
                else
                {
                    FoodBox[y].GetComponent<UI2DSprite>().fillAmount = 1;
                    FoodBox[y].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
                }

                if (LevelDataManager.FoodTextValue2[y] == LevelDataManager.TotalFoodTextValue2[y])
                    FoodBoxLabel[y].GetComponent<UILabel>().text = "Full";
                else if (LevelDataManager.ItemReffiledNotWork2 >= 1)
                {
                    FoodBoxLabel[y].GetComponent<UILabel>().text = "Full";
                }
                else
                    FoodBoxLabel[y].GetComponent<UILabel>().text = LevelDataManager.FoodTextValue2[y].ToString();
            }
        }

        // The chain is if / else if, so only the first active panel, in the order target, level
        // completed, pause, has its reward or state handled in a frame.
        if (Panel_TargetPrompt.activeSelf)
        {
            if (Panel_TargetPrompt.transform.FindChild("EnergyPrompt").gameObject.activeSelf)
            {
                // Ten or more hearts count as full, and the energy offers hide. Otherwise the
                // label shows lbTimeLife. The watch-video button appears only when a rewarded
                // video is available and EnergyRefilledNotWork is 0. A nonzero
                // EnergyRefilledNotWork hides all three offers.
                if (LevelDataManager.heart >= 10)
                {
                    Panel_TargetPrompt.transform.FindChild("EnergyPrompt/TimeLabel").GetComponent<UILabel>().text = "Your life is full";
                    Panel_TargetPrompt.transform.FindChild("EnergyPrompt/WatchGetEnergy").gameObject.SetActive(false);
                    Panel_TargetPrompt.transform.FindChild("EnergyPrompt/UnlimitedEnery").gameObject.SetActive(false);
                    Panel_TargetPrompt.transform.FindChild("EnergyPrompt/7DaysSubsription").gameObject.SetActive(false);
                }
                else
                {
                    Panel_TargetPrompt.transform.FindChild("EnergyPrompt/TimeLabel").GetComponent<UILabel>().text = "Time to next life : " + LevelDataManager.lbTimeLife;

                    if (AdsManager.hasRewardedVideo)
                    {


                        if (LevelDataManager.EnergyRefilledNotWork == 0)
                            Panel_TargetPrompt.transform.FindChild("EnergyPrompt/WatchGetEnergy").gameObject.SetActive(true);
                        else
                            Panel_TargetPrompt.transform.FindChild("EnergyPrompt/WatchGetEnergy").gameObject.SetActive(false);
                    }
                    else
                    {
                        Panel_TargetPrompt.transform.FindChild("EnergyPrompt/WatchGetEnergy").gameObject.SetActive(false);
                    }
                    if (LevelDataManager.EnergyRefilledNotWork == 0)
                    {
                        Panel_TargetPrompt.transform.FindChild("EnergyPrompt/UnlimitedEnery").gameObject.SetActive(true);
                        Panel_TargetPrompt.transform.FindChild("EnergyPrompt/7DaysSubsription").gameObject.SetActive(true);
                    }
                    else
                    {
                        Panel_TargetPrompt.transform.FindChild("EnergyPrompt/WatchGetEnergy").gameObject.SetActive(false);
                        Panel_TargetPrompt.transform.FindChild("EnergyPrompt/UnlimitedEnery").gameObject.SetActive(false);
                        Panel_TargetPrompt.transform.FindChild("EnergyPrompt/7DaysSubsription").gameObject.SetActive(false);
                    }
                }
                // The reward flag is cleared before the heart is added, so each finished video
                // grants exactly one heart.
                if (AdsManager.rewardVideo == 1)
                {
                    AdsManager.rewardVideo = 0;
                    LevelDataManager.AddHeart(1);
                }

            }
        }

        else if (Panel_LevelCompletedPrompt.activeSelf)
        {
            // A finished video here starts two count-up coroutines on real-time delays: the
            // doubled earnings at 0.1 s, then the total cash at 0.7 s.
            if (AdsManager.rewardVideo == 1)
            {
                AdsManager.rewardVideo = 0;

                LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, .1f, () =>
                {
                    StartCoroutine("CountToForDoubleEarning", LevelDataManager.level_collected_cash);


                }).setUseEstimatedTime(true);
                LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, .7f, () =>
                {
                    StartCoroutine("CountToForExtraTotalCash", LevelDataManager.TotalCash);


                }).setUseEstimatedTime(true);
            }

            // DoubleTipCountHandling keeps this block from starting again on later frames. It runs
            // only while TipButton is still shown: it hides the button and sends LossLabel from y
            // -60 up to 0 over 1 s while CallColorTween fades it over 1.1 s. It then swaps
            // LossLabel for ProfitLabel, counts the doubled tip at 1.2 s and the total cash at 1.7
            // s.
            if (StoreManagerScript.isDoubleTipInAllLevelsActive && !DoubleTipCountHandling)
            {
                DoubleTipCountHandling = true;
                if (Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/TipButton").gameObject.activeSelf)
                {
                    Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/TipButton").gameObject.SetActive(false);
                    LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, .1f, () =>
                    {
                        Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
                        Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").transform.gameObject.SetActive(true);
                        Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").transform.gameObject.transform.localPosition = new Vector3(320, -60, 0);
                        LeanTween.moveLocal(Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").gameObject, new Vector3(320, 0, 0), 1f).setEase(LeanTweenType.easeInOutQuad).setOnComplete(() =>
                        {
                        }).setUseEstimatedTime(true);
                        Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
                        LeanTween.value(
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").gameObject, CallColorTween, 1, 0,
                1.1f).setOnComplete(() =>
                {
                    Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").transform.gameObject.SetActive(false);
                    Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/ProfitLabel").transform.gameObject.SetActive(true);

                }).setUseEstimatedTime(true);
                    }).setUseEstimatedTime(true);
                    LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 1.2f, () =>
                    {
                        StartCoroutine("CountToForDoubleTip", LevelDataManager.level_tip_price);
                    }).setUseEstimatedTime(true);
                    LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 1.7f, () =>
                    {
                        StartCoroutine("CountToForExtraTotalCash", LevelDataManager.TotalCash);
                    }).setUseEstimatedTime(true);
                }
            }
        }

        else if (Panel_PausePrompt.activeSelf)
        {

            // A reward counts here only when isWatchVideo was also set, so a video started from
            // the pause panel restarts the level without spending energy. Both flags are cleared
            // before the restart.
            if (AdsManager.rewardVideo == 1 && isWatchVideo)
            {
                AdsManager.rewardVideo = 0;
                isWatchVideo = false;
                RestartReplayButtonWithoutEnergy();
            }


            // With instant freeze already active, its button on the pause panel is hidden.
            if (StoreManagerScript.isInstantFreezeTimerActive)
            {
                Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive(false);
            }
        }
    }

    private bool is_login;
    /// <summary>
    /// Must be true together with AdsManager.rewardVideo == 1 for the pause-panel restart to
    /// happen.
    /// </summary>
    bool isWatchVideo;
    int SecTutWhichFoodBox;


      private int cusValue;
    private GameObject newCustomer;
    private int TutorialCompleteFirstTime;
    public GameObject[] CoinsOnTable;
    public GameObject[] TipOnCustomer;
    /// <summary>
    /// Hidden in Awake. While it is active, Update refreshes its energy prompt each frame.
    /// </summary>
    public GameObject Panel_TargetPrompt;
    /// <summary>
    /// Its CustomerLabel child shows the served count over the level's total customer count.
    /// </summary>
    public GameObject CustomerBar;
    /// <summary>
    /// Once set, it stops the double-tip animation in Update from starting again for this
    /// component.
    /// </summary>
    bool DoubleTipCountHandling;
    private System.Random randNumber;
    private int bonus;
    private int freeprice;
    private int expressprice;
    private GameObject nr;
}
