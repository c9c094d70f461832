/*
 * Runs the in-level tutorial overlay and the animated number counters on the level-end panels.
 * TutUpdate moves through step codes stored in LevelDataManager.level_tutorial_value. Each step
 * repositions the arrow, box and girl of the TutorialOn overlay, and changes FoodBox draw depths
 * so the box being taught draws above the overlay. SecondTutForRefill handles the refill lesson
 * the same way and also freezes game time. The CountTo coroutines each count a label up to a
 * target over the shared duration, writing to the completed or failed panel chosen by
 * LevelCompletedOrNot. Afterwards the earning and bonus counters add their targets to saved
 * achievement arrays, and the cash counter reveals the end-panel buttons.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public partial class NewGamePlay2 : MonoBehaviour
{

    /// <summary>
    /// Reacts to the current tutorial step code and rewrites it in the same call, so each branch
    /// fires once per value. Values below 1 are the first-time setup steps. A value of 10 closes
    /// the instruction box. A value of 20 hands off to TutFirstFoodBox. Any other value leaves
    /// everything unchanged.
    /// </summary>
    private void TutUpdate()
    {
        if (LevelDataManager.level_tutorial_value < 1)
        {
            if (LevelDataManager.level_tutorial_value == -1) // -1 tutorial for the first time, -2 is set so that when tutorial completes, clock can start
            {
                // The value is rewritten before anything else, so later calls skip this branch.
                LevelDataManager.level_tutorial_value = -2;
                // TutCount is only set here. It is read by other members of the class.
                TutCount = 6;
            }
            else if (LevelDataManager.level_tutorial_value == -3)
            {
                // Moving to -4 at once stops the 3-second delayed call below from being scheduled
                // again on the next call while it is still waiting.
                LevelDataManager.level_tutorial_value = -4;
                // The delayed call is tied to the TutorialOn object, and its body runs 3 seconds
                // later, not now.
                LeanTween.delayedCall(TutorialOn.gameObject, 3f, () =>
                {

                    // Restarts the level timer so the clock runs while the first instruction is
                    // shown.
                    TimerBar.GetComponent<NewTimerScript>().StopTimer = false;
                    // Only FoodBox[1] gets CurrentFoodLayer. Its number base and label get 37 and
                    // 40, while the other two boxes drop to 22 and 23, so only the bun base box
                    // draws above the overlay.
                    FoodBox[0].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
                    FoodBox[1].GetComponent<UI2DSprite>().depth = CurrentFoodLayer;
                    FoodBox[2].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
                    FoodBox[0].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
                    FoodBox[0].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;
                    FoodBox[1].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 37;
                    FoodBox[1].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 40;
                    FoodBox[2].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
                    FoodBox[2].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;
                    // A fully opaque background, where the step-10 branch uses alpha 0.2. This
                    // hides the rest of the scene while the instruction is shown.
                    TutorialOn.transform.FindChild("Bg").GetComponent<UI2DSprite>().color = new Color(1, 1, 1, 1);
                    TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-335, 0, 0);
                    TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, -20);
                    TutorialOn.transform.FindChild("ArrowParent").transform.localScale = new Vector3(1, 1, 1);
                    TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
                    TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
                    // The box and girl are switched on just above, so the slide-in tween runs on
                    // active objects.
                    TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, true);
                    LevelDataManager.Logger("hello this is number fourteen");
                    TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = "Tap on the bun base to place it on mixing board.";
                    TutorialOn.SetActive(true);

                    // The current customer may not exist yet. When it does, its Mood timer is
                    // paused so the customer's patience does not drain during the instruction.
                    if (newCustomer != null)
                    {
                        newCustomer.transform.FindChild("Parent").gameObject.transform.FindChild("Mood").GetComponent<MoodScript>().PauseTimer();
                    }
                }
                );
            }
        }

        // Step 10 closes the instruction. The box and girl are hidden and the background fades to
        // alpha 0.2, but TutorialOn itself stays active with the arrow moved to (480, 166), so
        // only the pointer remains.
        if (LevelDataManager.level_tutorial_value == 10)
        {
            // The step code is reset to 0 first, so this branch runs only once for each time the
            // code is set to 10.
            LevelDataManager.level_tutorial_value = 0;
            TimerBar.GetComponent<NewTimerScript>().StopTimer = false;
            TutorialOn.transform.FindChild("Bg").GetComponent<UI2DSprite>().color = new Color(1, 1, 1, 0.2f);
            TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
            TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(480, 166, 0);
            TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(false);
            TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(false);
            // With false, this only snaps the box and girl back to their offscreen start
            // positions, so the next slide-in starts from the same place.
            TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, false);
            TutorialOn.SetActive(true);
        }
        else if (LevelDataManager.level_tutorial_value == 20)
        {
            // The value is cleared before the call, so TutFirstFoodBox runs once for each time the
            // code is set to 20.
            LevelDataManager.level_tutorial_value = 0;
            TutFirstFoodBox();
        }
    }

    /// <summary>
    /// Passes the customer's customerNeeds plus one to the RecipeItemFromCharScript handler on the
    /// scene object named RecipeController, then hides the tutorial customer collider. With no
    /// current customer, nothing happens.
    /// </summary>
    private void TutRecipeScriptMethod()
    {
        if (newCustomer != null)
        {
            // GameObject.Find searches the scene by name on every call, so an object named
            // RecipeController must exist when this runs.
            GameObject.Find("RecipeController").SendMessage("RecipeItemFromCharScript", (newCustomer.GetComponent<charScript>().customerNeeds + 1));
            TutorialOn.transform.FindChild("TutCusCollider").gameObject.SetActive(false);
        }

    }

    //for the first time tutorial template
    private void TweenForTutBoxAndGirl(GameObject tutBox, GameObject tutgirl, bool isActive)
    {
        // Each element starts offscreen and slides in over 0.15 s. The box starts at y 800 and
        // moves to y 322. The girl starts at x 1300 and moves to x 446.
        if (isActive)
        {
            tutBox.gameObject.transform.localPosition = new Vector3(15, 800, 0);
            // setUseEstimatedTime(true) makes the tween run on real time, so it still plays while
            // SecondTutForRefill has set Time.timeScale to 0.
            LeanTween.moveLocalY(tutBox.gameObject, 322, 0.15f).setEase(LeanTweenType.easeInOutExpo).setOnComplete(() =>
            {
                // When the tween finishes, the box is snapped to its exact final position, so it
                // does not end slightly off from easing rounding.
                tutBox.gameObject.transform.localPosition = new Vector3(15, 322, 0);

            }).setDelay(0).setUseEstimatedTime(true);
            tutgirl.gameObject.transform.localPosition = new Vector3(1300, -325, 0);
            LeanTween.moveLocalX(tutgirl.gameObject, 446, 0.15f).setEase(LeanTweenType.easeInOutExpo).setOnComplete(() =>
            {
                tutgirl.gameObject.transform.localPosition = new Vector3(446, -325, 0);

            }).setDelay(0).setUseEstimatedTime(true);
        }
        else
        {
            // When hiding, there is no tween. Both elements jump straight back to their offscreen
            // start positions.
            tutBox.gameObject.transform.localPosition = new Vector3(15, 800, 0);
            tutgirl.gameObject.transform.localPosition = new Vector3(1300, -325, 0);
        }
    }

    /// <summary>
    /// Same as TweenForTutBoxAndGirl, except the box stops at y 165 instead of y 322, placing it
    /// lower on the screen.
    /// </summary>
    private void SecondTweenForTutBoxAndGirl(GameObject tutBox, GameObject tutgirl, bool isActive)
    {
        if (isActive)
        {
            tutBox.gameObject.transform.localPosition = new Vector3(15, 800, 0);
            LeanTween.moveLocalY(tutBox.gameObject, 165, 0.15f).setEase(LeanTweenType.easeInOutExpo).setOnComplete(() =>
            {
                tutBox.gameObject.transform.localPosition = new Vector3(15, 165, 0);

            }).setDelay(0).setUseEstimatedTime(true);
            tutgirl.gameObject.transform.localPosition = new Vector3(1300, -325, 0);
            LeanTween.moveLocalX(tutgirl.gameObject, 446, 0.15f).setEase(LeanTweenType.easeInOutExpo).setOnComplete(() =>
            {
                tutgirl.gameObject.transform.localPosition = new Vector3(446, -325, 0);

            }).setDelay(0).setUseEstimatedTime(true);
        }
        else
        {
            tutBox.gameObject.transform.localPosition = new Vector3(15, 800, 0);
            tutgirl.gameObject.transform.localPosition = new Vector3(1300, -325, 0);
        }
    }

    //secondSectutorial
    private void SecondTutForRefill(int whichFoodBox)
    {
        // Runs only while the first tutorial code is 1 and the second one is 0. Nothing here
        // changes either value, so this method shows the prompt again on every call until other
        // code advances them.
        if (LevelDataManager.level_tutorial_value == 1 && LevelDataManager.second_level_tutorial_value == 0)
        {
            // The chosen box index is stored before the switch, even for values other than 0, 1 or
            // 2. Those values match no case and show nothing.
            SecTutWhichFoodBox = whichFoodBox;
            switch (whichFoodBox)
            {
                case 0:
                    //foodbox[0] top bun tutorial / food button[3]
                    FoodBox[0].GetComponent<UI2DSprite>().depth = CurrentFoodLayer;
                    // In each case, one chosen box gets CurrentFoodLayer and number depths 37 and
                    // 40. The other two get ActualFoodLayer and 22 and 23, so only the empty box
                    // draws above the overlay.
                    FoodBox[1].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
                    FoodBox[2].GetComponent<UI2DSprite>().depth = ActualFoodLayer;

                    FoodBox[0].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 37;
                    FoodBox[0].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 40;
                    FoodBox[1].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
                    FoodBox[1].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;
                    FoodBox[2].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
                    FoodBox[2].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;

                    TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
                    TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(100, -185, 0);
                    TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
                    TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);

                    LevelDataManager.Logger("hello 8");
                    TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = "Bun top for burger has been consumed.Tap here to stock more.";
                    TutorialOn.SetActive(true);
                    // Setting Time.timeScale to 0 freezes time-scaled gameplay until something
                    // restores it. The box and girl tweens still play because they use estimated
                    // (real) time.
                    Time.timeScale = 0;
                    // Raises food button 3 to depth 26 so the player can see the button the prompt
                    // points to.
                    AllButtons[3].GetComponent<UI2DSprite>().depth = 26;

                    TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, true);


                    break;
                case 1:
                    //foodbox[1] bun base tutorial / food button[3]
                    FoodBox[0].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
                    FoodBox[1].GetComponent<UI2DSprite>().depth = CurrentFoodLayer;
                    FoodBox[2].GetComponent<UI2DSprite>().depth = ActualFoodLayer;

                    FoodBox[0].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
                    FoodBox[0].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;
                    FoodBox[1].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 37;
                    FoodBox[1].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 40;
                    FoodBox[2].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
                    FoodBox[2].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;

                    TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
                    TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(100, -185, 0);
                    TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
                    TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);

                    LevelDataManager.Logger("hello 9");
                    TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = "Bun base for burger has been consumed.Tap here to stock more.";
                    TutorialOn.SetActive(true);
                    Time.timeScale = 0;
                    AllButtons[3].GetComponent<UI2DSprite>().depth = 26;

                    TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, true);

                    break;
                case 2:
                    //foodbox[2] omelette tutorial / food button[3]
                    FoodBox[0].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
                    FoodBox[1].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
                    FoodBox[2].GetComponent<UI2DSprite>().depth = CurrentFoodLayer;

                    FoodBox[0].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
                    FoodBox[0].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;
                    FoodBox[1].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
                    FoodBox[1].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;
                    FoodBox[2].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 37;
                    FoodBox[2].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 40;

                    TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
                    TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(100, -185, 0);
                    TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
                    TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);

                    LevelDataManager.Logger("hello 10");
                    TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = "Omelette for burger has been consumed.Tap here to stock more.";
                    TutorialOn.SetActive(true);
                    Time.timeScale = 0;
                    AllButtons[3].GetComponent<UI2DSprite>().depth = 26;

                    TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject, true);


                    break;
            }
        }

    }

    /// <summary>
    /// Counts the Earning label from 0 to target over duration seconds, one step per frame. It then
    /// adds target to achievement slots 6, 7 and 8 and to a saved running total, and submits that
    /// total.
    /// </summary>
    IEnumerator CountToForEarning(int target)
    {
        if (target > 0)
        {
            SoundManager.DPlayMusicInstance("ScoreCount_1", false, false, 1f, 1);
        }

        int score = 0;
        int start = score;

        // Timer advances by each frame's deltaTime. If duration is 0 or less, the loop is skipped
        // and the label jumps straight to target.
        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progress = timer / duration;
            // Example: with duration 2 and target 500, at timer 0.5 the progress is 0.25, so
            // (int)Mathf.Lerp(0, 500, 0.25) = 125.
            score = (int)Mathf.Lerp(start, target, progress);
            // A LevelCompletedOrNot value of 2 selects the completed panel. Any other value
            // selects the failed panel.
            if (LevelCompletedOrNot == 2)
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/Earning").GetComponent<UILabel>().text = score.ToString();
            else
                Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/Earning").GetComponent<UILabel>().text = score.ToString();

            yield return null;
        }
        // The loop ends with progress just under 1, so the final value is set here to make sure
        // the label shows exactly target.
        score = target;
        if (target > 0)
        {
            SoundManager.StopMusic("ScoreCount_1");
        }
        if (LevelCompletedOrNot == 2)
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/Earning").GetComponent<UILabel>().text = score.ToString();
        else
            Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/Earning").GetComponent<UILabel>().text = score.ToString();

        //for achievements

        if (LevelDataManager.ValueArray[6] >= 0 && LevelDataManager.ValueArray[6] < 10000)
        {
            // A slot is only increased while it lies in [0, 10000). Example: 9900 plus 300 gives
            // 10200, and later calls skip slot 6 from then on.
            LevelDataManager.ValueArray[6] += target;
            // After each slot changes, the whole array is saved back to PlayerPrefs along with its
            // parallel AchiMentValueArray.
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

        // The first earning creates the saved key. Later earnings add to it, so the submitted
        // score is the total across all play sessions, not this level's earning.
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
    /// Counts the Expenses label from 0 to target in the same way as the earning counter, but
    /// changes no saved state.
    /// </summary>
    IEnumerator CountToForExpenses(int target)
    {
        if (target > 0)
        {
            SoundManager.DPlayMusicInstance("ScoreCount_2", false, false, 1f, 1);
        }

        int score = 0;
        int start = score;

        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progress = timer / duration;
            score = (int)Mathf.Lerp(start, target, progress);
            if (LevelCompletedOrNot == 2)
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/Expenses").GetComponent<UILabel>().text = score.ToString();
            else
                Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/Expenses").GetComponent<UILabel>().text = score.ToString();

            yield return null;
        }
        score = target;
        if (target > 0)
        {
            SoundManager.StopMusic("ScoreCount_2");
        }
        if (LevelCompletedOrNot == 2)
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/Expenses").GetComponent<UILabel>().text = score.ToString();
        else
            Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/Expenses").GetComponent<UILabel>().text = score.ToString();

    }

    /// <summary>
    /// Counts profit from 0 to target. On the completed panel the value goes to ProfitLabel, and on
    /// the failed panel it goes to LossLabel.
    /// </summary>
    IEnumerator CountToForProfit(int target)
    {
        LevelDataManager.Logger("for profit");
        if (target > 0)
        {
            SoundManager.DPlayMusicInstance("ScoreCount_3", false, false, 1f, 1);
        }

        int score = 0;
        int start = score;

        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progress = timer / duration;
            score = (int)Mathf.Lerp(start, target, progress);

            if (LevelCompletedOrNot == 2)
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/ProfitLabel").GetComponent<UILabel>().text = score.ToString();
            else
                Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").GetComponent<UILabel>().text = score.ToString();
            yield return null;
        }
        score = target;
        if (target > 0)
        {
            SoundManager.StopMusic("ScoreCount_3");
        }
        if (LevelCompletedOrNot == 2)
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/ProfitLabel").GetComponent<UILabel>().text = score.ToString();
        else
            Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/LossLabel").GetComponent<UILabel>().text = score.ToString();

    }

    /// <summary>
    /// Counts the AllServedBonus label from 0 to target, then adds target to achievement slot 9
    /// while that slot is in [0, 200).
    /// </summary>
    IEnumerator CountToForBonus(int target)
    {

        if (target > 0)
        {
            SoundManager.DPlayMusicInstance("ScoreCount_4", false, false, 1f, 1);
        }

        int score = 0;
        int start = score;

        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progress = timer / duration;
            score = (int)Mathf.Lerp(start, target, progress);
            if (LevelCompletedOrNot == 2)
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/AllServedBonus").GetComponent<UILabel>().text = score.ToString();
            else
                Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/AllServedBonus").GetComponent<UILabel>().text = score.ToString();
            yield return null;
        }
        score = target;
        if (target > 0)
        {
            SoundManager.StopMusic("ScoreCount_4");
        }
        if (LevelCompletedOrNot == 2)
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/AllServedBonus").GetComponent<UILabel>().text = score.ToString();
        else
            Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/AllServedBonus").GetComponent<UILabel>().text = score.ToString();

        //for achievements

        if (LevelDataManager.ValueArray[9] >= 0 && LevelDataManager.ValueArray[9] < 200)
        {
            LevelDataManager.ValueArray[9] += target;
            PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
            LevelDataManager.AchiMentValueArray[9] += target;
            PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);


        }
    }

    /// <summary>
    /// Counts the cash total from its current on-screen value up to target. It then sets up the
    /// end-panel buttons, depending on whether this is the first completed tutorial.
    /// </summary>
    IEnumerator CountToForExtraTotalCash(int target)
    {

        if (target > 0)
        {
            SoundManager.DPlayMusicInstance("ScoreCount_5", false, false, 1f, 2);
        }

        int score = 0;
        // The start value always comes from the completed panel's CashInCounter label, even when
        // the failed panel is the one being updated. Convert.ToInt32 throws if that text is not an
        // integer.
        int start = Convert.ToInt32(Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text);

        // This assigns the class-wide duration, so every counter started after this one also runs
        // for 1 second.
        duration = 1f;
        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progress = timer / duration;
            // Example: with start 300 and target 800, at progress 0.5 the label shows 550.
            score = (int)Mathf.Lerp(start, target, progress);
            if (LevelCompletedOrNot == 2)
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text = score.ToString();
            else
                Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text = score.ToString();
            yield return null;
        }
        score = target;
        if (target > 0)
        {
            SoundManager.StopMusic("ScoreCount_5");
        }
        if (LevelCompletedOrNot == 2)
        {
            Panel_LevelCompletedPrompt.transform.FindChild("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text = score.ToString();

            // When TutorialCompleteFirstTime is 0, the normal button row is shown. The tip button
            // is hidden while double tips are active, and the profit button is hidden when no
            // rewarded video is available. The profit button is never re-enabled here.
            if (TutorialCompleteFirstTime == 0)
            {
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader").gameObject.SetActive(true);

                if (StoreManagerScript.isDoubleTipInAllLevelsActive)
                    Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/TipButton").gameObject.SetActive(false);
                else
                    Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/TipButton").gameObject.SetActive(true);


                if (!AdsManager.hasRewardedVideo)
                    Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/ProfitButton").gameObject.SetActive(false);
            }
            else
            {
                // Otherwise the header is shown but its next, replay, profit and tip buttons are
                // all hidden.
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader").gameObject.SetActive(true);
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/NextButton").gameObject.SetActive(false);
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/ReplayButton").gameObject.SetActive(false);
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/ProfitButton").gameObject.SetActive(false);
                Panel_LevelCompletedPrompt.transform.FindChild("prompt/ButtonHeader/TipButton").gameObject.SetActive(false);

            }
        }
        else
        {
            // On the failed panel the header is shown without changing any individual buttons.
            Panel_LevelFailedPrompt.transform.FindChild("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text = score.ToString();
            Panel_LevelFailedPrompt.transform.FindChild("prompt/ButtonHeader").gameObject.SetActive(true);
        }
    }

}
