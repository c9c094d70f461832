/*
 * Runs the gameplay screen's tutorial steps and the animated counters on the end-of-level prompt.
 * TutUpdate polls LevelDataManager.level_tutorial_value and overwrites each value it handles, so
 * every step fires once even when the method is called repeatedly. The tutorial steps restack
 * food-box sprite depths and reposition the TutorialOn overlay's arrow, box and girl. The CountTo
 * coroutines share the duration field and use LevelCompletedOrNot to choose between the completed
 * and failed panels. Earning and bonus totals are also added to achievement arrays saved with
 * PlayerPrefsX, and earnings build a running "targetScore" that is passed to submit_score.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class NewGamePlay : MonoBehaviour {

	/// <summary>
	/// Reads the shared tutorial value on each call. Every handled value is replaced before its
	/// work runs, so a later call falls through instead of repeating the step.
	/// </summary>
	void TutUpdate()
	{
		if(LevelDataManager.level_tutorial_value < 1 )
		{
			if(LevelDataManager.level_tutorial_value==-1)
			{
				// -1 is moved to -2 straight away and TutCount is set to 6, so this branch cannot
				// fire again.
				LevelDataManager.level_tutorial_value = -2;
				TutCount = 6;
			}
			else if(LevelDataManager.level_tutorial_value==-3)
			{
				// The value moves to -4 before the delayed call is scheduled, so a second call in
				// the next three seconds does not queue another one.
				LevelDataManager.level_tutorial_value = -4;
				// After a 3 second delay tied to the TutorialOn object, the timer restarts and the
				// middle food box is raised. FoodBox[1] gets CurrentFoodLayer and its count badge
				// gets depths 37/40, while the outer boxes keep ActualFoodLayer and 22/23.
				LeanTween.delayedCall(TutorialOn.gameObject,3,()=>{
					TimerBar.GetComponent<NewTimerScript>().StopTimer = false;
					FoodBox[0].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
					FoodBox[1].GetComponent<UI2DSprite>().depth = CurrentFoodLayer;
					FoodBox[2].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
					FoodBox[0].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
					FoodBox[0].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;
					FoodBox[1].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 37;
					FoodBox[1].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 40;
					FoodBox[2].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
					FoodBox[2].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;
					// Makes the background fully opaque and sets the arrow at x -335, tilted -20
					// degrees, before the box and girl slide in.
					TutorialOn.transform.FindChild("Bg").GetComponent<UI2DSprite>().color = new Color(1,1,1,1);
					TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(-335,0,0);
					TutorialOn.transform.FindChild("ArrowParent").transform.localRotation =Quaternion.Euler(0,0,-20);
					TutorialOn.transform.FindChild("ArrowParent").transform.localScale = new Vector3(1,1,1);
					TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
					TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
					TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject,TutorialOn.transform.FindChild("Girl").gameObject,true);
					LevelDataManager.Logger("hello this is number fourteen");
					TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = "Tap on the bun base to place it on mixing board.";
					TutorialOn.SetActive(true);

					// Pauses the current customer's mood timer while the prompt shows. The null
					// check skips this when no customer is present.
					if(newCustomer!=null)
					{
						newCustomer.transform.FindChild("Parent").gameObject.transform.FindChild("Mood").GetComponent<MoodScript>().PauseTimer();
					}

				});
			}
		}

		// Step 10 restarts the timer, dims the background to 20% alpha and moves the arrow to
		// (480,166). It hides the box and girl, and the false flag snaps them offscreen. The
		// overlay itself stays active.
		if(LevelDataManager.level_tutorial_value ==10 )
		{
			LevelDataManager.level_tutorial_value = 0;
			TimerBar.GetComponent<NewTimerScript>().StopTimer = false;
			TutorialOn.transform.FindChild("Bg").GetComponent<UI2DSprite>().color = new Color(1,1,1,0.2f);
			TutorialOn.transform.FindChild("ArrowParent").transform.localRotation =Quaternion.Euler(0,0,0);
			TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(480,166,0);
			TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(false);
			TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(false);
			TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject,TutorialOn.transform.FindChild("Girl").gameObject,false);
			TutorialOn.SetActive(true);
		}
		else if(LevelDataManager.level_tutorial_value ==20 )
		{
			// Step 20 is reset to 0 before TutFirstFoodBox runs, so the first food-box step starts
			// only once.
			LevelDataManager.level_tutorial_value = 0;
			TutFirstFoodBox();
		}
	}

	/// <summary>
	/// Forwards the current customer's customerNeeds plus one to the RecipeController object by
	/// SendMessage, then hides TutCusCollider. Nothing happens when there is no customer.
	/// </summary>
	void TutRecipeScriptMethod()
	{
		if(newCustomer!=null)
		{
			GameObject.Find("RecipeController").SendMessage("RecipeItemFromCharScript",newCustomer.GetComponent<charScript>().customerNeeds+1);
			TutorialOn.transform.FindChild("TutCusCollider").gameObject.SetActive( false  );
		}
	}

	/// <summary>
	/// With isActive true, the box is placed at y 800 and slides to y 322 in 0.15 s, and the girl
	/// moves from x 1300 to x 446. The completion callbacks snap both to their exact end points.
	/// setUseEstimatedTime(true) lets LeanTween run on real time, so these slides still play while
	/// Time.timeScale is 0. With isActive false, both are snapped back to their offscreen start
	/// points with no tween.
	/// </summary>
	void TweenForTutBoxAndGirl(GameObject tutBox,GameObject tutgirl,bool isActive)
	{
		if(isActive)
		{
			tutBox.gameObject.transform.localPosition = new Vector3(15,800,0);
			LeanTween.moveLocalY(tutBox.gameObject,322,0.15f).setEase(LeanTweenType.easeInExpo).setOnComplete(()=>{
				tutBox.gameObject.transform.localPosition = new Vector3(15,322,0);
			}).setDelay(0).setUseEstimatedTime(true);

			tutgirl.gameObject.transform.localPosition = new Vector3(1300,-325,0);
			LeanTween.moveLocalX(tutgirl.gameObject,446,0.15f).setEase(LeanTweenType.easeInExpo).setOnComplete(()=>{
				tutgirl.gameObject.transform.localPosition = new Vector3(446,-325,0);
			}).setDelay(0).setUseEstimatedTime(true);
		}else
		{
			tutBox.gameObject.transform.localPosition = new Vector3(15,800,0);
			tutgirl.gameObject.transform.localPosition = new Vector3(1300,-325,0);
		}
	}

	/// <summary>
	/// Works the same as TweenForTutBoxAndGirl, except the box stops at y 165 instead of 322.
	/// </summary>
	void SecondTweenForTutBoxAndGirl(GameObject tutBox,GameObject tutgirl,bool isActive)
	{
		if(isActive)
		{
			tutBox.gameObject.transform.localPosition = new Vector3(15,800,0);
			LeanTween.moveLocalY(tutBox.gameObject,165,0.15f).setEase(LeanTweenType.easeInExpo).setOnComplete(()=>{
				tutBox.gameObject.transform.localPosition = new Vector3(15,165,0);
			}).setDelay(0).setUseEstimatedTime(true);
			
			tutgirl.gameObject.transform.localPosition = new Vector3(1300,-325,0);
			LeanTween.moveLocalX(tutgirl.gameObject,446,0.15f).setEase(LeanTweenType.easeInExpo).setOnComplete(()=>{
				tutgirl.gameObject.transform.localPosition = new Vector3(446,-325,0);
			}).setDelay(0).setUseEstimatedTime(true);
		}else
		{
			tutBox.gameObject.transform.localPosition = new Vector3(15,800,0);
			tutgirl.gameObject.transform.localPosition = new Vector3(1300,-325,0);
		}
	}

	void SecondTutForRefill(int whichFoodBox)
	{
		// Runs only at tutorial value 1 with second_level_tutorial_value 0. Any other pair does
		// nothing, and so does an index outside 0–2 apart from the stored SecTutWhichFoodBox.
		if(LevelDataManager.level_tutorial_value == 1 && LevelDataManager.second_level_tutorial_value == 0)
		{ 
			// Stores the chosen box index in SecTutWhichFoodBox.
			SecTutWhichFoodBox = whichFoodBox;
			switch(whichFoodBox)
			{
			// Each case raises only the chosen box to CurrentFoodLayer with badge depths 37/40.
			// The other two go to ActualFoodLayer with 22/23, and the arrow is placed at
			// (100,-185).
			case 0:
				FoodBox[0].GetComponent<UI2DSprite>().depth = CurrentFoodLayer;
				FoodBox[1].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
				FoodBox[2].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
				FoodBox[0].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 37;
				FoodBox[0].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 40;
				FoodBox[1].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
				FoodBox[1].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;
				FoodBox[2].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
				FoodBox[2].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;

				TutorialOn.transform.FindChild("ArrowParent").transform.localRotation =Quaternion.Euler(0,0,0);
				TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(100,-185,0);
				TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
				TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
				LevelDataManager.Logger("hello 8");
				TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = "Bun top for burger has been consumed.Tap here to stock more.";
				TutorialOn.SetActive(true);
				// Setting timeScale to 0 freezes gameplay, and Time.deltaTime becomes 0 with it.
				// The tutorial slide-in still plays because its tweens use estimated time.
				// AllButtons[3] is given depth 26 in the same step.
				Time.timeScale = 0;
				AllButtons[3].GetComponent<UI2DSprite>().depth = 26;
				TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject,TutorialOn.transform.FindChild("Girl").gameObject,true);
				break;

			case 1:
				FoodBox[0].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
				FoodBox[1].GetComponent<UI2DSprite>().depth = CurrentFoodLayer;
				FoodBox[2].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
				FoodBox[0].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
				FoodBox[0].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;
				FoodBox[1].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 37;
				FoodBox[1].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 40;
				FoodBox[2].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
				FoodBox[2].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;

				TutorialOn.transform.FindChild("ArrowParent").transform.localRotation =Quaternion.Euler(0,0,0);
				TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(100,-185,0);
				TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
				TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
				LevelDataManager.Logger("hello 9");
				TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = "Bun base for burger has been consumed.Tap here to stock more.";
				TutorialOn.SetActive(true);
				Time.timeScale = 0;
				AllButtons[3].GetComponent<UI2DSprite>().depth = 26;
				TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject,TutorialOn.transform.FindChild("Girl").gameObject,true);
				break; 

			case 2:
				FoodBox[0].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
				FoodBox[1].GetComponent<UI2DSprite>().depth = ActualFoodLayer;
				FoodBox[2].GetComponent<UI2DSprite>().depth = CurrentFoodLayer;
				FoodBox[0].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
				FoodBox[0].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;
				FoodBox[1].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 22;
				FoodBox[1].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 23;
				FoodBox[2].transform.FindChild("TextValue/NumberBase").GetComponent<UI2DSprite>().depth = 37;
				FoodBox[2].transform.FindChild("TextValue").GetComponent<UILabel>().depth = 40;

				TutorialOn.transform.FindChild("ArrowParent").transform.localRotation =Quaternion.Euler(0,0,0);
				TutorialOn.transform.FindChild("ArrowParent").transform.localPosition = new Vector3(100,-185,0);
				TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
				TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
				LevelDataManager.Logger("hello 10");
				TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel>().text = "Omelette for burger has been consumed.Tap here to stock more.";
				TutorialOn.SetActive(true);
				Time.timeScale = 0;
				AllButtons[3].GetComponent<UI2DSprite>().depth = 26;
				TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject,TutorialOn.transform.FindChild("Girl").gameObject,true);
				break;
			}
		}
	}
	/// <summary>
	/// Counts the earnings label up from 0 to target over duration seconds, then adds target to the
	/// achievement counters and the saved running score. For example, with duration 2 and target
	/// 500, timer 0.5 gives progress 0.25 and a label of 125. The int cast truncates, so labels
	/// round down.
	/// </summary>
	IEnumerator CountToForEarning(int target) { 
		if(target>0)
		{
			// The counting sound plays only for a positive target, so a zero or negative total
			// counts silently.
			SoundManager.DPlayMusicInstance ("ScoreCount_1", false,false,1.0f,1);
		}

		int score = 0;
		int start = score;
		float timer = 0;

		// If duration is 0 or less, the loop is skipped and only the final value below is shown.
		while (timer < duration)
		{
			float progress = timer / duration;        
			score = (int)Mathf.Lerp(start, target, progress);
			if(LevelCompletedOrNot==2)
			{
				Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/Earning").GetComponent<UILabel>().text = score.ToString();
			}else{
				Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/Earning").GetComponent<UILabel>().text = score.ToString();
			}
			// Yielding before adding deltaTime makes the first frame show the start value.
			yield return null;
			timer += Time.deltaTime;

		}

		// The loop stops before progress reaches 1, so the exact target is written once after it.
		score = target;
		if(target>0)
		{
			SoundManager.StopMusic ("ScoreCount_1");
		}

		if(LevelCompletedOrNot==2)
		{
			Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/Earning").GetComponent<UILabel>().text = score.ToString();
		}else{
			Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/Earning").GetComponent<UILabel>().text = score.ToString();
		}

		// Index 6 grows only while it is between 0 and 9999 before this add. For example, 9990
		// plus 50 becomes 10040, and after that the value no longer changes here. The matching
		// AchiMentValueArray slot gets the same amount, and both arrays are saved.
		if(LevelDataManager.ValueArray[6]>=0 && LevelDataManager.ValueArray[6]<10000)
		{
			LevelDataManager.ValueArray[6] = LevelDataManager.ValueArray[6] + target;
			PlayerPrefsX.SetIntArray("AchievementValueArray",LevelDataManager.ValueArray);
			LevelDataManager.AchiMentValueArray[6] = LevelDataManager.AchiMentValueArray[6] + target;
			PlayerPrefsX.SetIntArray("AchiMentValueArray",LevelDataManager.AchiMentValueArray);
		}

		// Follows the same rule for index 7, with a ceiling of 500000.
		if(LevelDataManager.ValueArray[7]>=0 && LevelDataManager.ValueArray[7]<500000)
		{
			LevelDataManager.ValueArray[7] = LevelDataManager.ValueArray[7] + target;
			PlayerPrefsX.SetIntArray("AchievementValueArray",LevelDataManager.ValueArray);
			LevelDataManager.AchiMentValueArray[7] = LevelDataManager.AchiMentValueArray[7] + target;
			PlayerPrefsX.SetIntArray("AchiMentValueArray",LevelDataManager.AchiMentValueArray);
		}

		// Follows the same rule for index 8, with a ceiling of 1000000.
		if(LevelDataManager.ValueArray[8]>=0 && LevelDataManager.ValueArray[8]<1000000)
		{
			LevelDataManager.ValueArray[8] = LevelDataManager.ValueArray[8] + target;
			PlayerPrefsX.SetIntArray("AchievementValueArray",LevelDataManager.ValueArray);
			LevelDataManager.AchiMentValueArray[8] = LevelDataManager.AchiMentValueArray[8] + target;
			PlayerPrefsX.SetIntArray("AchiMentValueArray",LevelDataManager.AchiMentValueArray);
		}

		// The first level's earnings create the key. Later ones are added to it, so the stored
		// value is a lifetime total.
		if(!PlayerPrefs.HasKey("targetScore"))
		{
			PlayerPrefs.SetInt("targetScore",target);
		}else{
			PlayerPrefs.SetInt("targetScore",(PlayerPrefs.GetInt("targetScore")+target));
		}

		// Sends the lifetime total, not just this level's earnings.
		submit_score(PlayerPrefs.GetInt("targetScore"));
	}

	/// <summary>
	/// Follows the same counting pattern for the expenses label, with a different sound and no
	/// saving.
	/// </summary>
	IEnumerator CountToForExpenses(int target) { 
		if(target>0)
		{
			SoundManager.DPlayMusicInstance ("ScoreCount_2", false,false,1.0f,1);
		}

		int score = 0;
		int start = score;
		
		float timer = 0;

		while (timer < duration)
		{
			float progress = timer / duration;        
			score = (int)Mathf.Lerp(start, target, progress);
			if(LevelCompletedOrNot==2)
			{
				Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/Expenses").GetComponent<UILabel>().text = score.ToString();
			}else{
				Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/Expenses").GetComponent<UILabel>().text = score.ToString();
			}
			yield return null;
			timer += Time.deltaTime;
		}
		
		score = target;
		if(target>0)
		{
			SoundManager.StopMusic ("ScoreCount_2");
		}
		if(LevelCompletedOrNot==2)
		{
			Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/Expenses").GetComponent<UILabel>().text = score.ToString();
		}else{
			Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/Expenses").GetComponent<UILabel>().text = score.ToString();
		}
	}

	/// <summary>
	/// Works like the other counters, but writes ProfitLabel on the completed panel and LossLabel
	/// on the failed panel.
	/// </summary>
	IEnumerator CountToForProfit(int target) { 
		LevelDataManager.Logger("for profit");
		if(target>0)
		{
			SoundManager.DPlayMusicInstance ("ScoreCount_3", false,false,1.0f,1);
		}
		
		int score = 0;
		int start = score;
		
		float timer = 0;
		
		while (timer < duration)
		{
			float progress = timer / duration;        
			score = (int)Mathf.Lerp(start, target, progress);
			if(LevelCompletedOrNot==2)
			{
				Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/ProfitLabel").GetComponent<UILabel>().text = score.ToString();
			}else{
				Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/LossLabel").GetComponent<UILabel>().text = score.ToString();
			}
			yield return null;
			timer += Time.deltaTime;
		}
		
		score = target;
		if(target>0)
		{
			SoundManager.StopMusic ("ScoreCount_3");
		}
		if(LevelCompletedOrNot==2)
		{
			Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/ProfitLabel").GetComponent<UILabel>().text = score.ToString();
		}else{
			Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/LossLabel").GetComponent<UILabel>().text = score.ToString();
		}
	}

	/// <summary>
	/// Counts the all-served bonus label. Afterwards it adds target to achievement index 9, but
	/// only while that value is between 0 and 199.
	/// </summary>
	IEnumerator CountToForBonus(int target) { 
		if(target>0)
		{
			SoundManager.DPlayMusicInstance ("ScoreCount_4", false,false,1.0f,1);
		}
		
		int score = 0;
		int start = score;
		
		float timer = 0;
		
		while (timer < duration)
		{
			float progress = timer / duration;        
			score = (int)Mathf.Lerp(start, target, progress);
			if(LevelCompletedOrNot==2)
			{
				Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/AllServedBonus").GetComponent<UILabel>().text = score.ToString();
			}else{
				Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/AllServedBonus").GetComponent<UILabel>().text = score.ToString();
			}
			yield return null;
			timer += Time.deltaTime;
		}
		
		score = target;
		if(target>0)
		{
			SoundManager.StopMusic ("ScoreCount_4");
		}
		if(LevelCompletedOrNot==2)
		{
			Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/AllServedBonus").GetComponent<UILabel>().text = score.ToString();
		}else{
			Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/AllServedBonus").GetComponent<UILabel>().text = score.ToString();
		}

		if(LevelDataManager.ValueArray[9]>=0 && LevelDataManager.ValueArray[9]<200)
		{
			LevelDataManager.ValueArray[9] = LevelDataManager.ValueArray[9] + target;
			PlayerPrefsX.SetIntArray("AchievementValueArray",LevelDataManager.ValueArray);
			LevelDataManager.AchiMentValueArray[9] = LevelDataManager.AchiMentValueArray[9] + target;
			PlayerPrefsX.SetIntArray("AchiMentValueArray",LevelDataManager.AchiMentValueArray);
		}
	}

	/// <summary>
	/// Counts the cash label from its current value to target instead of from 0. For example, 200
	/// to 350 shows 260 at 0.4 s.
	/// </summary>
	IEnumerator CountToForExtraTotalCash(int target) { 
		if(target>0)
		{
			SoundManager.DPlayMusicInstance ("ScoreCount_5", false,false,1.0f,2);
		}
		
		int score = 0;
		// The start value is always read from the completed panel's CashInCounter, even when the
		// failed panel is written. Convert.ToInt32 throws FormatException if that label text is
		// not a whole number.
		int start = Convert.ToInt32(Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text);
		// Sets the shared duration field to 1 second, so any counter started after this also runs
		// for 1 second.
		duration = 1.0f;
		float timer = 0;
		
		while (timer < duration)
		{
			float progress = timer / duration;        
			score = (int)Mathf.Lerp(start, target, progress);
			if(LevelCompletedOrNot==2)
			{
				Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text = score.ToString();
			}else{
				Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text = score.ToString();
			}
			yield return null;
			timer += Time.deltaTime;
		}
		
		score = target;
		if(target>0)
		{
			SoundManager.StopMusic ("ScoreCount_5");
		}
		if(LevelCompletedOrNot==2)
		{
			Panel_LevelCompletedPrompt.transform.FindChild ("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text = score.ToString();
			// When TutorialCompleteFirstTime is 0, the button header appears with TipButton hidden
			// while double tips are active. ProfitButton is hidden when no rewarded video is
			// available.
			if(TutorialCompleteFirstTime == 0)
			{
				Panel_LevelCompletedPrompt.transform.FindChild ("prompt/ButtonHeader").gameObject.SetActive(true);
				if(StoreManagerScript.isDoubleTipInAllLevelsActive)
				{
					Panel_LevelCompletedPrompt.transform.FindChild ("prompt/ButtonHeader/TipButton").gameObject.SetActive(false);
				}else{
					Panel_LevelCompletedPrompt.transform.FindChild ("prompt/ButtonHeader/TipButton").gameObject.SetActive(true);
				}
				if(!AdsManager.hasRewardedVideo)
				{
					Panel_LevelCompletedPrompt.transform.FindChild ("prompt/ButtonHeader/ProfitButton").gameObject.SetActive(false);
				}

			}else{
				// Otherwise the header appears with Next, Replay, Profit and Tip all hidden.
				Panel_LevelCompletedPrompt.transform.FindChild ("prompt/ButtonHeader").gameObject.SetActive(true);
				Panel_LevelCompletedPrompt.transform.FindChild ("prompt/ButtonHeader/NextButton").gameObject.SetActive(false);
				Panel_LevelCompletedPrompt.transform.FindChild ("prompt/ButtonHeader/ReplayButton").gameObject.SetActive(false);
				Panel_LevelCompletedPrompt.transform.FindChild ("prompt/ButtonHeader/ProfitButton").gameObject.SetActive(false);
				Panel_LevelCompletedPrompt.transform.FindChild ("prompt/ButtonHeader/TipButton").gameObject.SetActive(false);
			}
		}else{
			// On the failed panel, the final cash is written and the header is shown with no
			// change to individual buttons.
			Panel_LevelFailedPrompt.transform.FindChild ("prompt/AllLabels/CashInCounter").GetComponent<UILabel>().text = score.ToString();
			Panel_LevelFailedPrompt.transform.FindChild ("prompt/ButtonHeader").gameObject.SetActive(true);
		}
		
	}

}
