/*
 * Shows the money tally on the level-failed prompt and handles the buttons that start in-app
 * purchases or refill energy. LevelFailedDelayedCondition adds the tip and any all-served bonus to
 * the "Total_Cash" PlayerPrefs key at once, reloads LevelDataManager.TotalCash from it, and
 * schedules LeanTween delayed calls that start the counting coroutines by name, one after another.
 * CountToForDoubleEarning and CountToForDoubleTip count a label from a value up to twice that
 * value over the shared duration field, then add the value once more to the saved total.
 * LevelCompletedOrNot picks which prompt's labels they write, with 2 meaning the completed prompt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class NewGamePlay : MonoBehaviour {

    /// <summary>
    /// Builds the failed-day tally. Every delayed call uses estimated (real) time, so the counts
    /// still play while Time.timeScale is 0. Cash is saved right away, and the later counts only
    /// display it.
    /// </summary>
    void LevelFailedDelayedCondition() {
        Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels").gameObject.SetActive(true);
        // The info message appears only when the day target was missed.
        if (!LevelDataManager.DayTargetCompleted)
        {
            Panel_LevelFailedPrompt.transform.FindChild("prompt/InfoMessage").gameObject.SetActive(true);
        }
        else
        {
            Panel_LevelFailedPrompt.transform.FindChild("prompt/InfoMessage").gameObject.SetActive(false);
        }


        // Earnings start at 0.1 s and expenses at 0.6 s, and later steps follow at 0.5 s
        // intervals. Each coroutine is started by its string name, so renaming one of these
        // methods breaks the call without a compile error.
        LeanTween.delayedCall(Panel_LevelFailedPrompt.gameObject, 0.1f, () =>
            {
                StartCoroutine("CountToForEarning", LevelDataManager.level_collected_cash);
            }
        ).setUseEstimatedTime(true);
        LeanTween.delayedCall(Panel_LevelFailedPrompt.gameObject, 0.6f, () =>
        {
            StartCoroutine("CountToForExpenses", LevelDataManager.level_expenses_cash);
        }
        ).setUseEstimatedTime(true);

        // Without the double-tip boost, the steps are profit at 1.1 s, bonus at 1.6 s and total at
        // 2.1 s. The double-tip branch below shifts these later.
        if (!StoreManagerScript.isDoubleTipInAllLevelsActive)
        {
            LeanTween.delayedCall(Panel_LevelFailedPrompt.gameObject, 1.1f, () =>
            {
                StartCoroutine("CountToForProfit", LevelDataManager.level_tip_price);
            }
            ).setUseEstimatedTime(true);
            // Saves first and then reads the value back, so the static TotalCash always matches
            // the stored key.
            PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + LevelDataManager.level_tip_price);
            LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");

            Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/ProfitLabel").transform.gameObject.SetActive(false);
            // The bonus is given only when all three day flags are true. It is two per customer of
            // the level, so 12 customers give a bonus of 24.
            if (LevelDataManager.DayTargetCompleted && LevelDataManager.OnTimeCompleted && LevelDataManager.AllCustomerServed)
            {
                bonus = LevelDataManager.level_Total_Customers * 2;
                LeanTween.delayedCall(Panel_LevelFailedPrompt.gameObject, 1.6f, () =>
                {
                    StartCoroutine("CountToForBonus", bonus);
                }
                ).setUseEstimatedTime(true);

                PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + bonus);
                LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");

                // TotalCash is read when the lambda runs at 2.1 s, not when it is scheduled, so
                // the count shows whatever the field holds at that moment.
                LeanTween.delayedCall(Panel_LevelFailedPrompt.gameObject, 2.1f, () =>
                {
                    StartCoroutine("CountToForTotalCash", LevelDataManager.TotalCash);
                }
                ).setUseEstimatedTime(true);
            }
            else
            {
                // With no bonus, the bonus label is forced to "0" and the total count moves up to
                // 1.6 s, because there is no bonus step. Adding 0 still rewrites the saved key.
                Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/AllServedBonus").GetComponent<UILabel>().text = "0";
                bonus = 0;
                PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + bonus);
                LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
                LeanTween.delayedCall(Panel_LevelFailedPrompt.gameObject, 1.6f, () =>
                {
                    StartCoroutine("CountToForTotalCash", LevelDataManager.TotalCash);
                }
                ).setUseEstimatedTime(true);
            }
            LevelDataManager.Logger("fialed after bonus " + LevelDataManager.TotalCash);
        }
        else
        {
            // Double-tip path. The profit count still runs at 1.1 s and the tip is saved once
            // here, before any doubling is shown.
            DoubleTipCountHandling = true;
            LeanTween.delayedCall(Panel_LevelFailedPrompt.gameObject, 1.1f, () =>
            {
                StartCoroutine("CountToForProfit", LevelDataManager.level_tip_price);
            }
            ).setUseEstimatedTime(true);
            PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + LevelDataManager.level_tip_price);
            LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");

            Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/ProfitLabel").transform.gameObject.SetActive(false);

            // At 1.8 s ProfitLabel is shown again in white at y = -60 and slides up to y = 0 over
            // 1 s. A 1-to-0 value tween lasting 1.1 s then swaps it for LossLabel when it
            // completes.
            LeanTween.delayedCall(Panel_LevelFailedPrompt.gameObject, 1.8f, () =>
            {
                Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/ProfitLabel").GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
                Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/ProfitLabel").transform.gameObject.SetActive(true);
                Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/ProfitLabel").gameObject.transform.localPosition = new Vector3(320f, -60, 0);
                LeanTween.moveLocal(Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/ProfitLabel").gameObject, new Vector3(320f, 0, 0), 1f).setEase(LeanTweenType.linear).setOnComplete(() =>
                {

                }
                ).setUseEstimatedTime(true);
                Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/ProfitLabel").GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
                LeanTween.value(Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/ProfitLabel").gameObject, CallColorTween, 1f, 0f, 1.1f).setOnComplete(() =>
                {
                    Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").transform.gameObject.SetActive(true);
                    Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/ProfitLabel").transform.gameObject.SetActive(false);
                }
                ).setUseEstimatedTime(true);
            }
            ).setUseEstimatedTime(true);

            // At 2.8 s the tip is counted from its value up to double in LossLabel, because
            // LevelCompletedOrNot is not 2 here. That coroutine adds the tip a second time, so a
            // tip of 30 saves +30 here and another +30 later, matching the 60 shown.
            LeanTween.delayedCall(Panel_LevelFailedPrompt.gameObject, 2.8f, () =>
            {
                StartCoroutine("CountToForDoubleTip", LevelDataManager.level_tip_price);
            }
            ).setUseEstimatedTime(true);

            // Same bonus rule as above, with times pushed back by 1.8 s: bonus at 3.4 s and total
            // at 3.9 s.
            if (LevelDataManager.DayTargetCompleted && LevelDataManager.OnTimeCompleted && LevelDataManager.AllCustomerServed)
            {
                bonus = LevelDataManager.level_Total_Customers * 2;
                LeanTween.delayedCall(Panel_LevelFailedPrompt.gameObject, 3.4f, () =>
                {
                    StartCoroutine("CountToForBonus", bonus);
                }
                ).setUseEstimatedTime(true);

                PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + bonus);
                LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");

                // The total shown includes the second tip only if CountToForDoubleTip, started at
                // 2.8 s, has finished by 3.9 s, that is, when duration is at most 1.1 s.
                LeanTween.delayedCall(Panel_LevelFailedPrompt.gameObject, 3.9f, () =>
                {
                    StartCoroutine("CountToForTotalCash", LevelDataManager.TotalCash);
                }
                ).setUseEstimatedTime(true);
            }
            else
            {
                Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/AllServedBonus").GetComponent<UILabel>().text = "0";
                bonus = 0;
                PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + bonus);
                LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
                LeanTween.delayedCall(Panel_LevelFailedPrompt.gameObject, 3.4f, () =>
                {
                    StartCoroutine("CountToForTotalCash", LevelDataManager.TotalCash);
                }
                ).setUseEstimatedTime(true);
            }
            LevelDataManager.Logger("fialed after bonus " + LevelDataManager.TotalCash);
        }


    }
    /// <summary>
    /// Plays the click and asks GoogleIAB to buy the product. Nothing in this method changes energy
    /// itself.
    /// </summary>
    void OnUnlimitedEnergyButton()
    {
        soundManager.ButtonSoundPlay();

        GoogleIAB.purchaseProduct("cooking.express.my.restaurant.energyunlimited", "payload that gets stored and returned");
    }
    /// <summary>
    /// Only plays the click sound.
    /// </summary>
    void OnWatchGetEnergyButton()
    {
        soundManager.ButtonSoundPlay();
    }
    /// <summary>
    /// Hides the restart-without-energy button and raises isWatchVideo. No video is started from
    /// this method.
    /// </summary>
    public void PauseWatchVideo()
    {
        soundManager.ButtonSoundPlay();
        Panel_PausePrompt.transform.FindChild("ButtonHeader/RestartWithoutEnergy").gameObject.SetActive(false);
        isWatchVideo = true;

    }
    void On7DaysSubsriptionButton()
    {
        soundManager.ButtonSoundPlay();
        GoogleIAB.purchaseProduct("cooking.express.my.restaurant.getenergyforseven", "subscription payload");
    }
    /// <summary>
    /// A refill purchase is requested only when EnergyRefilledNotWork is 0 and heart is below 10.
    /// Both other cases show the same "Energy Already Full" popup instead of a purchase.
    /// </summary>
    void OnInstantRefillButton() {
        if (LevelDataManager.EnergyRefilledNotWork == 0)
        {
            if (LevelDataManager.heart < 10)
            {
                soundManager.ButtonSoundPlay();
                GoogleIAB.purchaseProduct("cooking.express.my.restaurant.instantrefillenergy", "payload that gets stored and returned");
            }
            else
            {

                // The popup is spawned at world (0, -650, 0) and then parented to the target
                // prompt. Its local scale is reset to one so the parent's scale does not resize
                // it.
                GameObject TextFly = Instantiate(TextFlyZone, new Vector3(0, -650, 0), Quaternion.identity) as GameObject;

                TextFly.transform.parent = Panel_TargetPrompt.transform;
                TextFly.transform.localScale = Vector3.one;

                TextFly.GetComponent<PopupAchievement>().ShowPopup("Energy Already Full", 0.5f, 0.5f);

            soundManager.PromptPopUpSoundPlay();
        }}
        else {

            GameObject TextFly = Instantiate(TextFlyZone, new Vector3(0, -650, 0), Quaternion.identity) as GameObject;

            TextFly.transform.parent = Panel_TargetPrompt.transform;
            TextFly.transform.localScale = Vector3.one;

            TextFly.GetComponent<PopupAchievement>().ShowPopup("Energy Already Full", 0.5f, 0.5f);

            soundManager.PromptPopUpSoundPlay();;
        }
        }

    public void MaxFoodSubscription()
	{       
        soundManager.ButtonSoundPlay();
        GoogleIAB.purchaseProduct("cooking.express.my.restaurant.maximumfood", "subscription payload");
	}


	public void UnlimitedFood()
	{
        soundManager.ButtonSoundPlay();
        GoogleIAB.purchaseProduct("cooking.express.my.restaurant.foodunlimited", "payload that gets stored and returned");
    }


	public void PauseInstantFreezeTimer()
	{
        soundManager.ButtonSoundPlay();
        GoogleIAB.purchaseProduct("cooking.express.my.restaurant.instantfreez", "payload that gets stored and returned");
    }

    /// <summary>
    /// Only hides the profit button. It plays no sound and starts no purchase.
    /// </summary>
    public void OnLevelCompleteHomeButtonDoubleProfit()
    {
        Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/ProfitButton").gameObject.SetActive(false);
    }
    /// <summary>
    /// Requests the double-tip product. Whether double tip is active is read elsewhere from
    /// StoreManagerScript.isDoubleTipInAllLevelsActive.
    /// </summary>
    public void OnLevelCompleteHomeButtonDoubleTip()
    {
        soundManager.ButtonSoundPlay();
        GoogleIAB.purchaseProduct("cooking.express.my.restaurant.doubletip", "payload that gets stored and returned");
    }
    /// <summary>
    /// Counts the Earning label from target to 2 × target, one step per frame. The (int) cast
    /// truncates, so a target of 50 shows 75 halfway and 100 at the end. Then it adds target once
    /// to the saved cash, updates achievement slots and adds target to the submitted score.
    /// </summary>
    IEnumerator CountToForDoubleEarning(int target)
    {
        if (target > 0)
        {
            SoundManager.DPlayMusicInstance("ScoreCount_1", false, false, 1, 1);
        }

        int score = 0;
        int start = target;
        score = start;
        int NewTarget = target * 2;
        // The timer advances by Time.deltaTime, which is scaled time, so this loop stalls while
        // Time.timeScale is 0. If duration is zero or less, the loop is skipped and the label
        // jumps straight to the final value.
        float timer = 0;

        while (timer < duration)
        {
            float progress = timer / duration;
            score = (int)Mathf.Lerp(start, NewTarget, progress);

            if (LevelCompletedOrNot == 2)
            {
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/Earning").GetComponent<UILabel>().text = score.ToString();
            }
            else
            {
                Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/Earning").GetComponent<UILabel>().text = score.ToString();
            }

            yield return null;

            timer += Time.deltaTime;
        }

        // Sets the exact final value, because the last frame's lerp stops short of progress 1.
        score = NewTarget;

        if (target > 0)
        {
            SoundManager.StopMusic("ScoreCount_1");
        }

        if (LevelCompletedOrNot == 2)
        {
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/Earning").GetComponent<UILabel>().text = score.ToString();
        }
        else
        {
            Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/Earning").GetComponent<UILabel>().text = score.ToString();
        }
        PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + target);
        LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
        LevelDataManager.Logger("after double earning " + LevelDataManager.TotalCash);
        // Slots 6, 7 and 8 grow only while below 10000, 500000 and 1000000. The cap is checked
        // before adding, so 9990 + 50 stores 10040 and stops further growth. Both arrays are saved
        // after each slot.
        if (LevelDataManager.ValueArray[6] >= 0 && LevelDataManager.ValueArray[6] < 10000)
        {
            LevelDataManager.ValueArray[6] += target;
            PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);

            LevelDataManager.AchiMentValueArray[6] += target;
            PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
        }
        if (LevelDataManager.ValueArray[7] >= 0 && LevelDataManager.ValueArray[7] < 500000)
        {
            LevelDataManager.ValueArray[7] += target;
            PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);

            LevelDataManager.AchiMentValueArray[7] += target;
            PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
        }
        if (LevelDataManager.ValueArray[8] >= 0 && LevelDataManager.ValueArray[8] < 1000000)
        {
            LevelDataManager.ValueArray[8] += target;
            PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);

            LevelDataManager.AchiMentValueArray[8] += target;
            PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
        }


        // The first call starts "targetScore" at target, and later calls add to it. The running
        // sum, not this level's amount, is what gets submitted.
        if (!PlayerPrefs.HasKey("targetScore"))
        {
            PlayerPrefs.SetInt("targetScore", target);
        }
        else
        {
            PlayerPrefs.SetInt("targetScore", PlayerPrefs.GetInt("targetScore") + target);
        }

        submit_score(PlayerPrefs.GetInt("targetScore"));


    }
    /// <summary>
    /// Same count as CountToForDoubleEarning but with ScoreCount_3, writing ProfitLabel on the
    /// completed prompt or LossLabel on the failed one. Afterwards it only adds target to the saved
    /// cash, with no achievements and no score submission.
    /// </summary>
    IEnumerator CountToForDoubleTip(int target)
    {
        LevelDataManager.Logger("hello ");
        if (target > 0)
        {
            SoundManager.DPlayMusicInstance("ScoreCount_3", false, false, 1, 1);
        }

        int score = 0;
        int start = target;
        score = start;
        int NewTarget = target * 2;
        float timer = 0;

        while (timer < duration)
        {
            float progress = timer / duration;
            score = (int)Mathf.Lerp(start, NewTarget, progress);

            if (LevelCompletedOrNot == 2)
            {
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/ProfitLabel").GetComponent<UILabel>().text = score.ToString();
            }
            else
            {
                Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").GetComponent<UILabel>().text = score.ToString();
            }

            yield return null;

            timer += Time.deltaTime;
        }

        score = NewTarget;

        if (target > 0)
        {
            SoundManager.StopMusic("ScoreCount_3");
        }

        if (LevelCompletedOrNot == 2)
        {
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/ProfitLabel").GetComponent<UILabel>().text = score.ToString();
        }
        else {
            Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").GetComponent<UILabel>().text = score.ToString();
        }

        // Adds the tip once more. Together with the tip saved in LevelFailedDelayedCondition, the
        // stored total gains twice the tip.
        PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + target);
        LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");

   
        

    }
    /// <summary>
    /// Receives each step of the 1-to-0 value tween on ProfitLabel. It has no statements, so that
    /// tween matters only for its completion callback.
    /// </summary>
    void CallColorTween(float pos)
    {
    }
}
