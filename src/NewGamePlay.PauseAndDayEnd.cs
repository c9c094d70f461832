/*
 * Runs the end of each tray order, the pause menu, the replay and home buttons, the day-end
 * verdict, and the choice of which ingredient to restock. Most of the state lives in static
 * LevelDataManager fields, and progress is saved to PlayerPrefs. Time.timeScale drops to 0 on
 * pause and is set back to 1 before every scene load and before either result panel opens.
 * LevelCompletedOrNot ties the pieces together: LevelCompleteCondition sets it to 2, 0 or 1, and
 * OnPauseButton does nothing once it is non-negative. Both replay buttons follow one energy rule.
 * On an unstarred level where an action was taken and EnergyRefilledNotWork is 0, a replay costs
 * two hearts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public partial class NewGamePlay : MonoBehaviour {
	
	/// <summary>
	/// Coroutine that waits, spawns the delivered item and finds which menu recipe the ingredient
	/// list in MakingIndex matches. It then gives the item the matching sprite or the wrong-item
	/// sprite. MakingIndex is emptied at the end, so the next tray starts from nothing.
	/// </summary>
	IEnumerator WaitForItemPrepare()
	{
		// The delay is read from slot 21 of TotalFoodTextValue. WaitForSeconds counts scaled time,
		// so the wait stands still while timeScale is 0.
		float time = LevelDataManager.TotalFoodTextValue[21];
		yield return new WaitForSeconds (time);
		MakingTrayItem.SetActive(false);
		GameObject foodorder = Instantiate(DeliverFoodItem, new Vector3(-1000,-44,0), Quaternion.Euler(0,0,0)) as GameObject;
		// Reparenting keeps the world scale, so the local scale is reset to one afterwards. The
		// final spot is the first entry of FoodPosition.
		foodorder.transform.parent = GameObject.Find("BarContent").transform;
		foodorder.transform.localScale = Vector3.one;
		foodorder.transform.localPosition = FoodPosition[0].transform.localPosition;

		// 1000 marks an ingredient list that matched no recipe. It is checked below and passed on
		// to FoodOrder.
		int foodindex = 0;

		// Tutorial values 0 and -5 both show the hint about where the finished burger lands. Only
		// -5 also ends the tutorial right here.
		if(LevelDataManager.level_tutorial_value == 0 || LevelDataManager.level_tutorial_value == -5)
		{
			TutorialOn.transform.FindChild("ArrowParent").transform.localPosition 	= new Vector3 (-500,90,0);
			TutorialOn.transform.FindChild("ArrowParent").transform.localRotation 	= Quaternion.Euler (0,0,-20);
			TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
			TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
			TweenForTutBoxAndGirl (TutorialOn.transform.FindChild("TutBox").gameObject , TutorialOn.transform.FindChild("Girl").gameObject , true );
			TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel> ().text = "Perfect burger will add to the rolling tray from here.";
			foodorder.GetComponent<UI2DSprite>().depth = 25;

			if(LevelDataManager.level_tutorial_value == -5)
			{
				// Ending the tutorial hides the overlay and sets the timer flag. It saves progress
				// value 1 to PlayerPrefs and resumes the current customer's mood timer when a
				// customer exists.
				TutorialOn.gameObject.SetActive (false);
				tutorialComplete = true;
				TimerBar.GetComponent<NewTimerScript>().StopTimer = true;
				LevelDataManager.level_tutorial_value = 1;
				PlayerPrefs.SetInt("level_tutorial_value", LevelDataManager.level_tutorial_value);
				TutorialCompleteFirstTime = 1;
				if(newCustomer != null)
				{
					newCustomer.transform.FindChild("Parent").gameObject.transform.transform.FindChild("Mood").GetComponent<MoodScript>().ResumeTimer();
				}
			}
		}

		// Linear search for the recipe whose id list equals MakingIndex element by element, order
		// included. A match breaks out with its index. A non-null entry that differs in length or
		// content sets 1000, which a later match overwrites. Example: MakingIndex [2,5,7] against
		// entries [2,5] and [2,5,7] gives 1000 at i=0, then 1 at i=1 and stops.
		for (int i = 0; i < LevelDataManager.MenuMaterialProductId.Length; i++) {
			int[] innerArray = LevelDataManager.MenuMaterialProductId[i];

			int[] MakingIndexArr = MakingIndex.ToArray();

			if(MakingIndexArr != null && innerArray != null)
			{
				if(MakingIndexArr.Length == innerArray.Length)
				{
					if (MakingIndexArr.SequenceEqual(innerArray))
					{
						foodindex = i;
						break;
					}
					else
					{
						foodindex = 1000;
					}
				}
				else
				{
					foodindex = 1000;
				}
			}
		}
		LevelDataManager.Logger ("foodindex  " + foodindex +" MenuMaterial.Length "+MenuMaterial.Length);
		// Three outcomes: a match with a sprite available, a match whose index is past the end of
		// MenuMaterial, and no match. Only the first plays the correct sound. The other two show
		// the last MenuMaterial sprite and store 1000 as the item's index.
		if(foodindex != 1000)
		{
			if(foodindex < MenuMaterial.Length)
			{
				foodorder.GetComponent<UI2DSprite>().sprite2D = MenuMaterial[foodindex];
				foodorder.gameObject.GetComponent<FoodOrder>().foodindex = foodindex;
				foodorder.gameObject.GetComponent<FoodOrder>().FoodPosition = FoodPosition;
				foodorder.gameObject.GetComponent<FoodOrder>().FoodSprite = MenuMaterial[foodindex];
				// ChangeSprite runs only for a correct item, after FoodSprite has been assigned.
				foodorder.gameObject.GetComponent<FoodOrder>().ChangeSprite();
				soundManager.CorrectFoodSoundPlay();
			}
			else
			{
				foodorder.GetComponent<UI2DSprite>().sprite2D = MenuMaterial[MenuMaterial.Length-1];
				foodorder.gameObject.GetComponent<FoodOrder>().foodindex = 1000;
				foodorder.gameObject.GetComponent<FoodOrder>().FoodPosition = FoodPosition;
				soundManager.WrongFoodSoundPlay();
			}
		}
		else
		{
			foodorder.GetComponent<UI2DSprite>().sprite2D = MenuMaterial[MenuMaterial.Length-1];
			foodorder.gameObject.GetComponent<FoodOrder>().foodindex = foodindex;
			foodorder.gameObject.GetComponent<FoodOrder>().FoodPosition = FoodPosition;
			soundManager.WrongFoodSoundPlay();
		}
		// Cleared only after matching, so the comparison above still sees this tray. TrimExcess
		// also drops the list's spare capacity.
		MakingIndex.Clear();
		MakingIndex.TrimExcess();

		// In the regular tutorial (value 0), the next step comes two seconds later. The arrow
		// hides, the serving hint appears, the background dims to 20% opacity and TutCount becomes
		// 4. timeScale is forced to 1 inside the callback.
		if(LevelDataManager.level_tutorial_value == 0)
		{
			LeanTween.delayedCall(TutorialOn.gameObject , 2.0f , ()=>{
				TutorialOn.transform.FindChild("ArrowParent").transform.gameObject.SetActive(false);
				TutorialOn.transform.FindChild("TutBox").transform.gameObject.SetActive(true);
				TutorialOn.transform.FindChild("Girl").transform.gameObject.SetActive(true);
				TweenForTutBoxAndGirl (TutorialOn.transform.FindChild("TutBox").gameObject , TutorialOn.transform.FindChild("Girl").gameObject , true );
				TutorialOn.transform.FindChild("TutBox/TutLabel").GetComponent<UILabel> ().text = "Item will automatically serve to the customer and cash will be added to your cash counter.";

				TutorialOn.transform.FindChild("Bg").GetComponent<UI2DSprite>().color = new Color (1,1,1,0.2f);
				TutCount = 4;
				Time.timeScale = 1;
			});
		}

	}

	/// <summary>
	/// Opens the pause panel and stops game time. prompt_bottom and RestartWithoutEnergy need an
	/// unstarred level, an action taken and EnergyRefilledNotWork of 0; RestartWithoutEnergy also
	/// needs a rewarded video. InstantFreeze needs an unstarred level with an action taken, LevelNo
	/// above 10, and no freeze running.
	/// </summary>
	public void OnPauseButton()
	{
	   // Any non-negative value means LevelCompleteCondition has already judged the day, so the
	   // pause request is ignored.
	   if(LevelCompletedOrNot >= 0)
		{
			return;
		}
		soundManager.ButtonSoundPlay();
		Time.timeScale = 0;
		
		NGUITools.SetActive(Panel_PausePrompt , true);
		Panel_PausePrompt.transform.FindChild("TargetMoney").GetComponent<UILabel>().text = LevelDataManager.level_Target_Money.ToString();
		Panel_PausePrompt.transform.FindChild("CurrentMoney").GetComponent<UILabel>().text = LevelDataManager.level_collected_cash.ToString();

		// LevelNo counts from 1, so LevelNo-1 is this level's slot. 0 stars means no clear has
		// been recorded for it.
		if(LevelDataManager.StarsObtained[LevelDataManager.LevelNo-1]==0)
		{
			if(LevelDataManager.AnyActionPerformForEnergy > 0)
			{
				if(LevelDataManager.EnergyRefilledNotWork == 0 )
				{
					Panel_PausePrompt.transform.FindChild("prompt_bottom").gameObject.SetActive(true);

					if(LevelDataManager.LevelNo > 10)
					{
						if(StoreManagerScript.isInstantFreezeTimerActive)
						{
							Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive(false);
						}
						else
						{
							Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive(true);
						}

					}
					else
					{
						Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive(false);
					}
					
					if(AdsManager.hasRewardedVideo)
					{
						Panel_PausePrompt.transform.FindChild("ButtonHeader/RestartWithoutEnergy").gameObject.SetActive(true);
					}
					else
					{
						Panel_PausePrompt.transform.FindChild("ButtonHeader/RestartWithoutEnergy").gameObject.SetActive(false);
					}

					// The panel snaps to y -140, then springs to -270 after a 0.3 s delay.
					// setUseEstimatedTime makes the tween run on real time, because timeScale is
					// already 0 here.
					Panel_PausePrompt.transform.FindChild("prompt_bottom").transform.localPosition = new Vector3 (0,-140,0);
					LeanTween.moveLocal (Panel_PausePrompt.transform.FindChild("prompt_bottom").gameObject, new Vector3 (0,-270,0), 0.5f).setEase (LeanTweenType.easeSpring).setOnComplete (() => {

					}).setDelay (0.3f).setUseEstimatedTime (true);
				}
				else
				{
					Panel_PausePrompt.transform.FindChild("prompt_bottom").gameObject.SetActive(false);
					Panel_PausePrompt.transform.FindChild("ButtonHeader/RestartWithoutEnergy").gameObject.SetActive(false);
					if(LevelDataManager.LevelNo > 10)
					{
						if(StoreManagerScript.isInstantFreezeTimerActive)
						{
							Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive(false);
						}
						else
						{
							Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive(true);
						}
					}
					else
					{
						Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive(false);
					}
				}
			}
			else
			{
				Panel_PausePrompt.transform.FindChild("prompt_bottom").gameObject.SetActive(false);
				Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive(false);
				Panel_PausePrompt.transform.FindChild("ButtonHeader/RestartWithoutEnergy").gameObject.SetActive(false);
			}
			
		}
		else
		{
			Panel_PausePrompt.transform.FindChild("prompt_bottom").gameObject.SetActive(false);
			Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive(false);
			Panel_PausePrompt.transform.FindChild("ButtonHeader/RestartWithoutEnergy").gameObject.SetActive(false);
		}
		// The TimerRemaining music pauses with the game and is resumed by OnPauseResumeButton.
		SoundManager.PauseMusic("TimerRemaining");
	}

	/// <summary>
	/// Each Char_ method only writes a log line.
	/// </summary>
	void Char_1()
	{
		LevelDataManager.Logger("Remove Char_1");
	}
	void Char_2()
	{
		LevelDataManager.Logger("Remove Char_2");
	}
	void Char_3()
	{
		LevelDataManager.Logger("Remove Char_3");
	}
	void Char_4()
	{
		LevelDataManager.Logger("Remove Char_4");
	}
	void Char_5()
	{
		LevelDataManager.Logger("Remove Char_5");
	}
	void Char_6()
	{
		LevelDataManager.Logger("Remove Char_6");
	}

	/// <summary>
	/// Undoes OnPauseButton: it restores time, hides the panel and resumes the TimerRemaining
	/// music.
	/// </summary>
	public void OnPauseResumeButton()
	{
		soundManager.ButtonSoundPlay();
		Time.timeScale = 1;
		
		NGUITools.SetActive(Panel_PausePrompt , false);
		SoundManager.ResumeMusic("TimerRemaining");
	}
	
	/// <summary>
	/// Take the branch where the level is unstarred, an action was taken and EnergyRefilledNotWork
	/// is 0. There a replay costs two hearts, and with fewer than two the energy prompt opens
	/// instead of reloading. Every other case reloads the scene at no cost.
	/// </summary>
	public void OnPauseReplayButton()
	{
		soundManager.ButtonSoundPlay();
		if(LevelDataManager.StarsObtained[LevelDataManager.LevelNo-1]==0)
		{
			if(LevelDataManager.AnyActionPerformForEnergy > 0)
			{
				if(LevelDataManager.EnergyRefilledNotWork == 0 )
				{
					if(LevelDataManager.heart < 2)
					{
						OnEnergyPlusButton();
					}
					else
					{
						LevelDataManager.AddHeart(-2);
						// timeScale is global and outlasts the scene change, so it is reset from
						// the pause value of 0 before loading.
						Time.timeScale = 1;
						// Application.LoadLevel completes on the next frame, so ShopParent can
						// still be found in the current scene right after this call.
						Application.LoadLevel("GamePlay");
						GameObject.Find("ShopParent").GetComponent<ShopScript>().LoadingPageActive();
					}
				}
				else
				{
					Time.timeScale = 1;
					Application.LoadLevel("GamePlay");
					GameObject.Find("ShopParent").GetComponent<ShopScript>().LoadingPageActive();
				}
			}
			else
			{
				Time.timeScale = 1;
				Application.LoadLevel("GamePlay");
				GameObject.Find("ShopParent").GetComponent<ShopScript>().LoadingPageActive();
			}
		}
		else
		{
			Time.timeScale = 1;
			Application.LoadLevel("GamePlay");
			GameObject.Find("ShopParent").GetComponent<ShopScript>().LoadingPageActive();
		}
	}
	
	/// <summary>
	/// Reloads with no heart check or charge. OnPauseButton shows this button only when a rewarded
	/// video is available.
	/// </summary>
	public void RestartReplayButtonWithoutEnergy()
	{
		Time.timeScale = 1;
		Application.LoadLevel("GamePlay");
		GameObject.Find("ShopParent").GetComponent<ShopScript>().LoadingPageActive();
	}
	/// <summary>
	/// Shows the energy prompt. The heart count is refreshed from PlayerPrefs when it is saved
	/// there. At 10 or more, the refill offers hide and a full-life message shows; otherwise the
	/// countdown to the next life and the offers appear.
	/// </summary>
	void OnEnergyPlusButton()
	{
		soundManager.ButtonSoundPlay();
		Panel_TargetPrompt.SetActive(true);
		Panel_TargetPrompt.transform.FindChild("EnergyPrompt").gameObject.SetActive (true);
		Panel_TargetPrompt.transform.FindChild("EnergyPrompt").gameObject.GetComponent<Animation>().Play("PromptAnim");
		if(PlayerPrefs.HasKey("heart"))
		{
			LevelDataManager.heart = PlayerPrefs.GetInt("heart");
		}
		if(LevelDataManager.heart >= 10)
		{
			Panel_TargetPrompt.transform.FindChild("EnergyPrompt/TimeLabel").GetComponent<UILabel>().text = "Your life is full";
			Panel_TargetPrompt.transform.FindChild("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (false);
			Panel_TargetPrompt.transform.FindChild("EnergyPrompt/UnlimitedEnery").gameObject.SetActive (false);
			Panel_TargetPrompt.transform.FindChild("EnergyPrompt/7DaysSubsription").gameObject.SetActive (false);
		}
		else
		{
			Panel_TargetPrompt.transform.FindChild("EnergyPrompt/TimeLabel").GetComponent<UILabel>().text = "Time to next life : "+LevelDataManager.lbTimeLife;
			Panel_TargetPrompt.transform.FindChild("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (true);
			Panel_TargetPrompt.transform.FindChild("EnergyPrompt/UnlimitedEnery").gameObject.SetActive (true);
			Panel_TargetPrompt.transform.FindChild("EnergyPrompt/7DaysSubsription").gameObject.SetActive (true);
		}
		// Drives CallLeanTween2 from 1 to 0 over 0.1 s.
		LeanTween.value (Panel_TargetPrompt.transform.FindChild("EnergyPrompt").gameObject, CallLeanTween2 , 1.0f , 0.0f, 0.1f);
	}
	/// <summary>
	/// Plays the reverse prompt animation and hides the panel when the 0.1 s tween ends. Estimated
	/// time lets that tween finish even while timeScale is 0.
	/// </summary>
	void OnTargetCloseButton()
	{
		soundManager.ButtonSoundPlay();
		Panel_TargetPrompt.transform.FindChild("EnergyPrompt").gameObject.GetComponent<Animation>().Play("PromptAnimReverse");
		LeanTween.value (Panel_TargetPrompt.transform.FindChild("EnergyPrompt").gameObject, CallLeanTween2 , 1.0f , 0.0f, 0.1f).setOnComplete(()=>{

			Panel_TargetPrompt.SetActive (false);
			LevelDataManager.ShopPromptAllOpenOrClosed = false;
		}).setUseEstimatedTime(true);
	}
	/// <summary>
	/// Leaves for the home scene with HomePageDisplayOrLevelPage set to 1.
	/// </summary>
	public void OnPauseHomeButton()
	{
		soundManager.ButtonSoundPlay();
		Time.timeScale = 1;
		
		NGUITools.SetActive(Panel_PausePrompt , false);
		LevelDataManager.HomePageDisplayOrLevelPage = 1;
		Application.LoadLevel("HomePlay");
		GameObject.Find("ShopParent").GetComponent<ShopScript>().LoadingPageActive();
	}
	
	public void OnLevelCompleteNextButton()
	{
		soundManager.ButtonSoundPlay();
		Time.timeScale = 1;
		
		LevelDataManager.HomePageDisplayOrLevelPage = 1;
		Application.LoadLevel("HomePlay");
		GameObject.Find("ShopParent").GetComponent<ShopScript>().LoadingPageActive();

	}
	
	public void OnLevelCompleteReplayButton()
	{
		soundManager.ButtonSoundPlay();
		Time.timeScale = 1;
		Application.LoadLevel("GamePlay");
		GameObject.Find("ShopParent").GetComponent<ShopScript>().LoadingPageActive();
	}
	
	/// <summary>
	/// HomePageDisplayOrLevelPage becomes 0 only after the tutorial run; otherwise the stored value
	/// is kept.
	/// </summary>
	public void OnLevelCompleteHomeButton()
	{
		soundManager.ButtonSoundPlay();
		Time.timeScale = 1;
		if(TutorialCompleteFirstTime != 0)
		{
			LevelDataManager.HomePageDisplayOrLevelPage = 0;
		}
		Application.LoadLevel("HomePlay");
		GameObject.Find("ShopParent").GetComponent<ShopScript>().LoadingPageActive();
	}
	
	/// <summary>
	/// Uses the pause replay path, so the same heart cost applies after a failed day.
	/// </summary>
	public void OnLevelFailedReplayButton()
	{
		OnPauseReplayButton();
	}
	
	public void OnLevelFailedHomeButton()
	{
		soundManager.ButtonSoundPlay();
		Time.timeScale = 1;
		Application.LoadLevel("HomePlay");
		GameObject.Find("ShopParent").GetComponent<ShopScript>().LoadingPageActive();
	}

	/// <summary>
	/// Judges the day, updates stars, achievements and unlocks, then opens the complete or failed
	/// panel. LevelCompletedOrNot ends as 2 for a pass, 0 for a fail, and 1 once the failed panel
	/// is open. A panel opens only when gameIsFinished is true and neither result panel is already
	/// active, so repeated calls do not open one twice.
	/// </summary>
	void LevelCompleteCondition()
	{
		bonus = 0;
		TimerBar.GetComponent<NewTimerScript>().StopTimeIcon();
		// The tutorial run (TutorialCompleteFirstTime not 0) always passes with every flag set,
		// and skips stars and unlocks.
		if(TutorialCompleteFirstTime == 0)
		{
			if(LevelDataManager.level_collected_cash >= LevelDataManager.level_Target_Money)
			{
				// Reaching the cash target gives 1 star, finishing before the timer ran out raises
				// it to 2, and serving every customer adds one more. Example: target met, timer
				// expired and all served gives 1, then 2; all three conditions give 3.
				int starsObtained = 0;
				LevelDataManager.DayTargetCompleted = true;
				starsObtained = 1;
				
				if(TimerBar.GetComponent<NewTimerScript>().TimeFinish == false)
				{
					LevelDataManager.OnTimeCompleted = true;
					starsObtained = 2;
				}
				
				if(LevelDataManager.level_Total_Customers == LevelDataManager.customer_Served_Count)
				{
					LevelDataManager.AllCustomerServed = true;
					if(starsObtained == 1)
						starsObtained = 2;
					else
						starsObtained = 3;
				}
				
				LevelCompletedOrNot = 2;
				
				// Only an improvement is saved, so a replay with fewer stars keeps the best
				// result.
				if(LevelDataManager.StarsObtained[LevelDataManager.LevelNo-1] < starsObtained)
				{
					LevelDataManager.Logger(" get  stars "+ starsObtained);
					LevelDataManager.StarsObtained[LevelDataManager.LevelNo-1] = starsObtained;
					PlayerPrefsX.SetIntArray("StarsObtained", LevelDataManager.StarsObtained);
					
					// A new three-star result advances achievement counters 3, 4 and 5, each only
					// while below 7, 15 and 25 respectively. ValueArray and AchiMentValueArray are
					// incremented and saved together.
					if(starsObtained == 3)
					{
						if(LevelDataManager.ValueArray[3] >= 0 && LevelDataManager.ValueArray[3] <7)
						{
							LevelDataManager.ValueArray[3]++;
							PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
							LevelDataManager.AchiMentValueArray[3]++;
							PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
						}
						if(LevelDataManager.ValueArray[4] >= 0 && LevelDataManager.ValueArray[4] <15)
						{
							LevelDataManager.ValueArray[4]++;
							PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
							LevelDataManager.AchiMentValueArray[4]++;
							PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
						}
						
						if(LevelDataManager.ValueArray[5] >= 0 && LevelDataManager.ValueArray[5] <25)
						{
							LevelDataManager.ValueArray[5]++;
							PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
							LevelDataManager.AchiMentValueArray[5]++;
							PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
						}
					}
				}
			}
			else
			{
				// Target missed: this counts as a fail and is shown in the branch below.
				LevelCompletedOrNot = 0;
			}
		}
		else
		{
			LevelCompletedOrNot = 2;
			LevelDataManager.DayTargetCompleted = true;
			LevelDataManager.OnTimeCompleted = true;
			LevelDataManager.AllCustomerServed = true;
		}
		
		if(LevelCompletedOrNot == 2 && gameIsFinished == true && Panel_LevelCompletedPrompt.activeSelf == false && Panel_LevelFailedPrompt.activeSelf == false)
		{
			LevelDataManager.Logger(" level complete ");

			NGUITools.SetActive(Panel_PausePrompt , false);
			NGUITools.SetActive(Panel_LevelFailedPrompt , false);
			NGUITools.SetActive(Panel_LevelBurgerFree , false);
			NGUITools.SetActive(CheckMark , false);
			
			Time.timeScale = 1;
			// The TweenTransform on Bg_0/Bg_4_1 is disabled in both result branches.
			GameObject.Find("Bg_0/Bg_4_1").GetComponent<TweenTransform>().enabled = false;
			
			if(TutorialCompleteFirstTime == 0)
			{
				// The next level is unlocked only from a level that is itself unlocked. LevelArray
				// is indexed from 0 while LevelNo starts at 1, so index LevelNo is the following
				// level. Level 66 unlocks nothing further, and a replay of a cleared level, whose
				// next level is already open, counts in neither counter below.
				if(LevelDataManager.LevelArray[LevelDataManager.LevelNo-1] == 1)
				{
					if(LevelDataManager.LevelNo < 66 && LevelDataManager.LevelArray[LevelDataManager.LevelNo] == 0)
					{
						LevelDataManager.LevelArray[LevelDataManager.LevelNo] = 1;
						
						// Counters 13 and 27 count newly unlocked levels, capped at 7 and 66.
						if(LevelDataManager.ValueArray[13] >= 0 && LevelDataManager.ValueArray[13] <7)
						{
							LevelDataManager.ValueArray[13]++;
							PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
							LevelDataManager.AchiMentValueArray[13]++;
							PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
						}
						
						if(LevelDataManager.ValueArray[27] >= 0 && LevelDataManager.ValueArray[27] <66)
						{
							LevelDataManager.ValueArray[27]++;
							PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
							LevelDataManager.AchiMentValueArray[27]++;
							PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
						}
					}
					// LevelArray is saved whenever the current level is unlocked, even when
					// nothing new opened.
					PlayerPrefsX.SetIntArray("LevelArray", LevelDataManager.LevelArray);
				}
			}
			
			// The prompt and its inner block are reset to fixed positions, and the inner part is
			// hidden, before LevelCompleteFinalTweening runs.
			NGUITools.SetActive(Panel_LevelCompletedPrompt , true);
			Panel_LevelCompletedPrompt.transform.FindChild("prompt").gameObject.transform.localPosition = new Vector3 (0,0,0);
			Panel_LevelCompletedPrompt.transform.FindChild("prompt/prompt_inner").gameObject.transform.localPosition = new Vector3 (0,-19.9f,0);
			Panel_LevelCompletedPrompt.transform.FindChild("prompt/prompt_inner").gameObject.SetActive(false);
			if(TutorialCompleteFirstTime == 0)
			{
				Panel_LevelCompletedPrompt.transform.FindChild("prompt/uppertitle/DayLabel").GetComponent<UILabel>().text = "Day " +LevelDataManager.LevelNo.ToString();
			}
			else
			{
				Panel_LevelCompletedPrompt.transform.FindChild("prompt/uppertitle/DayLabel").GetComponent<UILabel>().text = "Tutorial";
			}
			LevelCompleteFinalTweening();
		}
		else if(LevelCompletedOrNot == 0 && gameIsFinished == true && Panel_LevelFailedPrompt.activeSelf == false && Panel_LevelCompletedPrompt.activeSelf == false)
		{
			LevelDataManager.Logger(" level fail ");
			
			NGUITools.SetActive(Panel_PausePrompt , false);
			NGUITools.SetActive(Panel_LevelCompletedPrompt , false);
			NGUITools.SetActive(Panel_LevelBurgerFree , false);
			NGUITools.SetActive(CheckMark , false);
			
			Time.timeScale = 1;
			
			// Set to 1 as soon as the failed panel is chosen.
			LevelCompletedOrNot = 1;
			GameObject.Find("Bg_0/Bg_4_1").GetComponent<TweenTransform>().enabled = false;
			
			// A fail resets counter 13 to 0 while it is within 0 to 6, so it counts unlocks since
			// the last failure. Counter 27 is not reset here.
			if(LevelDataManager.ValueArray[13] >= 0 && LevelDataManager.ValueArray[13] <7)
			{
				LevelDataManager.ValueArray[13] = 0;
				PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
				LevelDataManager.AchiMentValueArray[13] = 0;
				PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
			}
			
			NGUITools.SetActive(Panel_LevelFailedPrompt , true);
			Panel_LevelFailedPrompt.transform.FindChild("prompt").gameObject.transform.localPosition = new Vector3 (0,0,0);
			Panel_LevelFailedPrompt.transform.FindChild("prompt/prompt_inner").gameObject.transform.localPosition = new Vector3 (0,-19.9f,0);
			Panel_LevelFailedPrompt.transform.FindChild("prompt/prompt_inner").gameObject.SetActive(false);
			Panel_LevelFailedPrompt.transform.FindChild("prompt/InfoMessage").gameObject.SetActive(false);
			Panel_LevelFailedPrompt.transform.FindChild("prompt/uppertitle/DayLabel").GetComponent<UILabel>().text = "Day " +LevelDataManager.LevelNo.ToString();
			LevelFailedFinalTweening();
		}
	}
	/// <summary>
	/// Selects or clears one ingredient box for restocking and shows its two prices. The box index
	/// is the tapped object's parent name parsed as an int. Tapping the selected box again, or a
	/// box already full, clears the selection; WhichDeliveryPerform -1 means nothing is selected.
	/// Setting AnyActionPerformForEnergy to 1 is what later makes a pause replay cost hearts.
	/// </summary>
	void OnAddBurgerButton(GameObject go)
	{
		soundManager.ButtonSoundPlay();
		LevelDataManager.AnyActionPerformForEnergy= 1;
		string btnName = go.gameObject.transform.parent.name;
		// During the second-level tutorial, the box comes from SecTutWhichFoodBox instead of the
		// tap. go is redirected to that box's Bg so the check mark lands there, and the tutorial
		// arrow moves to the free button.
		if(LevelDataManager.level_tutorial_value == 1 && LevelDataManager.second_level_tutorial_value == 0)
		{
			btnName = SecTutWhichFoodBox.ToString();

			Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localRotation = Quaternion.Euler(0 , 0 , 0);
			Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent").transform.localPosition = new Vector3(-55 , -90 , 0);
			Panel_LevelBurgerFree.transform.FindChild("TutorialStep/ArrowParent/TutCusCollider").GetComponent<UIButtonMessage>().functionName = "OnFreeButton";
			Panel_LevelBurgerFree.transform.FindChild("TutorialStep/TutBox/TutLabel").GetComponent<UILabel> ().text = "Tap free button to stock up the selected ingredients.";
			SecondTweenForTutBoxAndGirl (Panel_LevelBurgerFree.transform.FindChild("TutorialStep/TutBox").gameObject , Panel_LevelBurgerFree.transform.FindChild("TutorialStep/Girl").gameObject , true );
			go = Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+btnName+"/Bg").gameObject;
		}
		
		int[] TotalFoodTextValueArray = LevelDataManager.TotalFoodTextValue;
		int idx = System.Convert.ToInt32(btnName);
		if(btnName != string.Empty)
		{
			if(LevelDataManager.FoodTextValue[idx] != TotalFoodTextValueArray[idx])
			{
				if(LevelDataManager.WhichDeliveryPerform != idx)
				{
					CheckMark.SetActive (true);
					// The check mark is reparented next to the tapped object and placed at its
					// local position.
					CheckMark.transform.parent = go.gameObject.transform.parent.transform;
					CheckMark.transform.localPosition = go.gameObject.transform.localPosition;
					
					// freeprice is the unit price times the missing count, and expressprice adds
					// 15% and rounds. Example: price 4 with 7 of 10 in stock leaves 3 missing.
					// That gives freeprice 12 and expressprice RoundToInt(12 + 1.8) = 14.
					expressprice = Mathf.RoundToInt(LevelDataManager.FoodPrice[idx] * (TotalFoodTextValueArray[idx]- LevelDataManager.FoodTextValue [idx]) + LevelDataManager.FoodPrice[idx] * (TotalFoodTextValueArray[idx]- LevelDataManager.FoodTextValue [idx])*0.15f);
					freeprice = LevelDataManager.FoodPrice [idx] * (TotalFoodTextValueArray [idx] - LevelDataManager.FoodTextValue [idx]);
					
					ExpressLabel.GetComponent<UILabel>().text = expressprice.ToString();
					FreeLabel.GetComponent<UILabel>().text = freeprice.ToString();
					LevelDataManager.WhichDeliveryPerform = idx;
				}
				else
				{
					CheckMark.SetActive (false);
					LevelDataManager.WhichDeliveryPerform = -1;
					expressprice = 0;
					freeprice = 0;
					ExpressLabel.GetComponent<UILabel>().text = "0";
					FreeLabel.GetComponent<UILabel>().text = "0";
				}
			}
			else
			{
				CheckMark.SetActive (false);
				LevelDataManager.WhichDeliveryPerform = -1;
				expressprice = 0;
				freeprice = 0;
				ExpressLabel.GetComponent<UILabel>().text = "0";
				FreeLabel.GetComponent<UILabel>().text = "0";
			}
		}
		else
		{
			CheckMark.SetActive (false);
			LevelDataManager.WhichDeliveryPerform = -1;
			expressprice = 0;
			freeprice = 0;
			ExpressLabel.GetComponent<UILabel>().text = "0";
			FreeLabel.GetComponent<UILabel>().text = "0";
		}
	}
}
