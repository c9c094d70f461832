/*
 * Runs the restock panel for food boxes: opening it, selecting one box, pricing its refill and
 * paying for it by express or free delivery. OnPhoneButton pauses the game, shows the panel and
 * clears any selection. OnAddBurgerButton and OnPlusButtonClick select a box and fill in both
 * prices. OnExpressButton and OnFreeButton charge the chosen price, fill the box's stock and hand
 * the delivery to another component. LevelDataManager.WhichDeliveryPerform holds the selected box
 * index, or -1 for none, and is shared by all five methods along with expressprice, freeprice and
 * the single CheckMark object; during the second tutorial each step replaces the tapped box with
 * SecTutWhichFoodBox and moves the tutorial arrow on.
 */
using UnityEngine;

public partial class NewGamePlay2 : MonoBehaviour
{
    /// <summary>
    /// Handles a tap on a box inside the restock panel and toggles its selection. The box index is
    /// the tapped object's parent name read as a whole number. A box that is already full, or a
    /// second tap on the selected box, clears the selection and sets both price labels to zero.
    /// </summary>
    void OnAddBurgerButton(GameObject go)
    {
        soundManager.ButtonSoundPlay();
        // Flags that the player acted; set on every tap, whatever the outcome below.
        LevelDataManager.AnyActionPerformForEnergy = 1;
        string currentparentname = go.gameObject.transform.parent.name;
        // During the second tutorial the tap is redirected to the box the tutorial chose. The
        // arrow's collider is rewired so its next tap sends OnFreeButton, leading the player to
        // the purchase step.
        if (LevelDataManager.level_tutorial_value == 1 && LevelDataManager.second_level_tutorial_value == 0)
        {
            currentparentname = SecTutWhichFoodBox.ToString();
            Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
            Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localPosition = new Vector3(-55f, -90f, 0);
            Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent/TutCusCollider").GetComponent<UIButtonMessage>().functionName = "OnFreeButton";
            Panel_LevelBurgerFree.transform.FindChild("TutorialStep/TutBox/TutLabel").GetComponent<UILabel>().text = "Tap free button to stock up the selected ingredients.";
            SecondTweenForTutBoxAndGirl
           (
            Panel_LevelBurgerFree.transform.FindChild("TutorialStep/TutBox").gameObject,
            Panel_LevelBurgerFree.transform.FindChild("TutorialStep/Girl").gameObject,
            true
           );
			// Points go at the tutorial box's background under uppertitle_1, where the check mark
			// is placed below.
			go = Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+currentparentname+"/Bg").gameObject;
        }
        int[] totalFood = LevelDataManager.TotalFoodTextValue2;
        int boxIndex = System.Convert.ToInt32(currentparentname);
        if (currentparentname!=System.String.Empty)
        {
            // A box whose stock already equals its total has nothing to refill, so it is
            // deselected instead.
            if (LevelDataManager.FoodTextValue2[boxIndex] != totalFood[boxIndex])
            {
                // Selecting a different box moves the single check mark onto it, replacing any
                // earlier selection.
                if (LevelDataManager.WhichDeliveryPerform != boxIndex)
                {
                    CheckMark.SetActive(true);
                    CheckMark.transform.parent = go.gameObject.transform.parent.transform;
                    CheckMark.transform.localPosition = go.gameObject.transform.localPosition;
                    // Express costs the free price plus 15 percent, rounded to the nearest whole
                    // number. Example: price 4, total 10, stock 6 gives 4 missing, free 16 and
                    // express round(16 + 2.4) = 18.
                    expressprice = Mathf.RoundToInt(((LevelDataManager.FoodPrice2[boxIndex]) * (totalFood[boxIndex] - LevelDataManager.FoodTextValue2[boxIndex])) + ((LevelDataManager.FoodPrice2[boxIndex]) * (totalFood[boxIndex] - LevelDataManager.FoodTextValue2[boxIndex]))*(0.15f));
                    freeprice = ((LevelDataManager.FoodPrice2[boxIndex]) * (totalFood[boxIndex] - LevelDataManager.FoodTextValue2[boxIndex]));
                    ExpressLabel.GetComponent<UILabel>().text = expressprice.ToString();
                    FreeLabel.GetComponent<UILabel>().text = freeprice.ToString();
                    LevelDataManager.WhichDeliveryPerform = boxIndex;
                }
                else
                {
                    // Tapping the box that is already selected clears the selection.
                    CheckMark.SetActive(false);
                    LevelDataManager.WhichDeliveryPerform = -1;
                    expressprice = 0;
                    freeprice = 0;
                    ExpressLabel.GetComponent<UILabel>().text = "0";
                    FreeLabel.GetComponent<UILabel>().text = "0";
                }
                
            }
            else
            {
                CheckMark.SetActive(false);
                LevelDataManager.WhichDeliveryPerform = -1;
                expressprice = 0;
                freeprice = 0;
                ExpressLabel.GetComponent<UILabel>().text = "0";
                FreeLabel.GetComponent<UILabel>().text = "0";
            }
        }
        else
        {
            CheckMark.SetActive(false);
            LevelDataManager.WhichDeliveryPerform = -1;
            expressprice = 0;
            freeprice = 0;
            ExpressLabel.GetComponent<UILabel>().text = "0";
            FreeLabel.GetComponent<UILabel>().text = "0";
        }    
    }

    /// <summary>
    /// Handles the plus button on a box in the gameplay view: opens the restock panel when nothing
    /// is selected, then selects that box in it. The parent name carries a 1-based box number after
    /// an underscore, and that number picks which of three rows of seven boxes holds the box.
    /// </summary>
    void OnPlusButtonClick(GameObject go)
    {
        if (LevelDataManager.WhichDeliveryPerform == -1)
        {
            // OnPhoneButton resets the selection to -1 and hides the check mark, so the steps
            // below select this box whenever it is not full.
            OnPhoneButton();
        }
        else
        {
            // A box is still selected or being restocked, and the popup says so. The steps below
            // still run but leave the selection alone while the check mark is active.
            GameObject DialogText = Instantiate(TextFlyZone, new Vector3(0, -650, 0), Quaternion.identity) as GameObject;
            DialogText.transform.parent = Panel_Dialog.transform;
            DialogText.transform.localScale = Vector3.one;
            DialogText.GetComponent<PopupAchievement>().ShowPopup("Another Restocking In Progress...", 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
        }
        string currentparentname = go.gameObject.transform.parent.name;
        // "_"[0] is the underscore character. The second part of the split name is the box number,
        // e.g. a parent named A_8 yields "8".
        string[] nameParts = currentparentname.Split("_"[0]);
        currentparentname = nameParts[1];
        if (LevelDataManager.level_tutorial_value == 1 && LevelDataManager.second_level_tutorial_value == 0)
        {
            // The box index is 0-based while the tapped name is 1-based, as the decrement below expects.
            currentparentname = (SecTutWhichFoodBox + 1).ToString();
            // Same tutorial redirection as OnAddBurgerButton, with the arrow placed at x -125
            // instead of -55.
            Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
            Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localPosition = new Vector3(-125f, -90f, 0);
            Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent/TutCusCollider").GetComponent<UIButtonMessage>().functionName = "OnFreeButton";
            Panel_LevelBurgerFree.transform.FindChild("TutorialStep/TutBox/TutLabel").GetComponent<UILabel>().text = "Tap on the free button to add the selected items in mentioned amount";
            SecondTweenForTutBoxAndGirl
           (
            Panel_LevelBurgerFree.transform.FindChild("TutorialStep/TutBox").gameObject,
            Panel_LevelBurgerFree.transform.FindChild("TutorialStep/Girl").gameObject,
            true
           );
            // The row lookup below picks this same path again for a tutorial box, since those
            // boxes are 0 to 2.
            go = Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + SecTutWhichFoodBox + "/Bg").gameObject;
            LevelDataManager.Logger("level tut  2" + go.gameObject.transform.parent.name);
        }
        int[] totalFood = LevelDataManager.TotalFoodTextValue2;
        int boxIndex = System.Convert.ToInt32(currentparentname);
        LevelDataManager.AnyActionPerformForEnergy = 1;
        // Turns the 1-based number into the 0-based index used by the stock arrays and the panel's
        // child names.
        boxIndex -= 1;
        // Boxes 0-6 sit under uppertitle_1, 7-13 under uppertitle_2 and 14-20 under uppertitle_3.
        // For example, number 9 becomes index 8 and resolves to uppertitle_2/8/Bg. An index
        // outside 0-20 leaves go unchanged.
        if (boxIndex >= 0 && boxIndex < 7)
        {
            go = Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/" + boxIndex.ToString() + "/Bg").gameObject;
        }
        else if (boxIndex >= 7 && boxIndex < 14)
        {
            go = Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/" + boxIndex.ToString() + "/Bg").gameObject;
        }
        else if (boxIndex >= 14 && boxIndex < 21)
        {
            go = Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/" + boxIndex.ToString() + "/Bg").gameObject;
        }
        soundManager.FoodAddSoundPlay();
        if (currentparentname != System.String.Empty)
        {
            if (LevelDataManager.FoodTextValue2[boxIndex] != totalFood[boxIndex])
            {
                // Unlike OnAddBurgerButton, this never toggles off: an active check mark means a
                // selection already exists, and it is kept.
                if (!CheckMark.activeSelf)
                {
                    CheckMark.SetActive(true);
                    CheckMark.transform.parent = go.gameObject.transform.parent.transform;
                    CheckMark.transform.localPosition = go.gameObject.transform.localPosition;
                    // Same pricing as in OnAddBurgerButton: free is price times missing units, and
                    // express adds 15 percent and rounds.
                    expressprice = Mathf.RoundToInt(((LevelDataManager.FoodPrice2[boxIndex]) * (totalFood[boxIndex] - LevelDataManager.FoodTextValue2[boxIndex])) + ((LevelDataManager.FoodPrice2[boxIndex]) * (totalFood[boxIndex] - LevelDataManager.FoodTextValue2[boxIndex])) * (0.15f));
                    freeprice = ((LevelDataManager.FoodPrice2[boxIndex]) * (totalFood[boxIndex] - LevelDataManager.FoodTextValue2[boxIndex]));
                    ExpressLabel.GetComponent<UILabel>().text = expressprice.ToString();
                    FreeLabel.GetComponent<UILabel>().text = freeprice.ToString();
                    LevelDataManager.WhichDeliveryPerform = boxIndex;
                }
            }
        }
        else
        {
            CheckMark.SetActive(false);
            LevelDataManager.WhichDeliveryPerform = -1;
            freeprice = 0;
            expressprice = 0;
            ExpressLabel.GetComponent<UILabel>().text = "0";
            FreeLabel.GetComponent<UILabel>().text = "0"; 
        }
    }
    
    /// <summary>
    /// Pays the express price for the selected box and starts the express delivery. The purchase
    /// goes through only when the price is strictly less than TotalCash, so a price equal to the
    /// player's cash opens the shop's coin offer instead.
    /// </summary>
    public void OnExpressButton()
    {
        if (LevelDataManager.WhichDeliveryPerform != -1)
        {
            int price = expressprice;
            if (price < LevelDataManager.TotalCash)
            {
                Panel_LevelBurgerFree.SetActive(false);
                // Undoes the pause that OnPhoneButton set when the panel opened.
                Time.timeScale = 1;
                soundManager.ExpressDeliverySoundPlay();
                Panel_ExpressDelivery.SetActive(true);
                // ExpressDeliveryScript receives the price paid.
                Panel_ExpressDelivery.GetComponent<ExpressDeliveryScript>().StartFromHere(price);
                // Both delivery paths set this flag.
                LevelDataManager.isFreeDeliveryInProgress = true;
                LevelDataManager.TotalCash -= (price);
                LevelDataManager.Logger("after cutting LevelDataManager.TotalCash " + LevelDataManager.TotalCash);
                FoodBox[LevelDataManager.WhichDeliveryPerform].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
                PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash);
                // The paid stock is saved at once, so leaving the day before the delivery ends keeps it.
                LevelDataManager.FoodTextValue2[LevelDataManager.WhichDeliveryPerform] = LevelDataManager.TotalFoodTextValue2[LevelDataManager.WhichDeliveryPerform];
                PlayerPrefsX.SetIntArray("FoodTextValue2", LevelDataManager.FoodTextValue2);
                // Each achievement counter rises by one only while it is at least 0 and below its
                // cap: 25, 100, 250, 100, 750 and 2000 for slots 23, 24, 25, 28, 29 and 30. Both
                // arrays are saved after each step.
                if (LevelDataManager.ValueArray[23] >= 0 && LevelDataManager.ValueArray[23] < 25)
                {
                    LevelDataManager.ValueArray[23] += 1;
                    PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
                    LevelDataManager.AchiMentValueArray[23] += 1;
                    PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
                }
                if (LevelDataManager.ValueArray[24] >= 0 && LevelDataManager.ValueArray[24] < 100)
                {
                    LevelDataManager.ValueArray[24] += 1;
                    PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
                    LevelDataManager.AchiMentValueArray[24] += 1;
                    PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
                }
                if (LevelDataManager.ValueArray[25] >= 0 && LevelDataManager.ValueArray[25] < 250)
                {
                    LevelDataManager.ValueArray[25] += 1;
                    PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
                    LevelDataManager.AchiMentValueArray[25] += 1;
                    PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
                }
                // Slots 28 to 30 are also bumped by OnFreeButton, so they count both delivery
                // kinds, while 23 to 25 count express only.
                if (LevelDataManager.ValueArray[28] >= 0 && LevelDataManager.ValueArray[28] < 100)
                {
                    LevelDataManager.ValueArray[28] += 1;
                    PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
                    LevelDataManager.AchiMentValueArray[28] += 1;
                    PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
                }
                if (LevelDataManager.ValueArray[29] >= 0 && LevelDataManager.ValueArray[29] < 750)
                {
                    LevelDataManager.ValueArray[29] += 1;
                    PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
                    LevelDataManager.AchiMentValueArray[29] += 1;
                    PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
                }
                if (LevelDataManager.ValueArray[30] >= 0 && LevelDataManager.ValueArray[30] < 2000)
                {
                    LevelDataManager.ValueArray[30] += 1;
                    PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
                    LevelDataManager.AchiMentValueArray[30] += 1;
                    PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
                }
            }
            else
            {
                // Not enough cash: the panel stays open and time stays stopped while the shop
                // offers more coins.
                GameObject.Find("ShopParent").GetComponent<ShopScript>().MoreCoinsOnLevelRefill();
            }
        }
        else
        {
           // Reached when no box is selected.
           GameObject DialogText=(Instantiate(TextFlyZone,new Vector3(0,-650,0),Quaternion.identity))as GameObject;
           DialogText.transform.parent=Panel_Dialog.transform;
           DialogText.transform.localScale = Vector3.one;
           DialogText.GetComponent<PopupAchievement>().ShowPopup("No Item Selected",0.5f,0.5f);
           soundManager.LockFoodSoundPlay();
        }
    }
    
    /// <summary>
    /// Pays the lower free price for the selected box and starts a timed refill on that box's clock
    /// instead of the express panel. Cash is checked the same strict way as in OnExpressButton.
    /// </summary>
    public void OnFreeButton()
    {
        if (LevelDataManager.WhichDeliveryPerform != -1)
        {
            int price = freeprice;
            if (price < LevelDataManager.TotalCash)
            {
                Panel_LevelBurgerFree.SetActive(false);
                Time.timeScale = 1;
                soundManager.FreeDeliverySoundPlay();
                // The clock on the chosen FoodBox is shown and its plus object hidden before the
                // fill starts.
                FoodBox[LevelDataManager.WhichDeliveryPerform].transform.FindChild("ClockBase").transform.gameObject.SetActive(true);
                FoodBox[LevelDataManager.WhichDeliveryPerform].transform.FindChild("PlusObject").transform.gameObject.SetActive(false);
                // The clock gets the box index and the price paid.
                FoodBox[LevelDataManager.WhichDeliveryPerform].transform.FindChild("ClockBase").GetComponent<ClockFillScript>().CallFillToAnimate(8, LevelDataManager.WhichDeliveryPerform, price);
                LevelDataManager.isFreeDeliveryInProgress = true;
                LevelDataManager.TotalCash -= (price);
                PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash);
                // The paid stock is saved at once, so leaving the day before the delivery ends keeps it.
                LevelDataManager.FoodTextValue2[LevelDataManager.WhichDeliveryPerform] = LevelDataManager.TotalFoodTextValue2[LevelDataManager.WhichDeliveryPerform];
                PlayerPrefsX.SetIntArray("FoodTextValue2", LevelDataManager.FoodTextValue2);
                // The hint comparing free and express stocking appears only on the first free
                // delivery that goes through, and the flag is saved to PlayerPrefs.
                if (LevelDataManager.fifth_level_tutorial_value == 0)
                {
                    LevelDataManager.fifth_level_tutorial_value = 1;
                    PlayerPrefs.SetInt("fifth_level_tutorial_value", LevelDataManager.fifth_level_tutorial_value);
                    GameObject DialogText = (Instantiate(TextFlyZone_Long, new Vector3(0, -650, 0), Quaternion.identity)) as GameObject;
                    DialogText.transform.parent = Panel_Dialog.transform;
                    DialogText.transform.localScale = Vector3.one;
                    DialogText.GetComponent<PopupAchievement>().ShowPopup("Free stocking up will cost you less than the express but it will take more time to refill.", 0.5f, 3.5f);
                    soundManager.LockFoodSoundPlay();
                }
                // Only slots 28 to 30 count free deliveries, with the same caps as in
                // OnExpressButton.
                if (LevelDataManager.ValueArray[28] >= 0 && LevelDataManager.ValueArray[28] < 100)
                {
                    LevelDataManager.ValueArray[28] += 1;
                    PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
                    LevelDataManager.AchiMentValueArray[28] += 1;
                    PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
                }
                if (LevelDataManager.ValueArray[29] >= 0 && LevelDataManager.ValueArray[29] < 750)
                {
                    LevelDataManager.ValueArray[29] += 1;
                    PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
                    LevelDataManager.AchiMentValueArray[29] += 1;
                    PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
                }
                if (LevelDataManager.ValueArray[30] >= 0 && LevelDataManager.ValueArray[30] < 2000)
                {
                    LevelDataManager.ValueArray[30] += 1;
                    PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
                    LevelDataManager.AchiMentValueArray[30] += 1;
                    PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
                }
            }
            else
            {
                // Same fallback as in OnExpressButton when cash does not exceed the price.
                GameObject.Find("ShopParent").GetComponent<ShopScript>().MoreCoinsOnLevelRefill();
            }
        }
        else
        {
            GameObject DialogText = (Instantiate(TextFlyZone, new Vector3(0, -650, 0), Quaternion.identity)) as GameObject;
            DialogText.transform.parent = Panel_Dialog.transform;
            DialogText.transform.localScale = Vector3.one;
            DialogText.GetComponent<PopupAchievement>().ShowPopup("No Item Selected", 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
        }
        // Runs whatever the outcome above, so reaching this method during the second tutorial
        // marks that tutorial done and saves it, even if no purchase happened.
        if (LevelDataManager.level_tutorial_value == 1 && LevelDataManager.second_level_tutorial_value == 0)
        {
            LevelDataManager.second_level_tutorial_value = 1;
            PlayerPrefs.SetInt("second_level_tutorial_value", LevelDataManager.second_level_tutorial_value);
        }
    }

    /// <summary>
    /// Opens the restock panel, pauses the game and clears any earlier selection; a box that is
    /// still selected blocks this with a popup. During the second tutorial it also picks which of
    /// the first three boxes the tutorial restocks and points the arrow at it.
    /// </summary>
    public void OnPhoneButton()
    {
        if (LevelDataManager.WhichDeliveryPerform != -1)
        {
            GameObject DialogText = (Instantiate(TextFlyZone, new Vector3(0, -650, 0), Quaternion.identity)) as GameObject;
            DialogText.transform.parent = Panel_Dialog.transform;
            DialogText.transform.localScale = Vector3.one;
            DialogText.GetComponent<PopupAchievement>().ShowPopup("Another Restocking In Progress...", 0.5f, 0.5f);
            soundManager.LockFoodSoundPlay();
        }
        else
        {
            if (LevelDataManager.second_level_tutorial_value == 0 && TutorialOn.activeSelf==false)
            {
               // Random.Range with int arguments excludes the upper bound, so the tutorial box is
               // 0, 1 or 2. It is rerolled only while TutorialOn is inactive.
               SecTutWhichFoodBox = (Random.Range(0, 3));
               
            }
            soundManager.ButtonSoundPlay();
            // The panel runs with time stopped; OnExpressButton and OnFreeButton set the scale
            // back to 1.
            Time.timeScale = 0;
            Panel_LevelBurgerFree.SetActive(true);


            // A saved value replaces the in-memory one. Any positive value hides the two header
            // buttons MaxFoodSubsription and UnlimitedFood, and zero or below shows them.
            if (PlayerPrefs.HasKey("ItemReffiledNotWork2"))
            {
                LevelDataManager.ItemReffiledNotWork2 = PlayerPrefs.GetInt("ItemReffiledNotWork2");
            }
            if (LevelDataManager.ItemReffiledNotWork2 > 0)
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
            // Every opening starts with no box selected and both prices at zero, which
            // OnPlusButtonClick relies on to preselect its box.
            CheckMark.SetActive(false);
            LevelDataManager.WhichDeliveryPerform = -1;
            expressprice = 0;
            freeprice = 0;
            ExpressLabel.GetComponent<UILabel>().text = "0";
            FreeLabel.GetComponent<UILabel>().text = "0"; 
            
            if (LevelDataManager.level_tutorial_value == 1 && LevelDataManager.second_level_tutorial_value == 0)
            {
                // Sets the first three boxes and their counters to fixed depths for the tutorial
                // view, with each counter label at 40 drawn over its base at 37.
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
                // Each tutorial box gets its own arrow x position on the same row (-290, -160,
                // -31) and its own prompt text.
                if (SecTutWhichFoodBox == 0)
                {
                    Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
                    Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localPosition = new Vector3(-290f, 344f, 0);
                    Panel_LevelBurgerFree.transform.FindChild("TutorialStep/TutBox/TutLabel").GetComponent<UILabel>().text = "Tap on the bun top to select ";
                }
                else if (SecTutWhichFoodBox == 1)
                {
                    Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
                    Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localPosition = new Vector3(-160f, 344f, 0);
                    Panel_LevelBurgerFree.transform.FindChild("TutorialStep/TutBox/TutLabel").GetComponent<UILabel>().text = "Tap on the bun base to select ";
                }
                else if (SecTutWhichFoodBox == 2)
                {
                    Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
                    Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localPosition = new Vector3(-31f, 344f, 0);
                    Panel_LevelBurgerFree.transform.FindChild("TutorialStep/TutBox/TutLabel").GetComponent<UILabel>().text = "Tap on the omelette to select ";
                }
                SecondTweenForTutBoxAndGirl
               (
                Panel_LevelBurgerFree.transform.FindChild("TutorialStep/TutBox").gameObject,
                Panel_LevelBurgerFree.transform.FindChild("TutorialStep/Girl").gameObject,
                true
               );
            }
            else
            {
                // Outside the tutorial the tutorial step overlay is kept hidden.
                Panel_LevelBurgerFree.transform.FindChild("TutorialStep").gameObject.SetActive(false);
            }
        }
    }
}
