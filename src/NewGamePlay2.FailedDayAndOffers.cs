/*
 * Shows the day-failed results panel and runs the in-game purchase buttons.
 * LevelFailedDelayedCondition queues timed LeanTween calls that start counting coroutines for
 * earnings, expenses, tip, bonus and total cash. Each amount is added to the saved "Total_Cash" at
 * once, and LevelDataManager.TotalCash is reloaded from PlayerPrefs straight after.
 * CountToForDoubleEarning and CountToForDoubleTip count a value from its amount up to twice that
 * amount, then bank the extra half. LevelCompletedOrNot picks which panel's labels they write to.
 * The purchase handlers play a button sound and pass a store product ID to
 * GoogleIAB.purchaseProduct.
 */
using UnityEngine;
using System.Collections;

public partial class NewGamePlay2 : MonoBehaviour
{
	private void LevelFailedDelayedCondition()
	{
		// Shows the summary labels first. The info message then appears only when the day's cash
		// target was not reached.
		Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels").gameObject.SetActive (true);

		if (!LevelDataManager.DayTargetCompleted) {
			Panel_LevelFailedPrompt.transform.FindChild ("prompt/InfoMessage").gameObject.SetActive (true);
		} else {
			Panel_LevelFailedPrompt.transform.FindChild ("prompt/InfoMessage").gameObject.SetActive (false);
		}

		// The counts are staggered by 0.5 s so each starts after the one before.
		// setUseEstimatedTime makes every delay in this method run on real time, not scaled game
		// time.
		LeanTween.delayedCall (Panel_LevelFailedPrompt.gameObject, 0.1f, () => {
			StartCoroutine ("CountToForEarning", LevelDataManager.level_collected_cash);
		}).setUseEstimatedTime(true);
		LeanTween.delayedCall (Panel_LevelFailedPrompt.gameObject, 0.6f, () => {
			StartCoroutine ("CountToForExpenses", LevelDataManager.level_expenses_cash);
		}).setUseEstimatedTime(true);

		// Without double tip, the order is earnings 0.1 s, expenses 0.6 s, tip 1.1 s, then bonus
		// 1.6 s and total 2.1 s. If no bonus is earned, the total comes at 1.6 s.
		if (!StoreManagerScript.isDoubleTipInAllLevelsActive) {
			LeanTween.delayedCall (Panel_LevelFailedPrompt.gameObject, 1.1f, () => {
				StartCoroutine ("CountToForProfit", LevelDataManager.level_tip_price);
			}).setUseEstimatedTime(true);
			// The tip is banked now, before its count animation has run. The same
			// write-then-reload pattern follows every cash change below.
			PlayerPrefs.SetInt ("Total_Cash", LevelDataManager.TotalCash + LevelDataManager.level_tip_price);
			LevelDataManager.TotalCash = PlayerPrefs.GetInt ("Total_Cash");

			Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/ProfitLabel").transform.gameObject.SetActive (false);

			// The bonus needs all three day conditions. It is two per customer, so 15 customers
			// give 30.
			if (LevelDataManager.DayTargetCompleted && LevelDataManager.OnTimeCompleted && LevelDataManager.AllCustomerServed) {
				bonus = LevelDataManager.level_Total_Customers * 2;

				// The lambda reads the bonus field when it fires, not when it is scheduled.
				LeanTween.delayedCall (Panel_LevelFailedPrompt.gameObject, 1.6f, () => {
					StartCoroutine ("CountToForBonus", bonus);
				}).setUseEstimatedTime(true);

				PlayerPrefs.SetInt ("Total_Cash", LevelDataManager.TotalCash + bonus);
				LevelDataManager.TotalCash = PlayerPrefs.GetInt ("Total_Cash");
				LeanTween.delayedCall (Panel_LevelFailedPrompt.gameObject, 2.1f, () => {
					// TotalCash is read when this call fires, 2.1 s later, so it includes every
					// amount banked by then.
					StartCoroutine ("CountToForTotalCash", LevelDataManager.TotalCash);
				}).setUseEstimatedTime(true);

			} else {
				// Without the bonus, its label is set to "0" directly, since no bonus count runs.
				Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/AllServedBonus").GetComponent<UILabel> ().text = "0";
				bonus = 0;
				PlayerPrefs.SetInt ("Total_Cash", LevelDataManager.TotalCash + bonus);
				LevelDataManager.TotalCash = PlayerPrefs.GetInt ("Total_Cash");
				LeanTween.delayedCall (Panel_LevelFailedPrompt.gameObject, 1.6f, () => {
					StartCoroutine ("CountToForTotalCash", LevelDataManager.TotalCash);
				}).setUseEstimatedTime(true);
			}

			LevelDataManager.Logger ("fialed after bonus " + LevelDataManager.TotalCash);
		}
		else {
			// In the double-tip branch, every later step moves later: profit label at 1.8 s,
			// doubled tip at 2.8 s, bonus 3.4 s and total 3.9 s (3.4 s without a bonus).
			DoubleTipCountHandling = true;
			LeanTween.delayedCall (Panel_LevelFailedPrompt.gameObject, 1.1f, () => {
				StartCoroutine ("CountToForProfit", LevelDataManager.level_tip_price);
			}).setUseEstimatedTime(true);
			PlayerPrefs.SetInt ("Total_Cash", LevelDataManager.TotalCash + LevelDataManager.level_tip_price);
			LevelDataManager.TotalCash = PlayerPrefs.GetInt ("Total_Cash");

			// ProfitLabel is hidden here and brought back at 1.8 s by the animation below.
			Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/ProfitLabel").transform.gameObject.SetActive (false);

			LeanTween.delayedCall (Panel_LevelFailedPrompt.gameObject, 1.8f, () => {
				Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/ProfitLabel").GetComponent<UILabel> ().color = new Color (1f, 1f, 1f, 1f);
				Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/ProfitLabel").transform.gameObject.SetActive (true);
				// The label is reset to opaque white and placed 60 units lower. It then slides up
				// to y = 0 over one second.
				Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/ProfitLabel").transform.gameObject.transform.localPosition = new Vector3 (320f, -60f, 0f);
				LeanTween.moveLocal (Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/ProfitLabel").gameObject, new Vector3 (320f, 0f, 0f), 1f).setEase (LeanTweenType.linear).setOnComplete (() => {
				}).setUseEstimatedTime(true);

				Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/ProfitLabel").GetComponent<UILabel>().color = new Color (1f, 1f, 1f, 1f);
				// When this 1.1 s value tween ends, LossLabel replaces ProfitLabel. LossLabel is
				// the label CountToForDoubleTip writes to on the failed panel.
				LeanTween.value (Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/ProfitLabel").gameObject, CallColorTween, 1f, 0f, 1.1f).setOnComplete (() => {
					Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/LossLabel").transform.gameObject.SetActive (true);
					Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/ProfitLabel").transform.gameObject.SetActive (false);
				}).setUseEstimatedTime(true);
			}).setUseEstimatedTime(true);

