/*
 * Pays out a served seat and runs the scripted tutorial, with tweened UI feedback for both.
 * CoinsOnTableStartFromHere shows a coin at a seat and flies it to a fixed point. When that flight
 * ends, it adds the award to the cash stored in PlayerPrefs, copies the total into
 * LevelDataManager.TotalCash and the money label, and floats and fades a tip label when a tip is
 * given. TutStart opens the tutorial on level tutorial value 0, sets TutCount to -3 and freezes
 * scaled time. Each later OnTutorial call matches TutCount, shows the next message, moves the
 * arrow, and sets the next TutCount and Time.timeScale. TutFirstFoodBox brings the first food box
 * above the other two with sprite depths for its own tutorial step.
 */
using System.Collections;
using UnityEngine;

public partial class NewGamePlay : MonoBehaviour
{
  /// <summary>
  /// Handles seat indices 0 to 5 the same way, apart from the coin's start height. Any other index
  /// matches no case and only reaches the log at the end. Cash is credited inside the coin tween's
  /// completion callback, about 0.6 s after the call (0.1 s delay plus 0.5 s flight), not at call
  /// time.
  /// </summary>
  public void CoinsOnTableStartFromHere(int whichseatIndex, int countAward, int tipAward)
  {
    switch (whichseatIndex)
    {
      case 0:
        // The coin for a seat starts at that seat's x. Seat 0 uses y 50, the same as seat 5; seats
        // 1, 3 and 4 use 35 and seat 2 uses 45.
        CoinsOnTable[0].SetActive(true);
        soundManager.CoinCollectSoundPlay();
        CoinsOnTable[0].transform.localPosition = new Vector3(seatPositions[0].x, 50, 0);
        // Every seat's coin flies to the same local point (-400, 335), so all payouts converge on
        // one spot.
        LeanTween.moveLocal(CoinsOnTable[0].gameObject, new Vector3(-400, 335, 0), 0.5f)
          .setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
          {
            // The total is read back from PlayerPrefs at completion time, not captured at call
            // time. Two overlapping payouts therefore stack: with 100 stored and two awards of 20,
            // the first callback writes 120 and the second 140. GetInt returns 0 when the key is
            // absent, so the first award starts from zero.
            PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + countAward);
            // Keeps the in-memory total in step with the stored value so later reads of
            // LevelDataManager.TotalCash see the award.
            LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
            MoneyLabel.GetComponent<UILabel>().text = LevelDataManager.TotalCash.ToString();
            // Hides the coin so the same object can be reactivated and repositioned by the next
            // payout at this seat.
            CoinsOnTable[0].SetActive(false);
            CallMoneyScale();
          }).setDelay(0.1f);

        // A tip of zero or less skips the tip label completely; only the coin is shown and
        // credited.
        if (tipAward > 0)
        {
          TipOnCustomer[0].SetActive(true);
          // The tip label starts at y 110 for every seat and later rises to 160, so it floats 50
          // units above where it appears.
          TipOnCustomer[0].transform.localPosition = new Vector3(seatPositions[0].x, 110, 0);
          // The double-tip flag only changes the label text here. A tip of 5 reads "Tip +5"
          // normally and "Tip +5+5" when the flag is set; the credited countAward is not touched
          // in this method.
          if (!StoreManagerScript.isDoubleTipInAllLevelsActive)
          {
            TipOnCustomer[0].GetComponent<UILabel>().text = "Tip +" + tipAward.ToString();
          }
          else
          {
            TipOnCustomer[0].GetComponent<UILabel>().text = "Tip +" + tipAward + "+" + tipAward;
          }

          // Resets the label to opaque white because an earlier fade may have left it transparent
          // when it was last hidden.
          TipOnCustomer[0].GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
          // The upward move has an empty completion callback; hiding is left to the fade below.
          LeanTween.moveLocal(TipOnCustomer[0].gameObject, new Vector3(seatPositions[0].x, 160, 0), 0.5f)
            .setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
            {
            }).setDelay(0.1f);


