/*
 * Runs a daily prize wheel. On start it fills the wheel's slots with a random ordering of product
 * ids, then uses the last saved date to decide whether to offer the gift today or go straight to
 * the HomePlay scene. A spin tweens the wheel to a random angle and then sets the static
 * isCompleteSpin flag. NavigatorController's trigger reads that flag and calls ViewAward with the
 * item under the pointer. ViewAward maps the id to a coin amount or a negative special code, which
 * ItemAward_Click applies through PlayerPrefs and LevelDataManager. The static isSpinning flag
 * blocks new spins until an award's closing tween finishes.
 */
using UnityEngine;
using System.Collections.Generic;

public class LotteryController : MonoBehaviour
{

    public GameObject wheelLuck;

    /// <summary>
    /// Set by the spin tween's completion and cleared by NavigatorController after it reports one
    /// item; static so the pointer's trigger can read it.
    /// </summary>
    public static bool isCompleteSpin = false;

    /// <summary>
    /// True from a spin's start until the award's closing tween completes; SpinWheelLuck returns
    /// early while it is set.
    /// </summary>
    public static bool isSpinning = false;

    /// <summary>
    /// While true, SetStatesBG cycles the background through its lit textures; it is on for the
    /// length of the spin tween.
    /// </summary>
    private bool isLight = false;

    public UITexture BG;

    public Texture[] listSpriteBG;

    /// <summary>
    /// Length in seconds of each lit background phase; the counter below accumulates frame time
    /// against it.
    /// </summary>
    private float delayTimeChangeTexture = 0f;

    private float countDelayChangeTexture = 0f;

    /// <summary>
    /// Number of spins that must remain for SpinWheelLuck to start; compared with spinsLeft.
    /// </summary>
    public static int countSpin = 1;

    public UITexture[] itemProduct;

    /// <summary>
    /// Product ids in wheel order, filled by RandomProduct and read slot by slot in SetItemProduct.
    /// </summary>
    private List<int> resultRandomProduct;

    public Texture[] listSpriteProduct;

    /// <summary>
    /// Coin amount for the shown item, or a negative code from -1 to -5 that ItemAward_Click turns
    /// into a special outcome.
    /// </summary>
    private int countAward = 0;

    public GameObject itemAward;

    public GameObject efect;

    public UIButton buttonSpin;

    public GameObject Popup;

    /// <summary>
    /// Reset to 1 on a gift day, spent by each spin and raised again by the free-spin result.
    /// </summary>
    private int spinsLeft = 1;

    /// <summary>
    /// Holds every index into listSpriteProduct, from 0 to its length minus one; RandomProduct
    /// consumes it.
    /// </summary>
    private List<int> IDAllowViewProductInMarket;

    /// <summary>
    /// Date read from the CurrentDate pref; HideDailyGiftAfterShowing overwrites it with the close
    /// time.
    /// </summary>
    private System.DateTime installationDate;

    private System.DateTime currentDate;

    public UILabel CoinLabel;

    public Texture[] ButtonSpinTexture;

    private SoundManager soundManager;

    public GameObject ShopObject;

    void OnEnable()
    {
    }

    private void RandomProduct(List<int> iDProductInMaket)
    {
        // This is the same list reference, so each removal below also shrinks the caller's list.
        List<int> tempIDProduct = iDProductInMaket;
        // Draws 17 distinct ids without replacement, so the source needs at least 17 entries
        // because each pass removes one.
        for (int i = 0; i < 17; i++)
        {
            // Example: with 20 ids left, a roll of 537 gives index 537 % 20 = 17.
            int vitri = Random.Range(0, 1000) % tempIDProduct.Count;
            resultRandomProduct.Add(tempIDProduct[vitri]);
            tempIDProduct.RemoveAt(vitri);
        }
    }

    void Awake()
    {
    }