			LeanTween.delayedCall (Panel_LevelFailedPrompt.gameObject, 2.8f, () => {
				StartCoroutine ("CountToForDoubleTip", LevelDataManager.level_tip_price);
			}).setUseEstimatedTime(true);

			if (LevelDataManager.DayTargetCompleted && LevelDataManager.OnTimeCompleted && LevelDataManager.AllCustomerServed) {
				bonus = LevelDataManager.level_Total_Customers * 2;

				LeanTween.delayedCall (Panel_LevelFailedPrompt.gameObject, 3.4f, () => {
					StartCoroutine ("CountToForBonus", bonus);
				}).setUseEstimatedTime(true);

				PlayerPrefs.SetInt ("Total_Cash", LevelDataManager.TotalCash + bonus);
				LevelDataManager.TotalCash = PlayerPrefs.GetInt ("Total_Cash");
				LeanTween.delayedCall (Panel_LevelFailedPrompt.gameObject, 3.9f, () => {
					StartCoroutine ("CountToForTotalCash", LevelDataManager.TotalCash);
				}).setUseEstimatedTime(true);

			} else {
				Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/AllServedBonus").GetComponent<UILabel> ().text = "0";
				bonus = 0;
				PlayerPrefs.SetInt ("Total_Cash", LevelDataManager.TotalCash + bonus);
				LevelDataManager.TotalCash = PlayerPrefs.GetInt ("Total_Cash");
				LeanTween.delayedCall (Panel_LevelFailedPrompt.gameObject, 3.4f, () => {
					StartCoroutine ("CountToForTotalCash", LevelDataManager.TotalCash);
				}).setUseEstimatedTime(true);
			}

