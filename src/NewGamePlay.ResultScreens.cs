/*
 * Runs the end-of-level result screens for a completed or failed level: it plays tick and star
 * animations, slides the prompt panel into view, then counts the cash figures up on their labels.
 * For a completed level, LevelCompleteFinalTweening sets the tick sprites and starts
 * LevelCompleteTweenCondition. Its slide-in tween then calls LevelCompleteDelayedCondition, which
 * schedules the counting coroutines by name at fixed offsets and writes the new Total_Cash to
 * PlayerPrefs. CountToForTotalCash runs last and reveals the button header. For a failed level,
 * LevelFailedFinalTweening and LevelFailTweenCondition do the same with every tick wrong and no
 * stars. LevelCompletedOrNot == 2 picks the completed panel over the failed one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class NewGamePlay : MonoBehaviour
{
    /// <summary>
    /// Counts a label from 0 up to target over one second, then shows the buttons and updates the
    /// achievement counters in PlayerPrefsX. It runs as the last counter on both screens, and its
    /// target is read from LevelDataManager.TotalCash when its delayed call fires.
    /// </summary>
    IEnumerator CountToForTotalCash(int target)
    {
        if (target > 0)
        {
            // No count sound plays when the total is 0 or below, and the matching StopMusic below
            // is skipped on the same test.
            SoundManager.DPlayMusicInstance("ScoreCount_5", false);
        }

        int score = 0;
        int start = score;
        // duration is a class field, so this overwrites any value another counter left there.
        duration = 1f;
        float timer = 0f; // Init timer

        // Mathf.Lerp clamps progress to 0..1 and the int cast truncates. For target 500 at timer
        // 0.25, the label shows 125. The first frame always shows 0.
        while (timer < duration)
        {
            float progress = timer / duration; // 0-1 progress of the animation

            score = (int)Mathf.Lerp(start, target, progress); // Update score based on progress of time

            if (LevelCompletedOrNot == 2)
            {
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text = score.ToString();
            }
            else
            {
                Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text = score.ToString();
            }
            yield return null;

            // The timer advances after the yield, so a frame's delta only counts toward the next
            // label value.
            timer += Time.deltaTime; // Update timer
        }

        // The loop exits as soon as timer reaches duration, so the last value it showed is usually
        // below target. This sets the exact figure for the final label write.
        score = target; // Just in case the loop finishes before target is reached
        if (target > 0)
        {
            SoundManager.StopMusic("ScoreCount_5");
        }

        if (LevelCompletedOrNot == 2)
        {
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text = score.ToString();

            // A value of 0 means a normal level: the header appears with its buttons, and only the
            // tip and profit buttons are switched by store and ad state.
            if (TutorialCompleteFirstTime == 0)
            {
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader").gameObject.SetActive(true);

                // While the store's double tip is active the tip button is hidden, because that
                // tip was already added in LevelCompleteDelayedCondition.
                if (StoreManagerScript.isDoubleTipInAllLevelsActive)
                {
                    Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/TipButton").gameObject.SetActive(false);
                }
                else
                {
                    Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/TipButton").gameObject.SetActive(true);
                }
                // The profit button is only hidden here and never shown, so it keeps whatever
                // active state the prefab or earlier code gave it.
                if (AdsManager.hasRewardedVideo == false)
                {
                    Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/ProfitButton").gameObject.SetActive(false);
                }
            }
            else
            {
                // On the tutorial run the header is shown but all four of its buttons are hidden.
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

        if (LevelCompletedOrNot == 2)
        {

            // Slot 14 counts consecutive completed levels where served-without-loss reached the
            // level's customer total. It only moves while it is between 0 and 4. An ended level
            // adds 1, and any other completed level resets it to 0.
            if (LevelDataManager.ServeCustomerWithoutAnyLose >= LevelDataManager.level_Total_Customers)
            {
                if (LevelDataManager.ValueArray[14] >= 0 && LevelDataManager.ValueArray[14] < 5)
                {
                    LevelDataManager.ValueArray[14]++;
                    // Each change is written at once to both arrays under their own PlayerPrefsX
                    // keys, so the two stay in step.
                    PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
                    LevelDataManager.AchiMentValueArray[14]++;
                    PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
                }
            }
            else
            {
                if (LevelDataManager.ValueArray[14] >= 0 && LevelDataManager.ValueArray[14] < 5)
                {                    
                    LevelDataManager.ValueArray[14] = 0;
                    PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
                    LevelDataManager.AchiMentValueArray[14] = 0;
                    PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
                }
            }

            // Slot 26 is reset to 0 on any completed level while it is between 0 and 2. A value of
            // 3 or more is left as it is.
            if (LevelDataManager.ValueArray[26] >= 0 && LevelDataManager.ValueArray[26] < 3)
            {
                LevelDataManager.ValueArray[26] = 0;
                PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
                LevelDataManager.AchiMentValueArray[26] = 0;
                PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
            }
        }
        else
        {
            // On a failed level, slot 26 climbs by one per failure until it reaches 3, and then
            // stops changing.
            if (LevelDataManager.ValueArray[26] >= 0 && LevelDataManager.ValueArray[26] < 3)
            {               
                LevelDataManager.ValueArray[26]++;
                PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
                LevelDataManager.AchiMentValueArray[26]++;
                PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
            }
        }

        // Incremented once per finished result screen, whether the level was completed or failed.
        AdsManager.showFullAddCounter++;
    }

    void submit_score(int get_score)
    {
    }

    /// <summary>
    /// Plays the default clip of the Animation on MoneyIcon.
    /// </summary>
    void CallMoneyScale()
    {
        MoneyIcon.GetComponent<Animation>().Play();
    }

    //--------tweening---------

    void LevelCompleteFinalTweening()
    {
        // RightOrWrong[0] is the sprite for a met condition and RightOrWrong[1] for an unmet one.
        // Only the four combinations with DayTargetCompleted true are matched. When it is false,
        // no tick sprite is assigned and the three keep their current sprites.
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
        }
        else
        {
            // On the tutorial run all three ticks show as met, whatever the flags say.
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/DayTargetTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[0];
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/OnTimeTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[0];
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/CustomerServedTick").GetComponent<UI2DSprite>().sprite2D = RightOrWrong[0];
        }
        // The labels and the button header are hidden before the animations. The labels come back
        // in LevelCompleteDelayedCondition, and the header comes back at the end of
        // CountToForTotalCash.
        Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels").gameObject.SetActive(false);
        Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader").gameObject.SetActive(false);
        StartCoroutine(LevelCompleteTweenCondition());
    }
    /// <summary>
    /// Animates the ticks and stars one after another in 0.2 s steps of scaled time, then slides
    /// the prompt in. When the slide ends, it hands off to LevelCompleteDelayedCondition.
    /// </summary>
    IEnumerator LevelCompleteTweenCondition()
    {
        LevelDataManager.Logger("LevelDataManager.DayTargetCompleted " + LevelDataManager.DayTargetCompleted);
        LevelDataManager.Logger("LevelDataManager.OnTimeCompleted " + LevelDataManager.OnTimeCompleted);
        LevelDataManager.Logger("LevelDataManager.AllCustomerServed " + LevelDataManager.AllCustomerServed);

        soundManager.LevelCompleteSoundPlay();

        Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/DayTargetTick").GetComponent<Animation>().Play();
        yield return new WaitForSeconds(0.2f);
        // Star 1 only plays when the day target was met. The OnTime tick plays either way, 0.2 s
        // later when the star played.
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
        // With all three flags true this plays stars 2 and 3. With day target and on time met
        // only, it plays star 2 alone.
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
            // Here on time was missed, so a served-all result earns the star 2 slot rather than
            // star 3.
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllTick/CustomerServedTick").GetComponent<Animation>().Play();

            if (LevelDataManager.AllCustomerServed == true)
            {
                yield return new WaitForSeconds(0.2f);
                soundManager.StarSoundPlay();
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/StarParent/Star_2/Star_1").GetComponent<Animation>().Play();
            }
        }

        // prompt_inner is activated before it is tweened, so its slide is visible.
        Panel_LevelCompletedPrompt.transform.FindChild("prompt/prompt_inner").gameObject.SetActive(true);
            // Both slides wait 0.3 s, run for 0.5 s and ignore Time.timeScale. They start
            // together, and only the inner slide's completion continues the chain.
            LeanTween.moveLocal(Panel_LevelCompletedPrompt.transform.FindChild("prompt").gameObject, new Vector3(-235f, 0f, 0f), 0.5f).setEase(LeanTweenType.easeInOutExpo).setOnComplete(() =>
        {
        }).setDelay(0.3f).setUseEstimatedTime(true);
            LeanTween.moveLocal(Panel_LevelCompletedPrompt.transform.FindChild("prompt/prompt_inner").gameObject, new Vector3(485f, -19.9f, 0f), 0.5f).setEase(LeanTweenType.easeInQuart).setOnComplete(() =>
            {
                LevelCompleteDelayedCondition();
            }).setDelay(0.3f).setUseEstimatedTime(true);
        }

    /// <summary>
    /// Shows the labels and schedules the counters on Panel_LevelCompletedPrompt's timeline:
    /// earnings at 0.1 s, expenses at 0.6 s and profit at 1.1 s, then the bonus and total later.
    /// The TotalCash changes are written to PlayerPrefs at once, before any counter has run.
    /// </summary>
    void LevelCompleteDelayedCondition()
    {
        Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels").gameObject.SetActive(true);
        // The coroutines are started by name, so each name must match an IEnumerator method on
        // this class taking one argument.
        LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 0.1f, () =>
            {
                StartCoroutine("CountToForEarning", LevelDataManager.level_collected_cash);
            }).setUseEstimatedTime(true);
          LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 0.6f, () =>
            {
                StartCoroutine("CountToForExpenses", LevelDataManager.level_expenses_cash);
            }).setUseEstimatedTime(true);

        if (StoreManagerScript.isDoubleTipInAllLevelsActive)
        {
            // Flags the double-tip count for the counting coroutines that read it. The tip is
            // added to TotalCash once here.
            DoubleTipCountHandling = true;
            LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 1.1f, () =>
                {
                    StartCoroutine("CountToForProfit", LevelDataManager.level_tip_price);
                }).setUseEstimatedTime(true);

            // Writes the new total to PlayerPrefs and reads it back, so TotalCash always equals
            // the stored Total_Cash. For TotalCash 300 and tip 40 it becomes 340.
            PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + LevelDataManager.level_tip_price);
            LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").transform.gameObject.SetActive(false);

            // At 1.8 s the loss label is reused as a rising caption. It is reset to opaque white
            // at (320, -60) and moves to (320, 0) over 1 s. Meanwhile CallColorTween receives a
            // value that goes from 1 to 0 over 1.1 s. When that fade ends, the label is hidden and
            // ProfitLabel is shown.
            LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 1.8f, () =>
            {
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").GetComponent<UILabel>().color = new Color(1f, 1f, 1f, 1f);
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").transform.gameObject.SetActive(true);
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").transform.gameObject.transform.localPosition = new Vector3(320f, -60f, 0f);
                LeanTween.moveLocal(Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").gameObject, new Vector3(320f, 0f, 0f), 1f).setEase(LeanTweenType.linear).setOnComplete(() =>
                {
                }).setUseEstimatedTime(true);
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").GetComponent<UILabel>().color = new Color(1f, 1f, 1f, 1f);
                LeanTween.value(Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").gameObject, CallColorTween, 1f, 0f, 1.1f).setOnComplete(() =>
                {
                    Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").transform.gameObject.SetActive(false);
                    Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/ProfitLabel").transform.gameObject.SetActive(true);
                }).setUseEstimatedTime(true);
            }).setUseEstimatedTime(true);

            // The double tip counts at 2.9 s, after the caption fade, using the same
            // level_tip_price as the profit count.
            LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 2.9f, () =>
            {
                StartCoroutine("CountToForDoubleTip", LevelDataManager.level_tip_price);
            }).setUseEstimatedTime(true);

            if (LevelDataManager.DayTargetCompleted && LevelDataManager.OnTimeCompleted && LevelDataManager.AllCustomerServed)
            {
                // The bonus is 2 per customer, so a level with 8 customers gives 16. bonus is a
                // field read when the 3.4 s call fires, not when it is scheduled.
                bonus = LevelDataManager.level_Total_Customers * 2;

                LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 3.4f, () =>
                {
                    StartCoroutine("CountToForBonus", bonus);
                }).setUseEstimatedTime(true);

                PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + bonus);
                LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");

                // The total counts last, at 3.9 s. The lambda reads LevelDataManager.TotalCash
                // when it fires, so it shows the value with both tip and bonus added.
                LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 3.9f, () =>
                {
                    StartCoroutine("CountToForTotalCash", LevelDataManager.TotalCash);
                }).setUseEstimatedTime(true);
            }
            else
            {
                // Without a full three-tick result, the bonus label is set straight to 0 with no
                // count. The total then moves up to 3.4 s, the slot the bonus count would have
                // used.
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/AllServedBonus").GetComponent<UILabel>().text = "0";
                bonus = 0;
                // Adding a bonus of 0 still rewrites Total_Cash, so both branches leave
                // PlayerPrefs and TotalCash in the same state.
                PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + bonus);
                LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");

                LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 3.4f, () =>
                {
                    StartCoroutine("CountToForTotalCash", LevelDataManager.TotalCash);
                }).setUseEstimatedTime(true);
            }
        }
        else
        {
            // Without double tip there is no caption or second tip count, so the bonus and total
            // each come 1.8 s earlier than in the branch above.
            LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 1.1f, () =>
                {
                    StartCoroutine("CountToForProfit", LevelDataManager.level_tip_price);
                }).setUseEstimatedTime(true);
            PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + LevelDataManager.level_tip_price);
            LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");

            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").transform.gameObject.SetActive(false);

            // Same bonus rule as the double-tip branch: 2 per customer, applied only when all
            // three flags are true.
            if (LevelDataManager.DayTargetCompleted && LevelDataManager.OnTimeCompleted && LevelDataManager.AllCustomerServed)
            {
                bonus = LevelDataManager.level_Total_Customers * 2;

                LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 1.6f, () =>
                {
                    StartCoroutine("CountToForBonus", bonus);
                }).setUseEstimatedTime(true);

                PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + bonus);
                LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");

                LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 2.1f, () =>
                {
                    StartCoroutine("CountToForTotalCash", LevelDataManager.TotalCash);
                }).setUseEstimatedTime(true);
            }
            else
            {
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/AllServedBonus").GetComponent<UILabel>().text = "0";
                bonus = 0;
                PlayerPrefs.SetInt("Total_Cash", LevelDataManager.TotalCash + bonus);
                LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");

                LeanTween.delayedCall(Panel_LevelCompletedPrompt.gameObject, 1.6f, () =>
                {
                    StartCoroutine("CountToForTotalCash", LevelDataManager.TotalCash);
                }).setUseEstimatedTime(true);
            }

            // Logs the TotalCash already saved. The counters may still be running at this point.
            LevelDataManager.Logger("after bonus " + LevelDataManager.TotalCash);
        }
    }

    /// <summary>
    /// Marks all three ticks unmet, hides the labels and the button header, and starts the fail
    /// animation. The header comes back at the end of CountToForTotalCash.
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
    /// Plays the three tick animations 0.5 s apart in scaled time with no stars. It then runs the
    /// same two slides as the completed screen, and calls LevelFailedDelayedCondition when the
    /// inner slide finishes.
    /// </summary>
    IEnumerator LevelFailTweenCondition()
    {
        soundManager.LevelFailedSoundPlay();
        Panel_LevelFailedPrompt.transform.FindChild("prompt/AllTick/DayTargetTick").GetComponent<Animation>().Play();
        yield return new WaitForSeconds(0.5f);
        Panel_LevelFailedPrompt.transform.FindChild("prompt/AllTick/OnTimeTick").GetComponent<Animation>().Play();
        yield return new WaitForSeconds(0.5f);
        Panel_LevelFailedPrompt.transform.FindChild("prompt/AllTick/CustomerServedTick").GetComponent<Animation>().Play();

        // prompt_inner is activated before it is tweened, matching the completed screen.
        Panel_LevelFailedPrompt.transform.FindChild("prompt/prompt_inner").gameObject.SetActive(true);
        LeanTween.moveLocal(Panel_LevelFailedPrompt.transform.FindChild("prompt").gameObject, new Vector3(-235f, 0f, 0f), 0.5f).setEase(LeanTweenType.easeInOutExpo).setOnComplete(() =>
        {
        }).setDelay(0.3f).setUseEstimatedTime(true);

        LeanTween.moveLocal(Panel_LevelFailedPrompt.transform.FindChild("prompt/prompt_inner").gameObject, new Vector3(485f, -19.9f, 0f), 0.5f).setEase(LeanTweenType.easeInQuart).setOnComplete(() =>
        {
            LevelFailedDelayedCondition();
        }).setDelay(0.3f).setUseEstimatedTime(true);
    }
}