    void Start()
    {
        // The first run keeps today as the install date; later runs read the last saved date.
        if (!PlayerPrefs.HasKey("CurrentDate"))
            PlayerPrefs.SetString("CurrentDate", System.DateTime.Now.ToBinary().ToString());
        // ToBinary and FromBinary round-trip the DateTime through a long stored as a string.
        installationDate = System.DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("CurrentDate")));
        IDAllowViewProductInMarket = new List<int>();
        for (int i = 0; i < listSpriteProduct.Length; i++)
            IDAllowViewProductInMarket.Add(i);
        resultRandomProduct = new List<int>();
        // Must run before SetItemProduct, which indexes resultRandomProduct.
        RandomProduct(IDAllowViewProductInMarket);
        SetItemProduct();
        // Runs last because it may load another scene straight away.
        ShowDailyGift();
    }

    void ShowDailyGift()
    {
        currentDate = System.DateTime.Now.Date;
        // Only the date parts are compared, so a late-night save followed by an early-morning
        // launch counts as one day.
        System.TimeSpan diff = currentDate.Subtract(installationDate.Date);
        string temp = diff.Days.ToString();
        // Example: a date saved Monday and opened Wednesday gives diff.Days 2, which resets the
        // slot-15 counter below; opened Tuesday gives 1 and increments it.
        if (System.Convert.ToInt16(temp) >= 1)
        {
            LevelDataManager.showGift = true;

            // Achievement slot 15 changes only while it is between 0 and 9, so it stops moving
            // once it reaches 10.
            if (LevelDataManager.ValueArray[15] >= 0 && LevelDataManager.ValueArray[15] < 10)
            {
                if (System.Convert.ToInt16(temp) >= 2)
                {
                    LevelDataManager.ValueArray[15] = 0;
                    LevelDataManager.AchiMentValueArray[15] = 0;
                }
                else
                {
                    LevelDataManager.ValueArray[15]++;
                    LevelDataManager.AchiMentValueArray[15]++;
                }
                // Both arrays are written back at once so the change persists.
                PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
                PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
            }

            spinsLeft = 1;
        }
        else
        {
            // Same-day launch: the first run without this key hides the panel and hands control to
            // ShopScript's first-start story; later same-day launches skip the gift and load
            // HomePlay.
            if (!PlayerPrefs.HasKey("PrivacyPolicyOnce"))
            {
                PlayerPrefs.SetInt("PrivacyPolicyOnce", 1);
                LevelDataManager.showGift = false;
                gameObject.GetComponent<UIPanel>().alpha = 0f;
                ShopObject.GetComponent<ShopScript>().OnStoryFirstStart();
            }
            else
            {
                LevelDataManager.showGift = false;

                InVisible();
                Application.LoadLevel("HomePlay");
                ShopObject.GetComponent<ShopScript>().LoadingPageActive();
            }
        }
    }

    void HideDailyGiftAfterShowing()
    {
        // Saving the close time means ShowDailyGift offers the gift again only once a later
        // calendar day begins.
        installationDate = System.DateTime.Now;
        PlayerPrefs.SetString("CurrentDate", installationDate.ToBinary().ToString());

        // 200 is the coin value that setDataItemAward gives item 10.
        if (countAward == 200)
            LevelDataManager.AutomaticallyShowRateUs = true;
        else
            LevelDataManager.AutomaticallyShowRateUs = false;
        Application.LoadLevel("HomePlay");
        GameObject.Find("ShopParent").GetComponent<ShopScript>().LoadingPageActive();
    }

    // Update is called once per frame
    void Update()
    {
        SetStatesBG();
    }

    public void SpinWheelLuck()
    {
        if (isSpinning)
            return;
        // The Animator stays off until BtnClose_Click re-enables it to play the closing state.
        gameObject.GetComponent<Animator>().enabled = false;
        LevelDataManager.Logger("hellospin");
        // isSpinning was already checked above, so in effect this gates on the remaining spins.
        if (!isSpinning && spinsLeft >= countSpin)
        {
            isSpinning = true;
            isLight = true;

            // The int overload picks whole degrees from -4150 to -2001, about 5.5 to 11.5 turns.
            float x = Random.Range(-4150, -2000);
            // NavigatorController's trigger watches the isCompleteSpin flag set in this callback
            // to report the item under the pointer.
            LeanTween.rotateZ(wheelLuck, x, 5f).setEase(LeanTweenType.easeInOutQuad).setOnComplete(() =>
            {
                isCompleteSpin = true;
                isLight = false;
            });
            // The spin is spent when it starts, before any award appears.
            spinsLeft--;
            SetStatusButtonSpin(false);
        }
    }

    void SetStatesBG()
    {
        if (isLight)
        {
            // Accumulated frame time selects texture 1 for the first delayTimeChangeTexture
            // seconds and texture 2 until twice that, then the counter resets to restart the
            // cycle.
            if (countDelayChangeTexture <= delayTimeChangeTexture)
            {
                BG.GetComponent<UITexture>().mainTexture = listSpriteBG[1];
                countDelayChangeTexture += Time.deltaTime;
            }
            else if (countDelayChangeTexture <= delayTimeChangeTexture * 2)
            {
                BG.GetComponent<UITexture>().mainTexture = listSpriteBG[2];
                countDelayChangeTexture += Time.deltaTime;
            }
            else if (countDelayChangeTexture > delayTimeChangeTexture * 2)
            {
                countDelayChangeTexture = 0;
            }
        }
        else
        {
            BG.GetComponent<UITexture>().mainTexture = listSpriteBG[0];
        }
    }

    void SetItemProduct()
    {
        int vitri = 0;
        // Slot i gets product id resultRandomProduct[i], so there can be at most 17 slots; the id
        // is also stored on the slot for NavigatorController to read.
        for (int i = 0; i < itemProduct.Length; i++)
        {
            itemProduct[vitri].GetComponent<UITexture>().mainTexture = listSpriteProduct[resultRandomProduct[i]];
            itemProduct[vitri].GetComponent<ItemWheelController>().iDItem = resultRandomProduct[i];
            vitri++;
        }
    }

    /// <summary>
    /// Called from NavigatorController when the wheel stops on a slot.
    /// </summary>
    public void ViewAward(int iDItem)
    {
        setDataItemAward(iDItem);
        // Restarts the award at the panel centre before it grows to 1.5 times its size over two
        // seconds.
        itemAward.transform.localPosition = new Vector3(0, 0, 0);
        itemAward.SetActive(true);
        efect.SetActive(true);
        LeanTween.scale(itemAward, new Vector3(1.5f, 1.5f, 1.5f), 2f).setEase(LeanTweenType.linear);
    }

    private void setDataItemAward(int iDItem)
    {
        LevelDataManager.Logger("iDItem " + iDItem);
        itemAward.GetComponent<UITexture>().mainTexture = listSpriteProduct[iDItem];
        // Ids 0 to 11 map to coin amounts and 12 to 16 map to negative codes handled in
        // ItemAward_Click; any other id leaves the previous value.
        switch (iDItem)
        {
            case 0:
                countAward = 150;
                break;
            case 1:
                countAward = 120;
                break;
            case 2:
                countAward = 40;
                break;
            case 3:
                countAward = 100;
                break;
            case 4:
                countAward = 25;
                break;
            case 5:
                countAward = 50;
                break;
            case 6:
                countAward = 20;
                break;
            case 7:
                countAward = 15;
                break;
            case 8:
                countAward = 10;
                break;
            case 9:
                countAward = 5;
                break;
            case 10:
                countAward = 200;
                break;
            case 11:
                countAward = 250;
                break;
            case 12:
                countAward = -1;//free
                break;
            case 13:
                countAward = -2;//miss
                break;
            case 14:
                countAward = -3;//+2 candy
                break;
            case 15:
                countAward = -4;//+3 candy
                break;
            case 16:
                countAward = -5;//+2 heart
                break;
            default:
                break;
        }
    }

    public void ItemAward_Click()
    {
        efect.gameObject.SetActive(false);
        LeanTween.scale(itemAward, new Vector3(0.7f, 0.7f, 0.7f), 0.5f).setEase(LeanTweenType.linear);
        LevelDataManager.Logger("countAward " + countAward);
        // Each branch clears isSpinning only in its tween's completion callback, so a new spin
        // cannot start mid-animation.
        if (countAward > -1)
        {
            // Coin branch: the award flies towards (480, 335) before the coins are added.
            LeanTween.moveLocal(itemAward, new Vector3(480, 335, 0), 0.5f).setEase(LeanTweenType.linear).setOnComplete(() =>
            {
                // Example: 500 stored coins and item 3 give 600, which is saved and shown on
                // CoinLabel.
                PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + countAward);
                LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
                CoinLabel.text = LevelDataManager.TotalCash + "";
                itemAward.SetActive(false);
                // The button is re-enabled only if a spin remains.
                if (spinsLeft > 0)
                    SetStatusButtonSpin(true);
                else
                    SetStatusButtonSpin(false);
                isSpinning = false;
            });
        }
        else if (countAward == -1)
        {
            LeanTween.moveLocal(itemAward, new Vector3(0, 20f, 0), 0.5f).setEase(LeanTweenType.linear).setOnComplete(() =>
            {
                itemAward.SetActive(false);
                SetStatusButtonSpin(true);
                isSpinning = false;
                // Free spin: returns the spin spent in SpinWheelLuck and re-enables the button.
                spinsLeft++;
            });
        }
        else if (countAward == -2)
        {
            LeanTween.moveLocal(itemAward, new Vector3(0, 20f, 0), 0.5f).setEase(LeanTweenType.linear).setOnComplete(() =>
            {
                itemAward.SetActive(false);
                SetStatusButtonSpin(false);
                isSpinning = false;
            });
        }
        else if (countAward == -3)
        { // gift + 2 candy
            LeanTween.moveLocal(itemAward, new Vector3(0, 20f, 0), 0.5f).setEase(LeanTweenType.linear).setOnComplete(() =>
            {
                itemAward.SetActive(false);
                SetStatusButtonSpin(false);
                isSpinning = false;
                // Seeds the pref from memory when it is absent, otherwise reloads memory from the
                // pref so the addition starts from the saved count.
                if (!PlayerPrefs.HasKey("TotalCandy"))
                {
                    PlayerPrefs.SetInt("TotalCandy", LevelDataManager.TotalCandy);
                }
                else
                {
                    LevelDataManager.TotalCandy = PlayerPrefs.GetInt("TotalCandy");
                }

                LevelDataManager.TotalCandy += 2;
                // A result at or above TotalMaximumCandy is replaced by 25. Example: 24 plus 2
                // gives 26, which becomes 25 when the maximum is 26 or less.
                if (LevelDataManager.TotalCandy >= LevelDataManager.TotalMaximumCandy)
                    LevelDataManager.TotalCandy = 25;

                PlayerPrefs.SetInt("TotalCandy", LevelDataManager.TotalCandy);
            });
        }
        else if (countAward == -4)
        { // gift + 3 candy
            LeanTween.moveLocal(itemAward, new Vector3(0, 20f, 0), 0.5f).setEase(LeanTweenType.linear).setOnComplete(() =>
            {
                itemAward.SetActive(false);
                SetStatusButtonSpin(false);
                isSpinning = false;
                if (!PlayerPrefs.HasKey("TotalCandy"))
                {
                    PlayerPrefs.SetInt("TotalCandy", LevelDataManager.TotalCandy);
                }
                else
                {
                    LevelDataManager.TotalCandy = PlayerPrefs.GetInt("TotalCandy");
                }

                // Same sync and cap as the +2 branch, with 3 added.
                LevelDataManager.TotalCandy += 3;
                if (LevelDataManager.TotalCandy >= LevelDataManager.TotalMaximumCandy)
                    LevelDataManager.TotalCandy = 25;

                PlayerPrefs.SetInt("TotalCandy", LevelDataManager.TotalCandy);
            });
        }
        else if (countAward == -5)
        { // gift + 2 heart
            LeanTween.moveLocal(itemAward, new Vector3(0, 20f, 0), 0.5f).setEase(LeanTweenType.linear).setOnComplete(() =>
            {
                itemAward.SetActive(false);
                SetStatusButtonSpin(false);
                LevelDataManager.AddHeart(2);
                isSpinning = false;
            });
        }
    }

    /// <summary>
    /// Clears the spin flags and re-enables the button only if a spin is in progress.
    /// </summary>
    private void EndGame()
    {
        if (isSpinning)
        {
            SetStatusButtonSpin(true);
            isSpinning = false;
            isCompleteSpin = false;
        }
    }

    /// <summary>
    /// Active shows texture 0 in full white and inactive shows texture 1 tinted grey in every
    /// state; clicks are not blocked here, because SpinWheelLuck's own checks gate spins.
    /// </summary>
    private void SetStatusButtonSpin(bool isActive)
    {
        LevelDataManager.Logger("isActive " + isActive);
        if (isActive)
        {
            buttonSpin.GetComponent<UITexture>().mainTexture = ButtonSpinTexture[0];
            buttonSpin.pressed = new Color32(255, 255, 255, 255);
            buttonSpin.hover = new Color32(255, 255, 255, 255);
            buttonSpin.disabledColor = new Color32(255, 255, 255, 255);
            buttonSpin.defaultColor = new Color32(255, 255, 255, 255);
        }
        else
        {
            buttonSpin.GetComponent<UITexture>().mainTexture = ButtonSpinTexture[1];
            buttonSpin.defaultColor = new Color32(167, 167, 167, 255);
            buttonSpin.hover = new Color32(167, 167, 167, 255);
            buttonSpin.pressed = new Color32(167, 167, 167, 255);
            buttonSpin.disabledColor = new Color32(167, 167, 167, 255);
        }
        // Press-scale feedback runs only while the button is active.
        buttonSpin.GetComponent<UIButtonScale>().enabled = isActive;
    }

    public void VisibleLotery()
    {
        Popup.gameObject.SetActive(true);
        // Grows the popup to full scale with an overshooting ease.
        LeanTween.scale(Popup, new Vector3(1, 1, 1), 0.5f).setEase(LeanTweenType.easeOutBack);
    }

    public void BtnClose_Click()
    {
        // Saves the date and starts loading HomePlay before the closing animation is played.
        HideDailyGiftAfterShowing();
        gameObject.GetComponent<Animator>().enabled = true;
        gameObject.GetComponent<Animator>().Play("InVisible");
    }

    public void InVisible()
    {
        gameObject.SetActive(false);
    }

    public void EndAnimationVisible()
    {
    }
}