			LevelDataManager.Logger ("fialed after bonus " + LevelDataManager.TotalCash);

		}
	}
	private void OnUnlimitedEnergyButton()
	{
		soundManager.ButtonSoundPlay();
		GoogleIAB.purchaseProduct ("cooking.express.my.restaurant.energyunlimited", "payload that gets stored and returned");
	}
	private void OnWatchGetEnergyButton()
	{
		soundManager.ButtonSoundPlay();
	}
	public void PauseWatchVideo()
	{
		soundManager.ButtonSoundPlay();
		Panel_PausePrompt.transform.FindChild ("ButtonHeader/RestartWithoutEnergy").gameObject.SetActive (false);
		isWatchVideo = true;
	}
	private void On7DaysSubsriptionButton()
	{
		soundManager.ButtonSoundPlay();
		GoogleIAB.purchaseProduct ("cooking.express.my.restaurant.getenergyforseven", "subscription payload");
	}
	private void OnInstantRefillButton()
	{
		// A purchase is sent only when EnergyRefilledNotWork is 0 and heart is below 10. Every
		// other case shows the "Energy Already Full" popup.
		if (LevelDataManager.EnergyRefilledNotWork == 0) {
			if (LevelDataManager.heart < 10) {
				soundManager.ButtonSoundPlay();
				GoogleIAB.purchaseProduct ("cooking.express.my.restaurant.instantrefillenergy", "payload that gets stored and returned");
			} else {
				GameObject textFly = Instantiate (TextFlyZone, new Vector3 (0f, -650f, 0f), Quaternion.identity)as GameObject;
				// Assigning a parent keeps world scale, so the local scale is set back to one
				// afterwards.
				textFly.transform.parent = Panel_TargetPrompt.transform ;
				textFly.transform.localScale = Vector3.one;
				textFly.GetComponent<PopupAchievement>().ShowPopup ("Energy Already Full", 0.5f, 0.5f);
				soundManager.PromptPopUpSoundPlay();
			}
		} else {
			GameObject textFly = Instantiate (TextFlyZone, new Vector3 (0f, -650f, 0f), Quaternion.identity) as GameObject;
			textFly.transform.parent = Panel_TargetPrompt.transform ;
			textFly.transform.localScale = Vector3.one;
			textFly.GetComponent<PopupAchievement>().ShowPopup ("Energy Already Full", 0.5f, 0.5f);
			soundManager.PromptPopUpSoundPlay();
		}
	}
	public void MaxFoodSubscription()
	{
		soundManager.ButtonSoundPlay();
		GoogleIAB.purchaseProduct ("cooking.express.my.restaurant.maximummode2food", "subscription payload");
	}
	public void UnlimitedFood()
	{
		soundManager.ButtonSoundPlay();
		GoogleIAB.purchaseProduct ("cooking.express.my.restaurant.foodmode2unlimited", "payload that gets stored and returned");
	}
	public void PauseInstantFreezeTimer()
	{
		soundManager.ButtonSoundPlay();
		GoogleIAB.purchaseProduct ("cooking.express.my.restaurant.instantfreez", "payload that gets stored and returned");
	}
	public void OnLevelCompleteHomeButtonDoubleProfit()
	{
		Panel_LevelCompletedPrompt.transform.FindChild ("prompt/ButtonHeader/ProfitButton").gameObject.SetActive (false);
	}
	public void OnLevelCompleteHomeButtonDoubleTip()
	{
		soundManager.ButtonSoundPlay();
		GoogleIAB.purchaseProduct ("cooking.express.my.restaurant.doubletip", "payload that gets stored and returned");
	}
	/// <summary>
	/// Counts the Earning label from target to twice target over duration. For target 50 it moves
	/// from 50 towards 100 and ends at exactly 100.
	/// </summary>
	IEnumerator CountToForDoubleEarning(int target)
	{
		if(target > 0)
		{
			SoundManager.DPlayMusicInstance ("ScoreCount_1", false, false, 1f,1);
		}
		int score = 0;
		int start = target;
		score = start;
		int NewTarget = target*2;
		float timer = 0;
		while (timer < duration)
		{
			float progress = timer / duration;
			score = (int)Mathf.Lerp(start, NewTarget, progress);

			// A value of 2 selects the completed panel. Any other value writes to the failed
			// panel.
			if (LevelCompletedOrNot == 2) {
				Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/Earning").GetComponent<UILabel> ().text = score.ToString ();
			} else {
				Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/Earning").GetComponent<UILabel> ().text = score.ToString ();
			}
			yield return null;
			timer += Time.deltaTime;
		}
		score = NewTarget;
		if(target > 0)
		{
			SoundManager.StopMusic ("ScoreCount_1");
		}
		if (LevelCompletedOrNot == 2) {
			Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/Earning").GetComponent<UILabel> ().text = score.ToString ();
		} else {
			Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/Earning").GetComponent<UILabel> ().text = score.ToString ();
		}
		// Only target, the extra half, is added, because the original earnings were banked
		// earlier.
		PlayerPrefs.SetInt ("Total_Cash", LevelDataManager.TotalCash + target);
		LevelDataManager.TotalCash = PlayerPrefs.GetInt ("Total_Cash");
		LevelDataManager.Logger ("after double earning " + LevelDataManager.TotalCash);

		//achievement

		//Earnings Poor to Rich
		if (LevelDataManager.ValueArray [6] >= 0 && LevelDataManager.ValueArray [6] < 10000) {

			// Slots 6, 7 and 8 take the earnings while their value lies between 0 and their limit
			// (10000, 500000 or 1000000). Once a value reaches its limit, it stops growing.
			LevelDataManager.ValueArray [6] = LevelDataManager.ValueArray [6] + target;
			PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);

			LevelDataManager.AchiMentValueArray [6] = LevelDataManager.AchiMentValueArray [6] + target;
			PlayerPrefsX.SetIntArray ("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
		}

		//Entrepreneur
		if (LevelDataManager.ValueArray [7] >= 0 && LevelDataManager.ValueArray [7] < 500000) {

			LevelDataManager.ValueArray [7] = LevelDataManager.ValueArray [7] + target;
			PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);

			LevelDataManager.AchiMentValueArray [7] = LevelDataManager.AchiMentValueArray [7] + target;
			PlayerPrefsX.SetIntArray ("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
		}

		//Tycoon
		if (LevelDataManager.ValueArray [8] >= 0 && LevelDataManager.ValueArray [8] < 1000000) {

			LevelDataManager.ValueArray [8] = LevelDataManager.ValueArray [8] + target;
			PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);

			LevelDataManager.AchiMentValueArray [8] = LevelDataManager.AchiMentValueArray [8] + target;
			PlayerPrefsX.SetIntArray ("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
		}

		//Saving for PlayerCloude Leaderboard
		if (!PlayerPrefs.HasKey("targetScore")) 
		{
			// targetScore holds the running sum of every doubled-earnings amount. That whole sum
			// is what gets submitted.
			PlayerPrefs.SetInt("targetScore", target);
		}
		else
		{
			PlayerPrefs.SetInt("targetScore", PlayerPrefs.GetInt("targetScore") + target);
		}
		submit_score(PlayerPrefs.GetInt("targetScore"));
	}
	/// <summary>
	/// Same count from target to twice target, written to ProfitLabel or LossLabel. At the end,
	/// target is added once more to the saved cash.
	/// </summary>
	IEnumerator CountToForDoubleTip(int target)
	{
		LevelDataManager.Logger ("hello " );
		if(target > 0)
		{
			SoundManager.DPlayMusicInstance ("ScoreCount_3", false, false, 1f,1);
		}
		int score = 0;
		int start = target;
		score = start;
		int NewTarget = target*2;
		float timer = 0;
		while (timer < duration)
		{
			float progress = timer / duration;
			score = (int)Mathf.Lerp(start, NewTarget, progress);

			if (LevelCompletedOrNot == 2) {
				Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/ProfitLabel").GetComponent<UILabel> ().text = score.ToString ();
			} else {
				Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/LossLabel").GetComponent<UILabel> ().text = score.ToString ();
			}
			yield return null;
			timer += Time.deltaTime;
		}
		score = NewTarget;
		if(target > 0)
		{
			SoundManager.StopMusic ("ScoreCount_3");
		}
		if (LevelCompletedOrNot == 2) {
			Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/ProfitLabel").GetComponent<UILabel> ().text = score.ToString ();
		} else {
			Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/LossLabel").GetComponent<UILabel> ().text = score.ToString ();
		}
		PlayerPrefs.SetInt ("Total_Cash", LevelDataManager.TotalCash + target);
		LevelDataManager.TotalCash = PlayerPrefs.GetInt ("Total_Cash");
	}
	/// <summary>
	/// Receives each value of the LeanTween.value call in LevelFailedDelayedCondition. The visible
	/// change there comes from the tween's completion handler.
	/// </summary>
	private void CallColorTween(float pos)
	{
	}
}
