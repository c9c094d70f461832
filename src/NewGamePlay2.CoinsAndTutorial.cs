/*
 * Pays out customer rewards and runs the scripted tutorial steps for the partial NewGamePlay2
 * class. CoinsOnTableStartFromHere flies a coin stack from a seat to the money display. It credits
 * the stored cash when that flight lands, and floats a fading tip label above the seat. TutStart
 * opens the tutorial by setting TutCount to -3 and freezing time. Each later OnTutorial call reads
 * TutCount, shows the next message on the shared TutorialOn overlay, and moves TutCount to the
 * next step. TutFirstFoodBox lifts the first food box above the others and points the arrow at it,
 * while Time.timeScale is shared state that the steps hold at 0 or release to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Collections;
public partial class NewGamePlay2 : MonoBehaviour
{
	/// <summary>
	/// Plays the payout for seat whichseatIndex, 0 to 5. Any other index matches no case, so
	/// nothing is shown or credited and only the final log line runs. countAward is what gets added
	/// to cash here; tipAward only sets the tip label and decides whether it appears.
	/// </summary>
	public void CoinsOnTableStartFromHere(int whichseatIndex, int countAward, int tipAward)
	{
		// The six cases differ only in the array index and in the coin start height: 50 for seats
		// 0 and 5, 45 for seat 2, and 35 for seats 1, 3 and 4. A change to the payout flow has to
		// be repeated in every case.
		switch (whichseatIndex)
		{
			case 0:
				CoinsOnTable[0].SetActive(true);
				soundManager.CoinCollectSoundPlay();
				// Coins start at the seat's x, so seatPositions, CoinsOnTable and TipOnCustomer
				// each need an entry for every seat index that can be passed in.
				CoinsOnTable[0].transform.localPosition  =new Vector3(seatPositions[0].x,50f,0f);
				// The coins travel to the fixed local point (-400, 335) in 0.5 s after a 0.1 s
				// delay, so the cash is credited about 0.6 s after the call, and only if the tween
				// completes. No setUseEstimatedTime is set, so this tween runs on scaled time and
				// stalls while Time.timeScale is 0.
				LeanTween.moveLocal(CoinsOnTable[0].gameObject,new Vector3(-400f,335f,0f),0.5f).setEase(LeanTweenType.linear).setOnComplete(()=>{

					// The stored value is read again inside the callback, so payouts from several
					// seats landing close together add up. With 100 stored and awards of 20 and
					// 30, the first callback stores 120 and the second stores 150. A missing key
					// reads as 0.
					PlayerPrefs.SetInt("Total_Cash",(PlayerPrefs.GetInt("Total_Cash")+ countAward));
					// LevelDataManager.TotalCash mirrors the stored value, and the money label is
					// rebuilt from that mirror.
					LevelDataManager.TotalCash=PlayerPrefs.GetInt("Total_Cash");
					MoneyLabel.GetComponent<UILabel>().text =LevelDataManager.TotalCash.ToString();
					// The coin object is hidden once the credit is done, so the next payout at
					// this seat can reuse it from its start position.
					CoinsOnTable[0].SetActive(false);
					CallMoneyScale();
				}).setDelay(0.1f);
				// A zero or negative tip skips the tip label entirely.
				if(tipAward>0)
				{
					TipOnCustomer[0].SetActive(true);
					// The label starts at local y 110 over the seat and rises to 160 while it
					// fades.
					TipOnCustomer[0].transform.localPosition  =new Vector3(seatPositions[0].x,110f,0f);

					if(!StoreManagerScript.isDoubleTipInAllLevelsActive)
					{
						TipOnCustomer[0].GetComponent<UILabel>().text="Tip +"+tipAward.ToString();
					}
					else
					{
						// With the double-tip store item active, the label shows the amount twice.
						// A tip of 5 reads "Tip +5+5"; otherwise it reads "Tip +5".
						TipOnCustomer[0].GetComponent<UILabel>().text="Tip +"+tipAward.ToString()+"+"+tipAward.ToString();
					}
					// Alpha is set back to 1 before the fade starts, so a label left transparent
					// by an earlier fade appears fully visible again.
					TipOnCustomer[0].GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
					LeanTween.moveLocal(TipOnCustomer[0].gameObject,new Vector3(seatPositions[0].x,160f,0f),0.5f).setEase(LeanTweenType.linear).setOnComplete(()=>{


					}).setDelay(0.1f);
					TipOnCustomer[0].GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
					// LeanTween.value feeds CallColorTween a number falling from 1 to 0 over 0.5
					// s, with the same 0.1 s delay as the rise, so the two end together. The label
					// is deactivated only when this fade completes.
					LeanTween.value(TipOnCustomer[0].gameObject,CallColorTween,1f,0f,0.5f).setOnComplete(()=>{

						TipOnCustomer[0].SetActive(false);

					}).setDelay(0.1f);
				}
			break;
			case 1:
				CoinsOnTable[1].SetActive(true);
				soundManager.CoinCollectSoundPlay();
				CoinsOnTable[1].transform.localPosition  =new Vector3(seatPositions[1].x,35f,0f);
			LeanTween.moveLocal(CoinsOnTable[1].gameObject,new Vector3(-400f,335f,0f),0.5f).setEase(LeanTweenType.linear).setOnComplete(()=>{

					PlayerPrefs.SetInt("Total_Cash",(PlayerPrefs.GetInt("Total_Cash")+ countAward));
					LevelDataManager.TotalCash=PlayerPrefs.GetInt("Total_Cash");
					MoneyLabel.GetComponent<UILabel>().text =LevelDataManager.TotalCash.ToString();
					CoinsOnTable[1].SetActive(false);
					CallMoneyScale();
			}).setDelay(0.1f);
				if(tipAward>0)
				{
					TipOnCustomer[1].SetActive(true);
					TipOnCustomer[1].transform.localPosition  =new Vector3(seatPositions[1].x,110f,0f);
					if(!StoreManagerScript.isDoubleTipInAllLevelsActive)
					{
						TipOnCustomer[1].GetComponent<UILabel>().text="Tip +"+tipAward.ToString();
					}
					else
					{
						TipOnCustomer[1].GetComponent<UILabel>().text="Tip +"+tipAward.ToString()+"+"+tipAward.ToString();
					}
					TipOnCustomer[1].GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
					LeanTween.moveLocal(TipOnCustomer[1].gameObject,new Vector3(seatPositions[1].x,160f,0f),0.5f).setEase(LeanTweenType.linear).setOnComplete(()=>{

					}).setDelay(0.1f);
					TipOnCustomer[1].GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);

					LeanTween.value(TipOnCustomer[1].gameObject,CallColorTween,1f,0f,0.5f).setOnComplete(()=>{

						TipOnCustomer[1].SetActive(false);
					}).setDelay(0.1f);
				}


			break;
			case 2:
				CoinsOnTable[2].SetActive(true);
				soundManager.CoinCollectSoundPlay();
				CoinsOnTable[2].transform.localPosition  =new Vector3(seatPositions[2].x,45f,0f);
				LeanTween.moveLocal(CoinsOnTable[2].gameObject,new Vector3(-400f,335f,0f),0.5f).setEase(LeanTweenType.linear).setOnComplete(()=>{

					PlayerPrefs.SetInt("Total_Cash",(PlayerPrefs.GetInt("Total_Cash")+ countAward));
					LevelDataManager.TotalCash=PlayerPrefs.GetInt("Total_Cash");
					MoneyLabel.GetComponent<UILabel>().text =LevelDataManager.TotalCash.ToString();
					CoinsOnTable[2].SetActive(false);
					CallMoneyScale();
				}).setDelay(0.1f);
				if(tipAward>0)
				{
					TipOnCustomer[2].SetActive(true);
					TipOnCustomer[2].transform.localPosition  =new Vector3(seatPositions[2].x,110f,0f);
					if(!StoreManagerScript.isDoubleTipInAllLevelsActive)
					{
						TipOnCustomer[2].GetComponent<UILabel>().text="Tip +"+tipAward.ToString();
					}
					else
					{
						TipOnCustomer[2].GetComponent<UILabel>().text="Tip +"+tipAward.ToString()+"+"+tipAward.ToString();
					}
					TipOnCustomer[2].GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
					LeanTween.moveLocal(TipOnCustomer[2].gameObject,new Vector3(seatPositions[2].x,160f,0f),0.5f).setEase(LeanTweenType.linear).setOnComplete(()=>{
					}).setDelay(0.1f);
					TipOnCustomer[2].GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
					LeanTween.value(TipOnCustomer[2].gameObject,CallColorTween,1f,0f,0.5f).setOnComplete(()=>{
						TipOnCustomer[2].SetActive(false);
					}).setDelay(0.1f);
				}


			break;
			case 3:
				CoinsOnTable[3].SetActive(true);
				soundManager.CoinCollectSoundPlay();
				CoinsOnTable[3].transform.localPosition  =new Vector3(seatPositions[3].x,35f,0f);
				LeanTween.moveLocal(CoinsOnTable[3].gameObject,new Vector3(-400f,335f,0f),0.5f).setEase(LeanTweenType.linear).setOnComplete(()=>{
					PlayerPrefs.SetInt("Total_Cash",(PlayerPrefs.GetInt("Total_Cash")+ countAward));
					LevelDataManager.TotalCash=PlayerPrefs.GetInt("Total_Cash");
					MoneyLabel.GetComponent<UILabel>().text =LevelDataManager.TotalCash.ToString();
					CoinsOnTable[3].SetActive(false);
					CallMoneyScale();
				}).setDelay(0.1f);
				if(tipAward>0)
				{
					TipOnCustomer[3].SetActive(true);
					TipOnCustomer[3].transform.localPosition  =new Vector3(seatPositions[3].x,110f,0f);
					if(!StoreManagerScript.isDoubleTipInAllLevelsActive)
					{
						TipOnCustomer[3].GetComponent<UILabel>().text="Tip +"+tipAward.ToString();
					}
					else
					{
						TipOnCustomer[3].GetComponent<UILabel>().text="Tip +"+tipAward.ToString()+"+"+tipAward.ToString();
					}
					TipOnCustomer[3].GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
					LeanTween.moveLocal(TipOnCustomer[3].gameObject,new Vector3(seatPositions[3].x,160f,0f),0.5f).setEase(LeanTweenType.linear).setOnComplete(()=>{

					}).setDelay(0.1f);

					TipOnCustomer[3].GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
					LeanTween.value(TipOnCustomer[3].gameObject,CallColorTween,1f,0f,0.5f).setOnComplete(()=>{

						TipOnCustomer[3].SetActive(false);
					}).setDelay(0.1f);
				}


			break;
			case 4:
				CoinsOnTable[4].SetActive(true);
				soundManager.CoinCollectSoundPlay();
				CoinsOnTable[4].transform.localPosition  =new Vector3(seatPositions[4].x,35f,0f);
				LeanTween.moveLocal(CoinsOnTable[4].gameObject,new Vector3(-400f,335f,0f),0.5f).setEase(LeanTweenType.linear).setOnComplete(()=>{
					PlayerPrefs.SetInt("Total_Cash",(PlayerPrefs.GetInt("Total_Cash")+ countAward));
					LevelDataManager.TotalCash=PlayerPrefs.GetInt("Total_Cash");
					MoneyLabel.GetComponent<UILabel>().text =LevelDataManager.TotalCash.ToString();
					CoinsOnTable[4].SetActive(false);
					CallMoneyScale();
				}).setDelay(0.1f);
				if(tipAward>0)
				{
					TipOnCustomer[4].SetActive(true);
					TipOnCustomer[4].transform.localPosition  =new Vector3(seatPositions[4].x,110f,0f);
					if(!StoreManagerScript.isDoubleTipInAllLevelsActive)
					{
						TipOnCustomer[4].GetComponent<UILabel>().text="Tip +"+tipAward.ToString();
					}
					else
					{
						TipOnCustomer[4].GetComponent<UILabel>().text="Tip +"+tipAward.ToString()+"+"+tipAward.ToString();
					}
					TipOnCustomer[4].GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
					LeanTween.moveLocal(TipOnCustomer[4].gameObject,new Vector3(seatPositions[4].x,160f,0f),0.5f).setEase(LeanTweenType.linear).setOnComplete(()=>{

					}).setDelay(0.1f);
					TipOnCustomer[4].GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
					LeanTween.value(TipOnCustomer[4].gameObject,CallColorTween,1f,0f,0.5f).setOnComplete(()=>{

						TipOnCustomer[4].SetActive(false);

					}).setDelay(0.1f);
				}


			break;
			case 5:
				CoinsOnTable[5].SetActive(true);
				soundManager.CoinCollectSoundPlay();
				CoinsOnTable[5].transform.localPosition  =new Vector3(seatPositions[5].x,50f,0f);
				LeanTween.moveLocal(CoinsOnTable[5].gameObject,new Vector3(-400f,335f,0f),0.5f).setEase(LeanTweenType.linear).setOnComplete(()=>{
					PlayerPrefs.SetInt("Total_Cash",(PlayerPrefs.GetInt("Total_Cash")+ countAward));
					LevelDataManager.TotalCash=PlayerPrefs.GetInt("Total_Cash");
					MoneyLabel.GetComponent<UILabel>().text =LevelDataManager.TotalCash.ToString();
					CoinsOnTable[5].SetActive(false);
					CallMoneyScale();
				}).setDelay(0.1f);
				if(tipAward>0)
				{
					TipOnCustomer[5].SetActive(true);
					TipOnCustomer[5].transform.localPosition  =new Vector3(seatPositions[5].x,110f,0f);
					if(!StoreManagerScript.isDoubleTipInAllLevelsActive)
					{
						TipOnCustomer[5].GetComponent<UILabel>().text="Tip +"+tipAward.ToString();
					}
					else
					{
						TipOnCustomer[5].GetComponent<UILabel>().text="Tip +"+tipAward.ToString()+"+"+tipAward.ToString();
					}
					TipOnCustomer[5].GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
					LeanTween.moveLocal(TipOnCustomer[5].gameObject,new Vector3(seatPositions[5].x,160f,0f),0.5f).setEase(LeanTweenType.linear).setOnComplete(()=>{

					}).setDelay(0.1f);
					TipOnCustomer[5].GetComponent<UILabel>().color = new Color(1f,1f,1f,1f);
					LeanTween.value(TipOnCustomer[5].gameObject,CallColorTween,1f,0f,0.5f).setOnComplete(()=>{

						TipOnCustomer[5].SetActive(false);

					}).setDelay(0.1f);
				}

				break;
		}
		// This runs right after the tweens are started and before any completion callback. The
		// logged total therefore does not yet include countAward.
		LevelDataManager.Logger("after reward "+LevelDataManager.TotalCash);
	}




	/// <summary>
	/// Sets up the tutorial step that highlights the first food box and lets the timer bar run
	/// again by clearing StopTimer.
	/// </summary>
	void TutFirstFoodBox()
	{
		soundManager.FoodSoundPlay_1();
		TimerBar.GetComponent<NewTimerScript>().StopTimer=false;
		// Box 0 takes CurrentFoodLayer, and boxes 1 and 2 take ActualFoodLayer.
		FoodBox[0].GetComponent<UI2DSprite>().depth = CurrentFoodLayer;
		FoodBox[1].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
		FoodBox[2].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
		// The number base and label of box 0 get depths 37 and 40, against 22 and 23 for the other
		// boxes, so its count draws above theirs. The child paths TextValue and
		// TextValue/NumberBase must exist under each box.
		FoodBox[0].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 37;
		FoodBox[0].transform.FindChild("TextValue").GetComponent<UILabel> ().depth = 40;
		FoodBox[1].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
		FoodBox[1].transform.FindChild("TextValue").GetComponent<UILabel> ().depth = 23;
		FoodBox[2].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
		FoodBox[2].transform.FindChild("TextValue").GetComponent<UILabel> ().depth = 23;
		// The background gets full alpha here, unlike the 0.2 used by the other steps. The arrow
		// is tilted -20 degrees at x -458.
		TutorialOn.transform.FindChild("Bg").GetComponent<UI2DSprite> ().color = new Color (1f, 1f, 1f, 1f);
		TutorialOn.transform.FindChild("ArrowParent").transform.localRotation =Quaternion.Euler(0,0,-20f);
		TutorialOn.transform.FindChild("ArrowParent").transform.localPosition  = new Vector3 (-458f,0f,0f);
		TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive (true);
		TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive (true);
		LevelDataManager.Logger ("hello this is number five");
		TutorialOn.transform.FindChild ("TutBox/TutLabel").GetComponent<UILabel> ().text = "Tap on the bun top to place it on mixing board.";
		TutorialOn.SetActive (true);
		TweenForTutBoxAndGirl (TutorialOn.transform.FindChild("TutBox").gameObject,  TutorialOn.transform.FindChild("Girl").gameObject , true);

		// When level_tutorial_value is -5, the box and girl that were just shown are hidden again
		// and the tween helper is called with false. The depth and background changes made above
		// stay in place.
		if(LevelDataManager.level_tutorial_value ==-5)
		{
			TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive (false);
			TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive (false);
			TweenForTutBoxAndGirl (TutorialOn.transform.FindChild("TutBox").gameObject,  TutorialOn.transform.FindChild("Girl").gameObject , false);

		}
	}

	/// <summary>
	/// Coroutine that starts the tutorial only when level_tutorial_value is 0; any other value ends
	/// it with no effect.
	/// </summary>
	IEnumerator TutStart()
	{


		LevelDataManager.Logger ("tuto "+tutorialComplete);
		if (LevelDataManager.level_tutorial_value == 0) 
		{
			// WaitForSeconds counts scaled time, so this wait only elapses while Time.timeScale is
			// above 0.
			yield return new WaitForSeconds (0.1f);
			TutorialOn.transform.FindChild ("Bg").GetComponent<UI2DSprite> ().color = new Color (1f, 1f, 1f, 0.2f);
			TutorialOn.transform.FindChild ("ArrowParent").transform.gameObject.SetActive (false);
			TutorialOn.transform.FindChild ("TutBox").transform.gameObject.SetActive (true);
			TutorialOn.transform.FindChild ("ArrowParent").transform.localPosition = new Vector3 (-355f, 214f, 0f);
			TutorialOn.transform.FindChild ("ArrowParent").transform.localRotation = Quaternion.Euler (0, 0, 0);
			TutorialOn.transform.FindChild ("Girl").transform.gameObject.SetActive (true);
			TweenForTutBoxAndGirl (TutorialOn.transform.FindChild ("TutBox").gameObject,  TutorialOn.transform.FindChild ("Girl").gameObject , true);


			LevelDataManager.Logger ("hello this is number -4");
			// Shows TutorialString[0]. The next two OnTutorial steps use entries 1 and 2, so the
			// array needs at least three entries.
			TutorialOn.transform.FindChild ("TutBox/TutLabel").GetComponent<UILabel> ().text = TutorialString [0];
			TutorialOn.SetActive (true);
			// Setting TutCount to -3 hands control to OnTutorial, whose first branch matches -3.
			// Freezing time keeps play stopped until a later step sets Time.timeScale back to 1.
			TutCount = -3;
			Time.timeScale = 0f;

		}
	}


	/// <summary>
	/// Advances the tutorial one step per call, chosen by TutCount: -3 to -2 to -1 to 1500, then
	/// after 2 s from 0 to 1 to 2, and separately 6 to 7 and 8 to 9. A value with no branch, such
	/// as 2 to 5, 7 or 1500, makes the call do nothing.
	/// </summary>
	void OnTutorial()
	{
		// Steps -3 and -2 share one layout: the background is dimmed to alpha 0.2, the arrow is
		// hidden, and the box and girl are shown. Only the text and the next TutCount differ, and
		// time stays frozen.
		if (TutCount == -3) {
			TutorialOn.transform.FindChild ("Bg").GetComponent<UI2DSprite> ().color = new Color (1f, 1f, 1f, 0.2f);
			TutorialOn.transform.FindChild ("ArrowParent").transform.gameObject.SetActive (false);
			TutorialOn.transform.FindChild ("TutBox").transform.gameObject.SetActive (true);
			TutorialOn.transform.FindChild ("ArrowParent").transform.localPosition = new Vector3 (-355f, 214f, 0f);
			TutorialOn.transform.FindChild ("ArrowParent").transform.localRotation = Quaternion.Euler (0, 0, 0);
			TutorialOn.transform.FindChild ("Girl").transform.gameObject.SetActive (true);
			TweenForTutBoxAndGirl (TutorialOn.transform.FindChild ("TutBox").gameObject,  TutorialOn.transform.FindChild ("Girl").gameObject , true);


			LevelDataManager.Logger ("hello this is number -3");
			TutorialOn.transform.FindChild ("TutBox/TutLabel").GetComponent<UILabel> ().text = TutorialString [1];
			TutorialOn.SetActive (true);
			TutCount = -2;
			Time.timeScale = 0f;

		} else if (TutCount == -2) {
			TutorialOn.transform.FindChild ("Bg").GetComponent<UI2DSprite> ().color = new Color (1f, 1f, 1f, 0.2f);
			TutorialOn.transform.FindChild ("ArrowParent").transform.gameObject.SetActive (false);
			TutorialOn.transform.FindChild ("TutBox").transform.gameObject.SetActive (true);
			TutorialOn.transform.FindChild ("ArrowParent").transform.localPosition = new Vector3 (-355f, 214f, 0f);
			TutorialOn.transform.FindChild ("ArrowParent").transform.localRotation = Quaternion.Euler (0, 0, 0);
			TutorialOn.transform.FindChild ("Girl").transform.gameObject.SetActive (true);
			TweenForTutBoxAndGirl (TutorialOn.transform.FindChild ("TutBox").gameObject,  TutorialOn.transform.FindChild ("Girl").gameObject , true);

			LevelDataManager.Logger ("hello this is number -2");
			TutorialOn.transform.FindChild ("TutBox/TutLabel").GetComponent<UILabel> ().text = TutorialString [2];
			TutorialOn.SetActive (true);
			TutCount = -1;
			Time.timeScale = 0f;

		} else if (TutCount == -1) {
			// Ends the intro by enabling new customers and candy delivery and resuming time.
			// TutCount is parked at 1500, a value no branch matches, so calls made during the 2 s
			// wait do nothing.
			canCreateNewCustomer = true;
			TutCount = 1500;
			canDeliverCandy = true;
			Time.timeScale = 1f;
			TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive (false);
			TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive (false);
			// setUseEstimatedTime(true) runs the 2 s delay on real time, so it fires whatever
			// Time.timeScale is. When it fires, it shows the arrow, sets TutCount to 0 and freezes
			// time again.
			LeanTween.delayedCall (TutorialOn.gameObject, 2f, () => {
				TutorialOn.transform.FindChild ("Bg").GetComponent<UI2DSprite> ().color = new Color (1f, 1f, 1f, 0.2f);
				TutorialOn.transform.FindChild ("ArrowParent").transform.gameObject.SetActive (true);
				TutorialOn.transform.FindChild ("TutBox").transform.gameObject.SetActive (true);
				TutorialOn.transform.FindChild ("ArrowParent").transform.localPosition = new Vector3 (-355f, 214f, 0f);
				TutorialOn.transform.FindChild ("ArrowParent").transform.localRotation = Quaternion.Euler (0, 0, 0);
				TutorialOn.transform.FindChild ("Girl").transform.gameObject.SetActive (true);
				TweenForTutBoxAndGirl (TutorialOn.transform.FindChild ("TutBox").gameObject,  TutorialOn.transform.FindChild ("Girl").gameObject , true);

				LevelDataManager.Logger ("hello this is number -1");
				TutorialOn.transform.FindChild ("TutBox/TutLabel").GetComponent<UILabel> ().text ="The first hungry traveller is here and he order a omelette burger.";
				TutorialOn.SetActive (true);
				TutCount = 0;
				Time.timeScale = 0f;
			}).setUseEstimatedTime (true)			;
		} else if (TutCount == 0) 
		{
			// TutCount is advanced first. The arrow then moves to (-300, 214) and tilts -70
			// degrees. Time is left unchanged, so it stays at 0 after the delayed call above.
			TutCount = 1;
			TutorialOn.transform.FindChild ("Bg").GetComponent<UI2DSprite> ().color = new Color (1f, 1f, 1f, 0.2f);
			TutorialOn.transform.FindChild ("ArrowParent").transform.localPosition  = new Vector3 (-300f,214f,0f);
			TutorialOn.transform.FindChild ("ArrowParent").transform.localRotation =Quaternion.Euler(0,0,-70f);
			TutorialOn.transform.FindChild ("TutBox").transform.gameObject.SetActive (true);
			TutorialOn.transform.FindChild ("Girl").transform.gameObject.SetActive (true);
			TweenForTutBoxAndGirl (TutorialOn.transform.FindChild("TutBox").gameObject,  TutorialOn.transform.FindChild("Girl").gameObject , true);
			LevelDataManager.Logger ("hello this is number two");
			TutorialOn.transform.FindChild ("TutBox/TutLabel").GetComponent<UILabel> ().text = "Emoticons represents the customer mood.Try to serve quickly."; ;
			TutorialOn.SetActive (true);
		}
		else if ( TutCount == 1) 
		{
			// Restarts the timer bar and tilts the arrow to -35 degrees at the same spot.
			TutCount = 2;
			TimerBar.GetComponent<NewTimerScript>().StopTimer=false;
			TutorialOn.transform.FindChild ("Bg").GetComponent<UI2DSprite> ().color = new Color (1f, 1f, 1f, 0.2f);
			TutorialOn.transform.FindChild ("ArrowParent").transform.localRotation =Quaternion.Euler(0,0,-35f);
			TutorialOn.transform.FindChild ("ArrowParent").transform.localPosition  = new Vector3 (-300f,214f,0f);
			TutorialOn.transform.FindChild ("TutBox").transform.gameObject.SetActive (true);
			TutorialOn.transform.FindChild ("Girl").transform.gameObject.SetActive (true);
			TweenForTutBoxAndGirl (TutorialOn.transform.FindChild("TutBox").gameObject,  TutorialOn.transform.FindChild("Girl").gameObject , true);
			LevelDataManager.Logger ("hello this is number three");
			TutorialOn.transform.FindChild ("TutBox/TutLabel").GetComponent<UILabel> ().text = "Tap customer to see recipe ingredients.";
			TutorialOn.SetActive (true);
			// Only when a customer exists are its mood timer paused and TutCusCollider enabled.
			// Without a customer the message still shows, but nothing is paused.
			if (newCustomer != null) {
				newCustomer.transform.FindChild ("Parent").gameObject.transform.FindChild ("Mood").GetComponent<MoodScript> ().PauseTimer ();
				TutorialOn.transform.FindChild ("TutCusCollider").gameObject.SetActive (true);
			}
		}
		else if ( TutCount == 6) 
		{
			// Stops the timer bar, allows a new customer, hides the arrow, box and girl, and
			// resumes time.
			TutCount = 7;
			LevelDataManager.Logger ("hello this is customer come again");
			TimerBar.GetComponent<NewTimerScript>().StopTimer=true;
			canCreateNewCustomer = true;
			TutorialOn.transform.FindChild("ArrowParent").transform.gameObject.SetActive (false);
			TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive (false);
			TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive (false);
			Time.timeScale = 1f;
		}
		else if ( TutCount == 8) 
		{
			// Only resumes time; the overlay is left as the earlier steps set it.
			TutCount = 9;
			LevelDataManager.Logger ("hello this is number thirteen");
			Time.timeScale = 1f;
		}





	}



}
