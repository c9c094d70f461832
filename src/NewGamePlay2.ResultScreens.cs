/*
 * Runs the end-of-level result screens. For a completed level, LevelCompleteFinalTweening sets the
 * three tick sprites and starts the LevelCompleteTweenCondition coroutine, which plays tick and
 * star animations in timed steps and then slides the prompt in with LeanTween. When that slide
 * finishes, LevelCompleteDelayedCondition schedules delayed coroutines by name that count up the
 * cash figures, writes the new total to PlayerPrefs, and ends the chain with CountToForTotalCash.
 * CountToForTotalCash reveals the buttons and updates the achievement streak counters. The failed
 * path follows the same steps with all ticks wrong and no stars. LevelCompletedOrNot decides which
 * panel the shared counting code writes to.
 */
using UnityEngine;
using System.Collections;

public partial class NewGamePlay2 : MonoBehaviour
{

    #region General Methods Defination

    /// <summary>
    /// Counts a label up from 0 to target over one second by lerping on elapsed frame time. For
    /// example, with target 500 and timer 0.5 the label reads 250. Because the loop exits as soon
    /// as timer reaches duration, the last frame inside the loop can fall short of target, so the
    /// exact value is written again afterwards. When the count ends, it shows the buttons and
    /// adjusts the achievement counters.
    /// </summary>
    IEnumerator CountToForTotalCash(int target)
    {
        
        // The count sound plays only for a positive target, and the stop call below checks the
        // same condition so the start and stop stay paired.
        if (target > 0)
        {
            SoundManager.DPlayMusicInstance("ScoreCount_5", false, false, 1.0f, 2);
        }

        var score = 0;
        var start = score;

        // Overwrites the class-level duration field with 1 second, so any other code reading
        // duration afterwards sees this value.
        duration = 1f;
        var timer = 0f;
        while (timer < duration)
        {
            var progress = timer / duration;
            // The cast truncates rather than rounds. For example, target 7 at progress 0.5 gives
            // 3.5, which becomes 3.
            score = (int)Mathf.Lerp(start, target, progress);
            
            // The value 2 selects the completed panel. Any other value writes to the failed panel.
            if (LevelCompletedOrNot == 2)
            {
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text = score.ToString();
            }
            else
            {
                Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text = score.ToString();
            }

            // Yielding before adding deltaTime means the first frame shows 0 and each later frame
            // advances by the real frame length.
            yield return null;
            timer += Time.deltaTime;
        }
        score = target;

        if (target > 0)
        {
            SoundManager.StopMusic("ScoreCount_5");
        }

        if (LevelCompletedOrNot == 2)
        {
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text = score.ToString();

            // When TutorialCompleteFirstTime is 0, the normal button row appears. The Tip button
            // is hidden while the double-tip store item is active, and the Profit button is hidden
            // when no rewarded video is available. Otherwise the header appears but all four
            // buttons are hidden.
            if (TutorialCompleteFirstTime == 0)
            {
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader").gameObject.SetActive(true);
                if (StoreManagerScript.isDoubleTipInAllLevelsActive)
                {
                    Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/TipButton").gameObject.SetActive(false);
                }
                else
                {
                    Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/TipButton").gameObject.SetActive(true);
                }
                if (!AdsManager.hasRewardedVideo)
                {
                    Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/ProfitButton").gameObject.SetActive(false);
                }
            }
            else
            {
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader").gameObject.SetActive(true);
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/NextButton").gameObject.SetActive(false);
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/ReplayButton").gameObject.SetActive(false);
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/ProfitButton").gameObject.SetActive(false);
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/TipButton").gameObject.SetActive(false);
            }
           
        }
        else
        {
            Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text = score.ToString();
            Panel_LevelFailedPrompt.transform.FindChild("prompt/ButtonHeader").gameObject.SetActive(true);
        }

        // Index 14 counts consecutive completed levels where ServeCustomerWithoutAnyLose reached
        // level_Total_Customers. It rises only while it is 0 to 4, so it stops at 5. A level that
        // misses resets it to 0 only while it is still below 5, so once it reaches 5 it stays
        // there. ValueArray and AchiMentValueArray are changed in step, and each is saved right
        // after the change.
        if (LevelCompletedOrNot == 2)
        {
            if (LevelDataManager.ServeCustomerWithoutAnyLose >= LevelDataManager.level_Total_Customers)
            {
                if (LevelDataManager.ValueArray[14] >= 0 && LevelDataManager.ValueArray[14] < 5)
                {
                    LevelDataManager.ValueArray[14] = LevelDataManager.ValueArray[14] + 1;
                    PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);//for achievement
                    LevelDataManager.AchiMentValueArray[14] = LevelDataManager.AchiMentValueArray[14] + 1;
                    PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);//for achiment
                }
            }
            else
            {
                if (LevelDataManager.ValueArray[14] >= 0 && LevelDataManager.ValueArray[14] < 5)
                {
                    LevelDataManager.ValueArray[14] = 0;
                    PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);//for achievement

                    LevelDataManager.AchiMentValueArray[14] = 0;
                    PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);//for achiment
                }
            }
            // A completed level resets the index 26 streak, but only while it is below 3, so a
            // streak that has reached 3 is kept.
            if (LevelDataManager.ValueArray[26] >= 0 && LevelDataManager.ValueArray[26] < 3)
            {
                LevelDataManager.ValueArray[26] = 0;
                PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);//for achievement
                LevelDataManager.AchiMentValueArray[26] = 0;
                PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);//for achiment
            }
        }
        else
        {
            // A failed level extends the index 26 streak by one, up to a cap of 3. For example,
            // from 2 it goes to 3, and after that this branch no longer changes it.
            if (LevelDataManager.ValueArray[26] >= 0 && LevelDataManager.ValueArray[26] < 3)
            {
                LevelDataManager.ValueArray[26] = LevelDataManager.ValueArray[26] + 1;
                PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);//for achievement

                LevelDataManager.AchiMentValueArray[26] = LevelDataManager.AchiMentValueArray[26] + 1;
                PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);//for achiment
            }
        }
        // Increments once per finished count, on both the completed and the failed panel.
        AdsManager.showFullAddCounter++;
    }
    private void submit_score(int get_score)
    {
    }
    /// <summary>
    /// Plays the Animation component on MoneyIcon. With no clip name given, Unity plays its default
    /// clip.
    /// </summary>
    private void CallMoneyScale() {
        MoneyIcon.gameObject.GetComponent<Animation>().Play();
    }
    #endregion

    #region LEVEL COMPLETE TWEEN SECTION

    /// <summary>
    /// RightOrWrong[0] marks a goal as met and RightOrWrong[1] as not met. When
    /// TutorialCompleteFirstTime is 0, only the four combinations with DayTargetCompleted true pick
    /// sprites. Combinations with DayTargetCompleted false match no branch and leave the sprites as
    /// they were.
    /// </summary>
    void LevelCompleteFinalTweening()
    {
        if (TutorialCompleteFirstTime == 0)
        {
            if (LevelDataManager.DayTargetCompleted == true && LevelDataManager.OnTimeCompleted == false && LevelDataManager.AllCustomerServed == false)
            {
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/DayTargetTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[0];
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/OnTimeTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[1];
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/CustomerServedTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[1];
            }
            else if (LevelDataManager.DayTargetCompleted == true && LevelDataManager.OnTimeCompleted == true && LevelDataManager.AllCustomerServed == false)
            {
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/DayTargetTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[0];
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/OnTimeTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[0];
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/CustomerServedTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[1];
            }
            else if (LevelDataManager.DayTargetCompleted == true && LevelDataManager.OnTimeCompleted == false && LevelDataManager.AllCustomerServed == true)
            {
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/DayTargetTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[0];
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/OnTimeTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[1];
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/CustomerServedTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[0];
            }
            else if (LevelDataManager.DayTargetCompleted == true && LevelDataManager.OnTimeCompleted == true && LevelDataManager.AllCustomerServed == true)
            {
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/DayTargetTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[0];
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/OnTimeTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[0];
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/CustomerServedTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[0];
            }
        } else
        {
            // With TutorialCompleteFirstTime not 0, all three ticks show as met whatever the flags
            // say.
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/DayTargetTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[0];
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/OnTimeTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[0];
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/CustomerServedTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[0];
        }
        // The labels stay hidden until LevelCompleteDelayedCondition re-enables them, and the
        // buttons stay hidden until CountToForTotalCash shows them at the end of the total count.
        Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels").gameObject.SetActive(false);
        Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader").gameObject.SetActive(false);

        StartCoroutine(LevelCompleteTweenCondition());
    }
    /// <summary>
    /// Reveals the ticks 0.2 s apart, in scaled time, and plays a star after each goal that is met.
    /// Once all steps are done, it slides the prompt in.
    /// </summary>
    IEnumerator LevelCompleteTweenCondition()
    {
        LevelDataManager.Logger("LevelDataManager.DayTargetCompleted " + LevelDataManager.DayTargetCompleted);
        LevelDataManager.Logger("LevelDataManager.OnTimeCompleted " + LevelDataManager.OnTimeCompleted);
        LevelDataManager.Logger("LevelDataManager.AllCustomerServed " + LevelDataManager.AllCustomerServed);

        soundManager.LevelCompleteSoundPlay();
        Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/DayTargetTick").GetComponent<Animation>().Play();
        yield return new WaitForSeconds(0.2f);
        // Star_1 plays only when DayTargetCompleted is true. The OnTimeTick animation plays either
        // way, but only after a further 0.2 s wait when a star was shown.
        if (LevelDataManager.DayTargetCompleted == true)
        {
            soundManager.StarSoundPlay();
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/StarParent/Star_1/Star_1").GetComponent<Animation>().Play();
            yield return new WaitForSeconds(0.2f);
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/OnTimeTick").GetComponent<Animation>().Play();
        }
        else
        {
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/OnTimeTick").GetComponent<Animation>().Play();
        }

        yield return new WaitForSeconds(0.2f);


        // Trace: with all three flags true, Star_1, Star_2 and Star_3 play. With
        // DayTargetCompleted and AllCustomerServed true but OnTimeCompleted false, the last branch
        // runs, so Star_1 then Star_2 play. With only OnTimeCompleted true, the middle branch
        // plays Star_2 alone.
        if (LevelDataManager.OnTimeCompleted == true && LevelDataManager.DayTargetCompleted == true)
        {
            soundManager.StarSoundPlay();
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/StarParent/Star_2/Star_1").GetComponent<Animation>().Play();
            yield return new WaitForSeconds(0.2f);
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/CustomerServedTick").GetComponent<Animation>().Play();
            if (LevelDataManager.AllCustomerServed == true)
            {
                yield return new WaitForSeconds(0.2f);
                soundManager.StarSoundPlay();
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/StarParent/Star_3/Star_1").GetComponent<Animation>().Play();
            }
        }
        else if (LevelDataManager.OnTimeCompleted == true && LevelDataManager.AllCustomerServed == false)
        {
            soundManager.StarSoundPlay();
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/StarParent/Star_2/Star_1").GetComponent<Animation>().Play();
            yield return new WaitForSeconds(0.2f);
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/CustomerServedTick").GetComponent<Animation>().Play();
            if (LevelDataManager.AllCustomerServed == true)
            {
                yield return new WaitForSeconds(0.2f);
                soundManager.StarSoundPlay();
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/StarParent/Star_3/Star_1").GetComponent<Animation>().Play();
            }
        }
        else
        {
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/CustomerServedTick").GetComponent<Animation>().Play();
            if (LevelDataManager.AllCustomerServed == true)
            {
                yield return new WaitForSeconds(0.2f);
                soundManager.StarSoundPlay();
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/StarParent/Star_2/Star_1").GetComponent<Animation>().Play();
            }
        }

        Panel_LevelCompletedPrompt.transform.FindChild("prompt/prompt_inner").gameObject.SetActive(true);
        // The outer prompt moves to x = -235 and prompt_inner moves to (485, -19.9), each over 0.5
        // s after a 0.3 s delay. setUseEstimatedTime makes LeanTween run them on unscaled time, so
        // they advance even when Time.timeScale is 0.
        LeanTween.moveLocal(Panel_LevelCompletedPrompt.transform.FindChild("prompt").gameObject, new Vector3(-235.0f, 0.0f, 0.0f), 0.5f).setEase(LeanTweenType.easeInOutExpo).setOnComplete(() => { }).setDelay(0.3f).setUseEstimatedTime(true);
        // Only this tween's completion starts LevelCompleteDelayedCondition. It has the same delay
        // and length as the outer move, so the two finish together.
        LeanTween.moveLocal(Panel_LevelCompletedPrompt.transform.FindChild("prompt/prompt_inner").gameObject, new Vector3(485.0f, -19.9f, 0.0f), 0.5f).setEase(LeanTweenType.easeInQuart).setOnComplete(() => { LevelCompleteDelayedCondition(); }).setDelay(0.3f).setUseEstimatedTime(true);
    }    

    /// <summary>
    /// Builds the cash-count timeline with delayed calls on unscaled time. Each coroutine is
    /// started by its name with one argument. With the double-tip item active, the order is:
    /// earnings at 0.1 s, expenses at 0.6 s, tip at 1.1 s, the floating loss label at 1.8 s, double
    /// tip at 2.9 s, bonus at 3.4 s, and total at 3.9 s (or total at 3.4 s with no bonus). Without
    /// the item, the tip runs at 1.1 s, the bonus at 1.6 s and the total at 2.1 s (or total at 1.6
    /// s).
    /// </summary>
    void LevelCompleteDelayedCondition()
    {
        Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels").gameObject.SetActive(true);
        LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 0.1f, () => { StartCoroutine("CountToForEarning", LevelDataManager.level_collected_cash); }).setUseEstimatedTime(true);
        LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 0.6f, () => { StartCoroutine("CountToForExpenses", LevelDataManager.level_expenses_cash); }).setUseEstimatedTime(true);
        if (StoreManagerScript.isDoubleTipInAllLevelsActive == true)
        {
            // This flag is set only on the double-tip path, and nothing in this file clears it.
            DoubleTipCountHandling = true;
            LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 1.1f, () => { StartCoroutine("CountToForProfit", LevelDataManager.level_tip_price); }).setUseEstimatedTime(true);
            // The tip is saved once, as TotalCash plus level_tip_price. TotalCash is then reloaded
            // from PlayerPrefs so the in-memory value and the saved value match before the bonus
            // is added.
            PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + LevelDataManager.level_tip_price);
            LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").transform.gameObject.SetActive(false);
            // After 1.8 s, LossLabel is reset to opaque white and placed at (320, -60). It then
            // floats up to (320, 0) over 1 s while a value tween from 1 to 0 over 1.1 s passes
            // each step to CallColorTween. When the fade ends, LossLabel is hidden and ProfitLabel
            // is shown in its place.
            LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 1.8f, () => {
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").GetComponent<UILabel>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").transform.gameObject.SetActive(true);
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").gameObject.transform.localPosition = new Vector3(320.0f, -60.0f, 0.0f);
                LeanTween.moveLocal(Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").gameObject, new Vector3(320.0f, 0.0f, 0.0f), 1.0f).setEase(LeanTweenType.linear).setOnComplete(() => { }).setUseEstimatedTime(true);

                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").GetComponent<UILabel>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                LeanTween.value(Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").gameObject, CallColorTween, 1.0f, 0.0f, 1.1f).setOnComplete(() =>
                {
                    Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").transform.gameObject.SetActive(false);
                    Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/ProfitLabel").transform.gameObject.SetActive(true);
                })
                        .setUseEstimatedTime(true);
            }).setUseEstimatedTime(true);

            LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 2.9f, () => { StartCoroutine("CountToForDoubleTip", LevelDataManager.level_tip_price); }).setUseEstimatedTime(true);



            // The bonus is granted only when all three goals are met.
            if (LevelDataManager.DayTargetCompleted == true && LevelDataManager.OnTimeCompleted == true && LevelDataManager.AllCustomerServed == true)
            {
                // The bonus is two per customer, so a level with 8 customers gives 16. The lambda
                // reads the bonus field when the delayed call fires, not when it is scheduled.
                bonus = LevelDataManager.level_Total_Customers * 2;
                LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 3.4f, () => { StartCoroutine("CountToForBonus", bonus); }).setUseEstimatedTime(true);
                PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + bonus);
                LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
                // The lambda reads LevelDataManager.TotalCash when it runs 3.9 s later, so it
                // shows the total with both the tip and the bonus added.
                LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 3.9f, () => { StartCoroutine("CountToForTotalCash", LevelDataManager.TotalCash); }).setUseEstimatedTime(true);
            }
            else
            {
                // No bonus count runs on this path, so the bonus label is set to 0 directly.
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/AllServedBonus").GetComponent<UILabel>().text = "0";
                bonus = 0;
                // Adding a zero bonus still writes Total_Cash and reloads it, so both branches
                // leave PlayerPrefs and TotalCash in the same state.
                PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + bonus);
                LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
                LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 3.4f, () => { StartCoroutine("CountToForTotalCash", LevelDataManager.TotalCash); }).setUseEstimatedTime(true);
            }
        }
        else
        {
            LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 1.1f, () => { StartCoroutine("CountToForProfit", LevelDataManager.level_tip_price); }).setUseEstimatedTime(true);
            PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + LevelDataManager.level_tip_price);
            LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
            // On this path LossLabel is hidden and nothing here shows it again.
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").transform.gameObject.SetActive(false);
            if (LevelDataManager.DayTargetCompleted == true && LevelDataManager.OnTimeCompleted == true && LevelDataManager.AllCustomerServed == true)
            {
                bonus = LevelDataManager.level_Total_Customers * 2;
                // Without the double-tip sequence the bonus comes right after the tip count, at
                // 1.6 s instead of 3.4 s, and the total follows 0.5 s later.
                LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 1.6f, () => { StartCoroutine("CountToForBonus", bonus); }).setUseEstimatedTime(true);
                PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + bonus);
                LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
                LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 2.1f, () => { StartCoroutine("CountToForTotalCash", LevelDataManager.TotalCash); }).setUseEstimatedTime(true);
            }
            else
            {
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/AllServedBonus").GetComponent<UILabel>().text = "0";
                bonus = 0;
                PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + bonus);
                LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
                LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 1.6f, () => { StartCoroutine("CountToForTotalCash", LevelDataManager.TotalCash); }).setUseEstimatedTime(true);
            }
            // Logs the saved total after the tip and the bonus have both been added.
            LevelDataManager.Logger("after bonus " + LevelDataManager.TotalCash);
        }

    }
    #endregion

    #region LEVEL FAILED TWEEN SECTION    

    /// <summary>
    /// On failure, all three ticks show as not met regardless of the level flags. The labels and
    /// buttons are hidden, and CountToForTotalCash later re-shows the button header through its
    /// failed-panel branch.
    /// </summary>
    void LevelFailedFinalTweening()
    {
        Panel_LevelFailedPrompt.transform.FindChild("prompt/AllTick/DayTargetTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[1];
        Panel_LevelFailedPrompt.transform.FindChild("prompt/AllTick/OnTimeTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[1];
        Panel_LevelFailedPrompt.transform.FindChild("prompt/AllTick/CustomerServedTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[1];
        Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels").gameObject.SetActive(false);
        Panel_LevelFailedPrompt.transform.FindChild("prompt/ButtonHeader").gameObject.SetActive(false);

        StartCoroutine(LevelFailTweenCondition());
    }
    /// <summary>
    /// Plays the three tick animations 0.5 s apart, in scaled time, with no stars. It then runs the
    /// same slide tweens as the completed path.
    /// </summary>
    IEnumerator LevelFailTweenCondition()
    {

        soundManager.LevelFailedSoundPlay();
        Panel_LevelFailedPrompt.transform.FindChild("prompt/AllTick/DayTargetTick").GetComponent<Animation>().Play();
        yield return new WaitForSeconds(0.5f);
        Panel_LevelFailedPrompt.transform.FindChild("prompt/AllTick/OnTimeTick").GetComponent<Animation>().Play();
        yield return new WaitForSeconds(0.5f);
        Panel_LevelFailedPrompt.transform.FindChild("prompt/AllTick/CustomerServedTick").GetComponent<Animation>().Play();

        Panel_LevelFailedPrompt.transform.FindChild("prompt/prompt_inner").gameObject.SetActive(true);
        LeanTween.moveLocal(Panel_LevelFailedPrompt.transform.FindChild("prompt").gameObject, new Vector3(-235.0f, 0.0f, 0.0f), 0.5f).setEase(LeanTweenType.easeInOutExpo).setOnComplete(() => { }).setDelay(0.3f).setUseEstimatedTime(true);
        // When this tween completes it calls LevelFailedDelayedCondition, mirroring how the
        // completed screen hands off to LevelCompleteDelayedCondition.
        LeanTween.moveLocal(Panel_LevelFailedPrompt.transform.FindChild("prompt/prompt_inner").gameObject, new Vector3(485.0f, -19.9f, 0.0f), 0.5f).setEase(LeanTweenType.easeInQuart).setOnComplete(() => { LevelFailedDelayedCondition(); }).setDelay(0.3f).setUseEstimatedTime(true);
    }
    #endregion
}