          TipOnCustomer[0].GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
          // LeanTween.value feeds CallColorTween values from 1 down to 0 over the same 0.5 s and
          // 0.1 s delay as the move, so both run together. Its completion deactivates the label.
          LeanTween.value(TipOnCustomer[0].gameObject, CallColorTween, 1, 0, 0.5f).setOnComplete(() =>
          {
            TipOnCustomer[0].SetActive(false);
          }).setDelay(0.1f);
        }

        break;

      case 1:
        CoinsOnTable[1].SetActive(true);
        soundManager.CoinCollectSoundPlay();
        // Seat 1 is identical to seat 0 except the coin starts at y 35.
        CoinsOnTable[1].transform.localPosition = new Vector3(seatPositions[1].x, 35, 0);
        LeanTween.moveLocal(CoinsOnTable[1].gameObject, new Vector3(-400, 335, 0), 0.5f).setEase(LeanTweenType.easeOutSine)
          .setOnComplete(() =>
          {
            // Same completion-time read-add-write of the stored cash as seat 0.
            PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + countAward);
            LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
            MoneyLabel.GetComponent<UILabel>().text = LevelDataManager.TotalCash.ToString();
            CoinsOnTable[1].SetActive(false);
            CallMoneyScale();
          }).setDelay(0.1f);


        // Same tip flow as seat 0: position at y 110, text by the double-tip flag, rise to 160,
        // fade, then hide.
        if (tipAward > 0)
        {
          TipOnCustomer[1].SetActive(true);
          TipOnCustomer[1].transform.localPosition = new Vector3(seatPositions[1].x, 110, 0);
          if (!StoreManagerScript.isDoubleTipInAllLevelsActive)
          {
            TipOnCustomer[1].GetComponent<UILabel>().text = "Tip +" + tipAward.ToString();
          }
          else
          {
            TipOnCustomer[1].GetComponent<UILabel>().text = "Tip +" + tipAward + "+" + tipAward;
          }

          TipOnCustomer[1].GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
          LeanTween.moveLocal(TipOnCustomer[1].gameObject, new Vector3(seatPositions[1].x, 160, 0), 0.5f)
            .setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
            {
            }).setDelay(0.1f);


          TipOnCustomer[1].GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
          LeanTween.value(TipOnCustomer[1].gameObject, CallColorTween, 1, 0, 0.5f).setOnComplete(() =>
          {
            TipOnCustomer[1].SetActive(false);
          }).setDelay(0.1f);
        }

        break;

      case 2:
        CoinsOnTable[2].SetActive(true);
        soundManager.CoinCollectSoundPlay();
        // Seat 2's coin starts at y 45, the only seat using that height.
        CoinsOnTable[2].transform.localPosition = new Vector3(seatPositions[2].x, 45, 0);

        LeanTween.moveLocal(CoinsOnTable[2].gameObject, new Vector3(-400, 335, 0), 0.5f).setEase(LeanTweenType.easeOutSine)
          .setOnComplete(() =>
          {
            // Credits countAward for seat 2 once its coin lands.
            PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + countAward);
            LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
            MoneyLabel.GetComponent<UILabel>().text = LevelDataManager.TotalCash.ToString();
            CoinsOnTable[2].SetActive(false);
            CallMoneyScale();
          }).setDelay(0.1f);


        // Tip handling for seat 2, unchanged from the other seats.
        if (tipAward > 0)
        {
          TipOnCustomer[2].SetActive(true);
          TipOnCustomer[2].transform.localPosition = new Vector3(seatPositions[2].x, 110, 0);
          if (!StoreManagerScript.isDoubleTipInAllLevelsActive)
          {
            TipOnCustomer[2].GetComponent<UILabel>().text = "Tip +" + tipAward.ToString();
          }
          else
          {
            TipOnCustomer[2].GetComponent<UILabel>().text = "Tip +" + tipAward + "+" + tipAward;
          }

          TipOnCustomer[2].GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
          LeanTween.moveLocal(TipOnCustomer[2].gameObject, new Vector3(seatPositions[2].x, 160, 0), 0.5f)
            .setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
            {
            }).setDelay(0.1f);


          TipOnCustomer[2].GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
          LeanTween.value(TipOnCustomer[2].gameObject, CallColorTween, 1, 0, 0.5f).setOnComplete(() =>
          {
            TipOnCustomer[2].SetActive(false);
          }).setDelay(0.1f);
        }

        break;

      case 3:
        CoinsOnTable[3].SetActive(true);
        soundManager.CoinCollectSoundPlay();
        // Seat 3 uses the y 35 start height shared with seats 1 and 4.
        CoinsOnTable[3].transform.localPosition = new Vector3(seatPositions[3].x, 35, 0);
        LeanTween.moveLocal(CoinsOnTable[3].gameObject, new Vector3(-400, 335, 0), 0.5f).setEase(LeanTweenType.easeOutSine)
          .setOnComplete(() =>
          {
            // Credit for seat 3 follows the same completion-time update.
            PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + countAward);
            LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
            MoneyLabel.GetComponent<UILabel>().text = LevelDataManager.TotalCash.ToString();
            CoinsOnTable[3].SetActive(false);
            CallMoneyScale();
          }).setDelay(0.1f);

        // Tip label for seat 3, following the seat 0 pattern.
        if (tipAward > 0)
        {
          TipOnCustomer[3].SetActive(true);
          TipOnCustomer[3].transform.localPosition = new Vector3(seatPositions[3].x, 110, 0);
          if (!StoreManagerScript.isDoubleTipInAllLevelsActive)
          {
            TipOnCustomer[3].GetComponent<UILabel>().text = "Tip +" + tipAward.ToString();
          }
          else
          {
            TipOnCustomer[3].GetComponent<UILabel>().text = "Tip +" + tipAward + "+" + tipAward;
          }

          TipOnCustomer[3].GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
          LeanTween.moveLocal(TipOnCustomer[3].gameObject, new Vector3(seatPositions[3].x, 160, 0), 0.5f)
            .setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
            {
            }).setDelay(0.1f);


          TipOnCustomer[3].GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
          LeanTween.value(TipOnCustomer[3].gameObject, CallColorTween, 1, 0, 0.5f).setOnComplete(() =>
          {
            TipOnCustomer[3].SetActive(false);
          }).setDelay(0.1f);
        }

        break;

      case 4:
        CoinsOnTable[4].SetActive(true);
        soundManager.CoinCollectSoundPlay();
        // Seat 4 also starts its coin at y 35.
        CoinsOnTable[4].transform.localPosition = new Vector3(seatPositions[4].x, 35, 0);
        LeanTween.moveLocal(CoinsOnTable[4].gameObject, new Vector3(-400, 335, 0), 0.5f).setEase(LeanTweenType.easeOutSine)
          .setOnComplete(() =>
          {
            // Credit for seat 4, applied when its coin tween completes.
            PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + countAward);
            LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
            MoneyLabel.GetComponent<UILabel>().text = LevelDataManager.TotalCash.ToString();
            CoinsOnTable[4].SetActive(false);
            CallMoneyScale();
          }).setDelay(0.1f);


        // Tip label for seat 4, same timing and text rules.
        if (tipAward > 0)
        {
          TipOnCustomer[4].SetActive(true);
          TipOnCustomer[4].transform.localPosition = new Vector3(seatPositions[4].x, 110, 0);
          if (!StoreManagerScript.isDoubleTipInAllLevelsActive)
          {
            TipOnCustomer[4].GetComponent<UILabel>().text = "Tip +" + tipAward.ToString();
          }
          else
          {
            TipOnCustomer[4].GetComponent<UILabel>().text = "Tip +" + tipAward + "+" + tipAward;
          }

          TipOnCustomer[4].GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
          LeanTween.moveLocal(TipOnCustomer[4].gameObject, new Vector3(seatPositions[4].x, 160, 0), 0.5f)
            .setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
            {
            }).setDelay(0.1f);


          TipOnCustomer[4].GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
          LeanTween.value(TipOnCustomer[4].gameObject, CallColorTween, 1, 0, 0.5f).setOnComplete(() =>
          {
            TipOnCustomer[4].SetActive(false);
          }).setDelay(0.1f);
        }

        break;

      case 5:
        CoinsOnTable[5].SetActive(true);
        soundManager.CoinCollectSoundPlay();
        // Seat 5 starts its coin at y 50, matching seat 0.
        CoinsOnTable[5].transform.localPosition = new Vector3(seatPositions[5].x, 50, 0);
        LeanTween.moveLocal(CoinsOnTable[5].gameObject, new Vector3(-400, 335, 0), 0.5f).setEase(LeanTweenType.easeOutSine)
          .setOnComplete(() =>
          {
            // Credit for seat 5, applied in the completion callback like every other seat.
            PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + countAward);
            LevelDataManager.TotalCash = PlayerPrefs.GetInt("Total_Cash");
            MoneyLabel.GetComponent<UILabel>().text = LevelDataManager.TotalCash.ToString();
            CoinsOnTable[5].SetActive(false);
            CallMoneyScale();
          }).setDelay(0.1f);
        // Tip label for seat 5, the last handled index.
        if (tipAward > 0)
        {
          TipOnCustomer[5].SetActive(true);
          TipOnCustomer[5].transform.localPosition = new Vector3(seatPositions[5].x, 110, 0);
          if (!StoreManagerScript.isDoubleTipInAllLevelsActive)
          {
            TipOnCustomer[5].GetComponent<UILabel>().text = "Tip +" + tipAward.ToString();
          }
          else
          {
            TipOnCustomer[5].GetComponent<UILabel>().text = "Tip +" + tipAward + "+" + tipAward;
          }

          TipOnCustomer[5].GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
          LeanTween.moveLocal(TipOnCustomer[5].gameObject, new Vector3(seatPositions[5].x, 160, 0), 0.5f)
            .setEase(LeanTweenType.easeOutSine).setOnComplete(() =>
            {
            }).setDelay(0.1f);
          TipOnCustomer[5].GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
          LeanTween.value(TipOnCustomer[5].gameObject, CallColorTween, 1, 0, 0.5f).setOnComplete(() =>
          {
            TipOnCustomer[5].SetActive(false);
          }).setDelay(0.1f);
        }

        break;
    }

    // This runs right after the tweens are started, before any completion callback. The logged
    // total is therefore the value from before this award.
    LevelDataManager.Logger("after reward " + LevelDataManager.TotalCash);
  }

  /// <summary>
  /// Sets the tutorial step that points at the first food box.
  /// </summary>
  void TutFirstFoodBox()
  {
    // Restarts the level timer bar by clearing StopTimer, so the countdown runs during this step.
    soundManager.FoodSoundPlay_1();
    TimerBar.GetComponent<NewTimerScript>().StopTimer = false;
    // Box 0 takes CurrentFoodLayer while boxes 1 and 2 take ActualFoodLayer, so the box being
    // taught can draw apart from the others.
    FoodBox[0].GetComponent<UI2DSprite>().depth = CurrentFoodLayer;
    FoodBox[1].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
    FoodBox[2].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
    // Box 0's number base and text get depths 37 and 40, against 22 and 23 for the other boxes.
    // This keeps its count drawn above the overlay, with the text above its own base.
    FoodBox[0].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 37;
    FoodBox[0].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 40;
    FoodBox[1].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
    FoodBox[1].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;
    FoodBox[2].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
    FoodBox[2].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;


    // Unlike the later steps, which dim the background to alpha 0.2, this step sets it fully
    // opaque.
    TutorialOn.transform.FindChild("Bg").GetComponent<UI2DSprite>().color = new Color(1, 1, 1, 1);
    // Tilts the arrow -20 degrees and moves it to (-458, 0), where it points for this step.
    TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, -20);
    TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-458, 0, 0);
    TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
    TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
    LevelDataManager.Logger("hello this is number five");
    TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text =
      "Tap on the bun top to place it on mixing board.";

    TutorialOn.SetActive(true);
    // Shows the message box and girl and runs their entry tween with true.
    TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject,
      true);

    // At level tutorial value -5, the box and girl are hidden again in the same call. They go
    // through the tween with false, leaving only the background and arrow changes from above.
    if (LevelDataManager.level_tutorial_value == -5)
    {
      TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(false);
      TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(false);
      TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject,
        false);
    }
  }

  /// <summary>
  /// Coroutine that opens the tutorial. It does nothing unless the level tutorial value is 0.
  /// </summary>
  IEnumerator TutStart()
  {
    LevelDataManager.Logger("tuto " + tutorialComplete);
    if (LevelDataManager.level_tutorial_value == 0)
    {
      // Waits 0.1 s of scaled time before showing the first message; timeScale is only set to 0
      // after this wait.
      yield return new WaitForSeconds(0.1f);

      // Shared layout for the opening messages: background at alpha 0.2, arrow hidden but placed
      // at (-355, 214) with no rotation, and box and girl shown.
      TutorialOn.transform.FindChild("Bg").GetComponent<UI2DSprite>().color = new Color(1, 1, 1, 0.2f);
      TutorialOn.transform.FindChild("ArrowParent").transform.gameObject.SetActive(false);
      TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
      TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-355, 214, 0);
      TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
      TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
      TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject,
        true);

      LevelDataManager.Logger("hello this is number -4");
      // Shows the first entry of TutorialString, which must hold at least three entries for this
      // method and the next two OnTutorial steps.
      TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = TutorialString[0];
      TutorialOn.SetActive(true);
      // Sets the starting TutCount that OnTutorial expects. Setting timeScale to 0 freezes
      // scaled-time gameplay until OnTutorial lets it run again.
      TutCount = -3;
      Time.timeScale = 0;
    }
  }

  /// <summary>
  /// Tutorial state machine keyed on TutCount. Each handled value shows its message and sets the
  /// next value, so repeated calls walk -3, -2, -1, 0, 1, 2. Steps 6 and 8 jump to 7 and 9. Any
  /// other value, including 2 to 5 and 1500, leaves everything unchanged.
  /// </summary>
  void OnTutorial()
  {
    // Second opening message, TutorialString[1], with the same layout as TutStart. Time stays
    // frozen.
    if (TutCount == -3)
    {
      TutorialOn.transform.FindChild("Bg").GetComponent<UI2DSprite>().color = new Color(1, 1, 1, 0.2f);
      TutorialOn.transform.FindChild("ArrowParent").transform.gameObject.SetActive(false);
      TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
      TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-355, 214, 0);
      TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
      TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
      TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject,
        true);

      LevelDataManager.Logger("hello this is number -3");
      // Shows the second tutorial string; TutCount moves to -2 so the next call shows the third.
      TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = TutorialString[1];
      TutorialOn.SetActive(true);
      TutCount = -2;
      Time.timeScale = 0;
    }
    else if (TutCount == -2)
    {
      // Third opening message, TutorialString[2]; afterwards TutCount is -1.
      TutorialOn.transform.FindChild("Bg").GetComponent<UI2DSprite>().color = new Color(1, 1, 1, 0.2f);
      TutorialOn.transform.FindChild("ArrowParent").transform.gameObject.SetActive(false);
      TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
      TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-355, 214, 0);
      TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
      TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
      TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject,
        true);

      LevelDataManager.Logger("hello this is number -2");
      TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = TutorialString[2];
      TutorialOn.SetActive(true);
      TutCount = -1;
      Time.timeScale = 0;
    }
    else if (TutCount == -1)
    {
      // Ends the opening messages: customers may spawn, candy may be delivered and time runs
      // again. TutCount is parked at 1500, which no branch matches, so calls during the two-second
      // wait below do nothing.
      canCreateNewCustomer = true;
      TutCount = 1500;
      canDeliverCandy = true;
      Time.timeScale = 1;
      TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(false);
      TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(false);

      // After a two-second delay, the arrow and the first-customer message are shown and time is
      // frozen again. setUseEstimatedTime makes the delay use unscaled time, so it is not affected
      // by timeScale.
      LeanTween.delayedCall(TutorialOn, 2, () =>
      {
        TutorialOn.transform.FindChild("Bg").GetComponent<UI2DSprite>().color = new Color(1, 1, 1, 0.2f);
        TutorialOn.transform.FindChild("ArrowParent").transform.gameObject.SetActive(true);
        TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
        TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-355, 214, 0);
        TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, 0);
        TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
        TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject,
          true);

        LevelDataManager.Logger("hello this is number -1");
        TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text =
          "The first hungry traveller is here and he order a omelette burger.";
        TutorialOn.SetActive(true);
        // Setting 0 here re-arms the state machine; until this callback runs, TutCount stays at
        // 1500.
        TutCount = 0;
        Time.timeScale = 0;
      }).setUseEstimatedTime(true);
    }
    else if (TutCount == 0)
    {
      // TutCount is advanced first, so the step is consumed even if a later lookup fails. Time is
      // not changed here and stays at the 0 set in the delayed callback.
      TutCount = 1;
      TutorialOn.transform.FindChild("Bg").GetComponent<UI2DSprite>().color = new Color(1, 1, 1, 0.2f);
      // Arrow moves to (-300, 214) and turns -70 degrees to point at the customer's mood.
      TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-300, 214, 0);
      TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, -70);
      TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
      TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
      TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject,
        true);
      LevelDataManager.Logger("hello this is number two");
      TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text =
        "Emoticons represents the customer mood.Try to serve quickly.";
      TutorialOn.SetActive(true);
    }

    else if (TutCount == 1)
    {
      // Restarts the level timer bar and turns the arrow to -35 degrees at the same position to
      // point at the customer.
      TutCount = 2;
      TimerBar.GetComponent<NewTimerScript>().StopTimer = false;
      TutorialOn.transform.FindChild("Bg").GetComponent<UI2DSprite>().color = new Color(1, 1, 1, 0.2f);
      TutorialOn.transform.FindChild("ArrowParent").transform.localRotation = Quaternion.Euler(0, 0, -35);
      TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-300, 214, 0);
      TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
      TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
      TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject, TutorialOn.transform.FindChild("Girl").gameObject,
        true);
      LevelDataManager.Logger("hello this is number three");
      TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = "Tap customer to see recipe ingredients.";
      TutorialOn.SetActive(true);
      // Mood pausing and the customer collider are only applied when a customer exists. Without
      // one, the message still shows and TutCount still becomes 2.
      if (newCustomer != null)
      {
        // Pauses the customer's MoodScript timer so the mood does not run down while the recipe is
        // explained.
        newCustomer.transform.FindChild("Parent").gameObject.transform.FindChild("Mood").GetComponent<MoodScript>().PauseTimer();
        TutorialOn.transform.FindChild("TutCusCollider").gameObject.SetActive(true);
      }
    }
    else if (TutCount == 6)
    {
      // Resumes play after the first customer: the level timer bar stops (StopTimer true), a new
      // customer may spawn, the arrow, box and girl are hidden, and time runs at normal speed.
      TutCount = 7;

      LevelDataManager.Logger("hello this is customer come again");
      TimerBar.GetComponent<NewTimerScript>().StopTimer = true;
      canCreateNewCustomer = true;
      TutorialOn.transform.FindChild("ArrowParent").transform.gameObject.SetActive(false);
      TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(false);
      TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(false);
      Time.timeScale = 1;
    }
    else if (TutCount == 8)
    {
      // Only moves TutCount to 9 and restores normal time; it changes no UI.
      TutCount = 9;
      LevelDataManager.Logger("hello this is number thirteen");
      Time.timeScale = 1;
    }
  }
}
