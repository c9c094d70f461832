/*
 * Handles the player's in-day actions: preparing an item, pausing, replaying, leaving, and
 * settling the end of a day. OnHandButton checks the tray and flags that an action happened, then
 * starts WaitForItemPrepare. After a delay, that coroutine spawns the finished item, matches the
 * sorted MakingIndex against LevelDataManager.MenuMaterialProductId, and empties MakingIndex.
 * OnPauseButton and OnPauseReplayButton read the same three values (stored stars, the action flag
 * and EnergyRefilledNotWork) to choose which buttons to show and whether a replay costs hearts.
 * LevelCompleteCondition scores the day, saves stars, counters and unlocked days through
 * PlayerPrefsX, and opens the completed or failed panel once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class NewGamePlay2 : MonoBehaviour {

	public void OnHandButton(){
		// LevelCompleteCondition sets LevelCompletedOrNot to 0, 1 or 2. Any value above -1 means
		// the day is settled, so tray presses are ignored from then on.
		if(LevelCompletedOrNot>-1)
			return;

		// MakingTrayItem stays active from the moment a preparation starts until
		// WaitForItemPrepare hides it. This refusal keeps a second coroutine from starting while
		// the first one still needs MakingIndex.
		if(MakingTrayItem.activeSelf)
		{
			GameObject popup = Instantiate (TextFlyZone,new Vector3(0f,-650f,0f),Quaternion.identity)as GameObject;
			popup.transform.parent=Panel_Dialog.transform;
			popup.transform.localScale=Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup ("Hold on.Sandwich will need some time to prepare.",0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
			return;
		}
		// Only the first tray slot is checked. If it is inactive, the tray counts as empty.
		if(!TrayIngredients[0].activeSelf)
		{
			GameObject popup = Instantiate (TextFlyZone,new Vector3(0f,-650f,0f),Quaternion.identity)as GameObject;
			popup.transform.parent=Panel_Dialog.transform;
			popup.transform.localScale=Vector3.one;
			popup.GetComponent<PopupAchievement>().ShowPopup ("Add Ingredients",0.5f,0.5f);
			soundManager.LockFoodSoundPlay();
		}else {
			//for energy
			LevelDataManager.AnyActionPerformForEnergy=1;
			soundManager.MakingSoundPlay();
			// Sorting makes the later SequenceEqual match independent of the order the ingredients
			// were added. For example, picks 5 then 2 become [2,5], which matches only a recipe
			// stored as [2,5].
			MakingIndex.Sort();
			MakingTrayItem.SetActive(true);
			// Tutorial values 0 and -5 both move the arrow and show the prepare hint. For -5, the
			// box and girl are hidden again straight away before the tween call.
			if(LevelDataManager.level_tutorial_value==0||LevelDataManager.level_tutorial_value==-5)
			{
				TutorialOn.transform.FindChild("ArrowParent").transform.localPosition=new Vector3(90f,15f,0f);
				GameObject tutBox=TutorialOn.transform.FindChild("TutBox").transform.gameObject;
				tutBox.gameObject.SetActive(true);
				GameObject tutGirl=TutorialOn.transform.FindChild("Girl").transform.gameObject;
				tutGirl.gameObject.SetActive(true);
				LevelDataManager.Logger("hello this is number nine");
				tutBox.transform.FindChild("TutLabel").gameObject.GetComponent<UILabel>().text="Hold on.Sandwich will need some time to prepare.";
				AllButtons[2].gameObject.GetComponent<UI2DSprite>().depth=5;
				if(LevelDataManager.level_tutorial_value==-5)
				{
					tutBox.gameObject.SetActive(false);
					tutGirl.gameObject.SetActive(false);
					TweenForTutBoxAndGirl(tutBox,tutGirl,false);
				}
				else
				{
					TweenForTutBoxAndGirl(tutBox,tutGirl,true);
				}
			}
			// Only the tray visuals are hidden here. The chosen ids stay in MakingIndex until
			// WaitForItemPrepare reads and clears them.
			for(int i=0;i<TrayIngredients.Length;i++)
			{
				TrayIngredients[i].SetActive(false);
			}
			StartCoroutine(WaitForItemPrepare());
		}
	}
	IEnumerator WaitForItemPrepare(){
		// The delay in seconds comes from slot 21 of TotalFoodTextValue2. WaitForSeconds runs on
		// scaled time, so a pause (timeScale 0) also stops this wait.
		float time = LevelDataManager.TotalFoodTextValue2[21];
		yield return new WaitForSeconds(time);
		MakingTrayItem.SetActive(false);
		// The item is created off-screen and then reparented under BarContent. Its scale is reset
		// to one and it is placed at FoodPosition[0], because reparenting keeps the world
		// transform.
		GameObject foodorder= Instantiate(DeliverFoodItem,new Vector3(-1000,-44f,0f),Quaternion.Euler(0,0,0))as GameObject;
		foodorder.transform.parent=GameObject.Find("BarContent").transform;
		foodorder.transform.localScale=Vector3.one;
		foodorder.transform.localPosition=FoodPosition[0].transform.localPosition;

		// foodindex starts at 0. The value 1000 marks "no recipe matched" in this method and is
		// also stored on FoodOrder for wrong items.
		int foodindex=0;
		if(LevelDataManager.level_tutorial_value==0||LevelDataManager.level_tutorial_value==-5)
		{
			TutorialOn.transform.FindChild("ArrowParent").transform.localPosition=new Vector3(-500f,90f,0f);
			TutorialOn.transform.FindChild("ArrowParent").transform.localRotation=Quaternion.Euler(new Vector3(0f,0f,-20f));
			GameObject tutBox=TutorialOn.transform.FindChild("TutBox").transform.gameObject;
			tutBox.gameObject.SetActive(true);
			GameObject tutGirl=TutorialOn.transform.FindChild("Girl").transform.gameObject;
			tutGirl.gameObject.SetActive(true);
			TweenForTutBoxAndGirl(tutBox,tutGirl,true);
			tutBox.transform.FindChild("TutLabel").gameObject.GetComponent<UILabel>().text="Perfect burger will add to the rolling tray from here.";
			foodorder.gameObject.GetComponent<UI2DSprite>().depth=25;
			// Tutorial value -5 ends the tutorial here. It persists level_tutorial_value as 1 and
			// stops the timer. It also sets TutorialCompleteFirstTime to 1, which sends
			// LevelCompleteCondition down its tutorial branch. The mood timer resumes only when a
			// customer exists.
			if(LevelDataManager.level_tutorial_value==-5)
			{
				TutorialOn.transform.gameObject.SetActive(false);
				tutorialComplete=true;
				TimerBar.GetComponent<NewTimerScript>().StopTimer=true;
				LevelDataManager.level_tutorial_value=1;
				PlayerPrefs.SetInt("level_tutorial_value",LevelDataManager.level_tutorial_value);
				TutorialCompleteFirstTime=1;
				if(newCustomer!=null)
				newCustomer.transform.FindChild("Parent").gameObject.transform.FindChild("Mood").GetComponent<MoodScript>().ResumeTimer();

			}

		}

		// This is a linear search in which the first recipe equal in length and element order wins
		// and stops the loop. Each mismatch sets 1000, and a null entry leaves the value
		// unchanged. Example: MakingIndex [2,5] against recipes [[1],[2,5]] gives 1000 at i=0,
		// then 1 at i=1 and a break.
		for (int i = 0; i < LevelDataManager.MenuMaterialProductId.Length; i++) {
			int [] MakingIndexArr=MakingIndex.ToArray();
			int[] innerArray = LevelDataManager.MenuMaterialProductId[i];
			if (MakingIndexArr!=null&&innerArray!=null)
			{
				if(MakingIndexArr.Length==innerArray.Length)
				{
					if (System.Linq.Enumerable.SequenceEqual( MakingIndexArr,innerArray))
					{
						foodindex=i;
						break;
					}
					else
						foodindex=1000;
				}
				else
				{
					foodindex=1000;
				}
			}
		}

		LevelDataManager.Logger("foodindex  "+foodindex + " MenuMaterial.Length "+MenuMaterial.Length);

		// There are three outcomes. A match with a sprite is served as correct. A match beyond
		// MenuMaterial, or no match at all, shows the last MenuMaterial sprite with foodindex 1000
		// and plays the wrong sound. Only the correct path sets FoodSprite and calls ChangeSprite.
		if(foodindex!=1000)
		{
			if(foodindex<MenuMaterial.Length)
			{
				
				foodorder.GetComponent<UI2DSprite>().sprite2D=MenuMaterial [foodindex];
				foodorder.gameObject.GetComponent<FoodOrder>().foodindex=foodindex;
				foodorder.gameObject.GetComponent<FoodOrder>().FoodPosition=FoodPosition;
				foodorder.gameObject.GetComponent<FoodOrder>().FoodSprite= MenuMaterial [foodindex];
				foodorder.gameObject.GetComponent<FoodOrder>().ChangeSprite();
				soundManager.CorrectFoodSoundPlay();
			}
			else
			{
				
				foodorder.GetComponent<UI2DSprite>().sprite2D=MenuMaterial [MenuMaterial.Length-1];
				foodorder.gameObject.GetComponent<FoodOrder>().foodindex=1000;
				foodorder.gameObject.GetComponent<FoodOrder>().FoodPosition=FoodPosition;
				soundManager.WrongFoodSoundPlay();
			}
		}
		else
		{
			
			foodorder.GetComponent<UI2DSprite>().sprite2D=MenuMaterial [MenuMaterial.Length-1];
			foodorder.gameObject.GetComponent<FoodOrder>().foodindex=foodindex;
			foodorder.gameObject.GetComponent<FoodOrder>().FoodPosition=FoodPosition;
			soundManager.WrongFoodSoundPlay();
		}
		// The list is emptied so the next tray starts with no ingredients. TrimExcess also
		// releases its spare capacity.
		MakingIndex.Clear();
		MakingIndex.TrimExcess();

		// Only tutorial value 0 reaches this block, because the -5 path above has already changed
		// the value to 1. After 2 seconds the lambda shows the serving hint, sets TutCount to 4
		// and restores timeScale to 1.
		if(LevelDataManager.level_tutorial_value==0)
		{
			LeanTween.delayedCall(TutorialOn.gameObject,2f,()=>{
				TutorialOn.transform.FindChild("ArrowParent").transform.gameObject.SetActive(false);
				GameObject tutBox=TutorialOn.transform.FindChild("TutBox").transform.gameObject;
				tutBox.gameObject.SetActive(true);
				GameObject tutGirl=TutorialOn.transform.FindChild("Girl").transform.gameObject;
				tutGirl.gameObject.SetActive(true);
				TweenForTutBoxAndGirl(tutBox,tutGirl,true);
				tutBox.transform.FindChild("TutLabel").gameObject.GetComponent<UILabel>().text="Item will automatically serve to the customer and cash will be added to your cash counter.";
				TutorialOn.transform.FindChild("Bg").gameObject.GetComponent<UI2DSprite>().color=new Color(1f,1f,1f,0.2f);
				TutCount=4;
				Time.timeScale=1f;
			});
		}
	}

	public void OnPauseButton()
	{
		
		if(LevelCompletedOrNot>-1)
			return;
		soundManager.ButtonSoundPlay();
		// Freezing scaled time stops gameplay and WaitForItemPrepare. The prompt slide below uses
		// setUseEstimatedTime so it still animates.
		Time.timeScale=0;
		NGUITools.SetActive(Panel_PausePrompt,true);
		Panel_PausePrompt.transform.FindChild("TargetMoney").GetComponent<UILabel>().text=LevelDataManager.level_Target_Money.ToString();
		Panel_PausePrompt.transform.FindChild("CurrentMoney").GetComponent<UILabel>().text=LevelDataManager.level_collected_cash.ToString();
		// The bottom prompt appears only when the day has no stored stars, an action was taken,
		// and EnergyRefilledNotWork is 0. Otherwise InstantFreeze is shown only past day 10 while
		// the freeze timer is inactive. RestartWithoutEnergy shows only in the first case, and
		// only when a rewarded video is available.
		if(LevelDataManager.StarsObtained2 [LevelDataManager.LevelNo-1]==0)
		{
		if(LevelDataManager.AnyActionPerformForEnergy>0)
		{	
			if(LevelDataManager.EnergyRefilledNotWork==0)
			{
				
				  Panel_PausePrompt.transform.FindChild("prompt_bottom").gameObject.SetActive(true);
				if(LevelDataManager.LevelNo>10)
				{
					if(StoreManagerScript.isInstantFreezeTimerActive)
					{
						Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive (false);
					}
					else
					{
						Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive (true);

					}
				}
				else
				{
					Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive (false);

				}

				if(AdsManager.hasRewardedVideo)
				{
					Panel_PausePrompt.transform.FindChild("ButtonHeader/RestartWithoutEnergy").gameObject.SetActive (true);
		
				}else
					Panel_PausePrompt.transform.FindChild("ButtonHeader/RestartWithoutEnergy").gameObject.SetActive (false);

		
				// The bottom prompt is snapped to y -140, then slides to -270 over 0.5 seconds
				// after a 0.3-second delay. This repeats on every pause.
				Panel_PausePrompt.transform.FindChild("prompt_bottom").transform.localPosition=new Vector3 (0f,-140f,0f);
				LeanTween.moveLocal(Panel_PausePrompt.transform.FindChild("prompt_bottom").gameObject,new Vector3 (0f,-270f,0f),0.5f).setEase(LeanTweenType.easeSpring).setOnComplete(()=>{
				}).setDelay(0.3f).setUseEstimatedTime(true);
			}
			else
			{
				// EnergyRefilledNotWork is non-zero here, so replay is free. The bottom prompt and
				// the restart-without-energy button stay hidden, and only InstantFreeze follows
				// the day-10 rule.
				Panel_PausePrompt.transform.FindChild("prompt_bottom").gameObject.SetActive(false);
				Panel_PausePrompt.transform.FindChild("ButtonHeader/RestartWithoutEnergy").gameObject.SetActive (false);
				if(LevelDataManager.LevelNo>10)
				{
					if(StoreManagerScript.isInstantFreezeTimerActive)
					{
						Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive (false);
					}
					else
					{
						Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive (true);

					}
				}
				else
				{
					Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive (false);

				}
			}
		}
		else
		{
			// No action has been taken yet, so all three optional elements are hidden.
			Panel_PausePrompt.transform.FindChild("prompt_bottom").gameObject.SetActive(false);
			Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive (false);
			Panel_PausePrompt.transform.FindChild("ButtonHeader/RestartWithoutEnergy").gameObject.SetActive (false);
		}
	}
		else
		{
			// The day already has stars, which also makes replay free, so the same three elements
			// are hidden.
			Panel_PausePrompt.transform.FindChild("prompt_bottom").gameObject.SetActive(false);
			Panel_PausePrompt.transform.FindChild("ButtonHeader/InstantFreeze").gameObject.SetActive (false);
			Panel_PausePrompt.transform.FindChild("ButtonHeader/RestartWithoutEnergy").gameObject.SetActive (false);

		
		}
		// OnPauseResumeButton resumes this music when play continues.
		SoundManager.PauseMusic("TimerRemaining");
	}
	/// <summary>
	/// Char_1 through Char_6 only write a log line each.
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
	/// This undoes OnPauseButton: time scale back to 1, panel hidden, music resumed.
	/// </summary>
	public void OnPauseResumeButton(){
		soundManager.ButtonSoundPlay();
		Time.timeScale=1;
		NGUITools.SetActive(Panel_PausePrompt,false);
		SoundManager.ResumeMusic("TimerRemaining");
	}

	public void OnPauseReplayButton(){
		
			soundManager.ButtonSoundPlay();
		// Replay costs 2 hearts only when the day has no stars in StarsObtained2, an action was
		// taken, and EnergyRefilledNotWork is 0. With fewer than 2 hearts, the energy prompt opens
		// instead and nothing reloads.
		if(LevelDataManager.StarsObtained2 [LevelDataManager.LevelNo-1]==0)
		{
			if(LevelDataManager.AnyActionPerformForEnergy>0)
			{
				if(LevelDataManager.EnergyRefilledNotWork==0)
				{	
					if(LevelDataManager.heart<2)
					{
						// Time.timeScale is left unchanged here, so a replay attempted from the
						// pause panel stays paused while the energy prompt is open.
						OnEnergyPlusButton();
					}
					else
					{
						LevelDataManager.AddHeart(-2);
						// Time.timeScale is global and survives scene loads, so it must be reset
						// before reloading or the new day would start frozen.
						Time.timeScale=1f;
						Application.LoadLevel ("GamePlay2");
						// Application.LoadLevel takes effect after the current frame, so this name
						// lookup still runs against the current scene.
						GameObject.Find ("ShopParent").GetComponent<ShopScript> ().LoadingPageActive ();
					}
				}
				else
				{
					Time.timeScale=1f;
					Application.LoadLevel ("GamePlay2");
					GameObject.Find ("ShopParent").GetComponent<ShopScript> ().LoadingPageActive ();
				}
			}
			else
			{
				Time.timeScale=1f;
				Application.LoadLevel ("GamePlay2");
				GameObject.Find ("ShopParent").GetComponent<ShopScript> ().LoadingPageActive ();
			}
		}
		else
		{
			Time.timeScale=1f;
			Application.LoadLevel ("GamePlay2");
			GameObject.Find ("ShopParent").GetComponent<ShopScript> ().LoadingPageActive ();
		}
	}
	/// <summary>
	/// This reloads the day with no heart check. OnPauseButton only shows its button when a
	/// rewarded video is available.
	/// </summary>
	public void RestartReplayButtonWithoutEnergy(){
		Time.timeScale=1f;
		Application.LoadLevel ("GamePlay2");
		GameObject.Find ("ShopParent").GetComponent<ShopScript> ().LoadingPageActive ();
	}
	void OnEnergyPlusButton()
	{
		soundManager.ButtonSoundPlay();
		Panel_TargetPrompt.SetActive(true);
		Panel_TargetPrompt.transform.FindChild("EnergyPrompt").gameObject.SetActive(true);
		Panel_TargetPrompt.transform.FindChild("EnergyPrompt").gameObject.GetComponent<Animation>().Play("PromptAnim");
		// The in-memory heart count is refreshed from saved preferences whenever a saved value
		// exists.
		if (PlayerPrefs.HasKey ("heart"))
			LevelDataManager.heart = PlayerPrefs.GetInt ("heart");
		// A count of 10 or more is shown as full, and the ways to earn or buy lives are hidden.
		// Below 10, the label shows lbTimeLife and those options are shown.
		if(LevelDataManager.heart>=10)
		{
			Panel_TargetPrompt.transform.FindChild("EnergyPrompt/TimeLabel").GetComponent<UILabel>().text="Your life is full";
			Panel_TargetPrompt.transform.FindChild("EnergyPrompt/WatchGetEnergy").gameObject.SetActive(false);
			Panel_TargetPrompt.transform.FindChild("EnergyPrompt/UnlimitedEnery").gameObject.SetActive(false);
			Panel_TargetPrompt.transform.FindChild("EnergyPrompt/7DaysSubsription").gameObject.SetActive(false);
		}
		else
		{
			Panel_TargetPrompt.transform.FindChild("EnergyPrompt/TimeLabel").GetComponent<UILabel>().text="Time to next life : "+ LevelDataManager.lbTimeLife;
			Panel_TargetPrompt.transform.FindChild("EnergyPrompt/WatchGetEnergy").gameObject.SetActive(true);
			Panel_TargetPrompt.transform.FindChild("EnergyPrompt/UnlimitedEnery").gameObject.SetActive(true);
			Panel_TargetPrompt.transform.FindChild("EnergyPrompt/7DaysSubsription").gameObject.SetActive(true);
		}
		LeanTween.value(Panel_TargetPrompt.transform.FindChild("EnergyPrompt").gameObject,CallLeanTween2,1f,0f,0.1f);

	}
	void OnTargetCloseButton()
	{
		soundManager.ButtonSoundPlay();

		// The panel is deactivated, and ShopPromptAllOpenOrClosed cleared, only when the tween
		// completes. setUseEstimatedTime lets that happen even while timeScale is 0.
		Panel_TargetPrompt.transform.FindChild("EnergyPrompt").gameObject.GetComponent<Animation>().Play("PromptAnimReverse");
		LeanTween.value(Panel_TargetPrompt.transform.FindChild("EnergyPrompt").gameObject,CallLeanTween2,1f,0f,0.1f).setOnComplete(()=>{
			Panel_TargetPrompt.SetActive(false);
			LevelDataManager.ShopPromptAllOpenOrClosed=false;
		}).setUseEstimatedTime(true);
	}
	public void OnPauseHomeButton(){
		soundManager.ButtonSoundPlay();
		Time.timeScale=1;
		NGUITools.SetActive(Panel_PausePrompt,false);
		// HomePlay is loaded with HomePageDisplayOrLevelPage set to 1. OnLevelCompleteHomeButton
		// sets 0 instead, and OnLevelFailedHomeButton leaves it unchanged.
		LevelDataManager.HomePageDisplayOrLevelPage=1;
		Application.LoadLevel ("HomePlay");
		GameObject.Find("ShopParent").GetComponent<ShopScript> ().LoadingPageActive ();

	}

	public void OnLevelCompleteNextButton(){
		soundManager.ButtonSoundPlay();
		Time.timeScale=1;
		LevelDataManager.HomePageDisplayOrLevelPage=1;
		Application.LoadLevel("HomePlay");
		GameObject.Find ("ShopParent").GetComponent<ShopScript> ().LoadingPageActive ();
	}

	public void OnLevelCompleteReplayButton(){
		soundManager.ButtonSoundPlay();
		Time.timeScale=1;
		Application.LoadLevel("GamePlay2");
		GameObject.Find("ShopParent").GetComponent<ShopScript> ().LoadingPageActive ();
	}
	public void OnLevelCompleteHomeButton(){
		soundManager.ButtonSoundPlay();
		Time.timeScale=1;
		// HomePageDisplayOrLevelPage is changed to 0 only after the tutorial has been finished.
		// Otherwise the previous value stays.
		if(TutorialCompleteFirstTime==0)
		{
		}
		else
		{
			LevelDataManager.HomePageDisplayOrLevelPage=0;
		}
		Application.LoadLevel("HomePlay");
		GameObject.Find ("ShopParent").GetComponent<ShopScript> ().LoadingPageActive ();
	}
	public void OnLevelFailedReplayButton(){
		// A replay after failing follows the same heart rules as a replay from pause.
		OnPauseReplayButton();
	}
	public void OnLevelFailedHomeButton(){
		soundManager.ButtonSoundPlay();
		Time.timeScale=1;
		Application.LoadLevel ("HomePlay");
		GameObject.Find ("ShopParent").GetComponent<ShopScript> ().LoadingPageActive ();
	}

	void LevelCompleteCondition(){
		// The TimeIcon is stopped before scoring so the timer cannot change while the result is
		// decided.
		bonus=0;
		TimerBar.GetComponent<NewTimerScript>().StopTimeIcon();
		// TutorialCompleteFirstTime 0 means a normal day. Scoring: reaching the target gives 1
		// star, finishing before the timer runs out gives 2, and serving all customers raises 1 to
		// 2 or 2 to 3. For example, a target reached late with everyone served scores 2, and a
		// target reached in time with everyone served scores 3.
		if(TutorialCompleteFirstTime==0)
		{
		
			if(LevelDataManager.level_collected_cash >= LevelDataManager.level_Target_Money){
			
				int starCount = 0;
				LevelDataManager.DayTargetCompleted = true;
				starCount = 1;
				if(TimerBar.GetComponent<NewTimerScript>().TimeFinish==false){
					LevelDataManager.OnTimeCompleted	= true;
					starCount = 2;
				}
				if(LevelDataManager.level_Total_Customers == LevelDataManager.customer_Served_Count){
					LevelDataManager.AllCustomerServed = true;
					if(starCount == 1)
						starCount = 2;
					else
						starCount = 3;
				}
				// Setting 2 also blocks tray and pause input, even when gameIsFinished is still
				// false and no panel opens yet.
				LevelCompletedOrNot = 2;
				// Stars are saved only when they improve on the stored value. Achievement counters
				// 3, 4 and 5 therefore rise only when a day first reaches 3 stars, each capped
				// below 7, 15 and 25. AchiMentValueArray grows alongside but has no bound check of
				// its own.
				if(LevelDataManager.StarsObtained2[LevelDataManager.LevelNo-1] < starCount){
					LevelDataManager.Logger (" get  stars " + starCount );		
					LevelDataManager.StarsObtained2[LevelDataManager.LevelNo-1] = starCount;
					PlayerPrefsX.SetIntArray ("StarsObtained2", LevelDataManager.StarsObtained2);
					if(starCount==3)
					{
						if(LevelDataManager.ValueArray[3] >= 0 && LevelDataManager.ValueArray[3] < 7)
						{

							LevelDataManager.ValueArray[3]=LevelDataManager.ValueArray[3]+1;
							PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);
							LevelDataManager.AchiMentValueArray[3]=LevelDataManager.AchiMentValueArray[3]+1;
							PlayerPrefsX.SetIntArray ("AchiMentValueArray", LevelDataManager.AchiMentValueArray);

						}
						if(LevelDataManager.ValueArray[4] >= 0 && LevelDataManager.ValueArray[4] < 15)
						{
							LevelDataManager.ValueArray[4]=LevelDataManager.ValueArray[4]+1;
							PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);
							LevelDataManager.AchiMentValueArray[4]=LevelDataManager.AchiMentValueArray[4]+1;
							PlayerPrefsX.SetIntArray ("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
						}
						if(LevelDataManager.ValueArray[5] >= 0 && LevelDataManager.ValueArray[5] < 25)
						{
							LevelDataManager.ValueArray[5]=LevelDataManager.ValueArray[5]+1;
							PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);
							LevelDataManager.AchiMentValueArray[5]=LevelDataManager.AchiMentValueArray[5]+1;
							PlayerPrefsX.SetIntArray ("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
						}
					}
				}
			}
			else{
				// A missed target is marked 0 here, and the failed panel below uses it.
				LevelCompletedOrNot = 0;
			}
		}
		else
		{
			// The tutorial day always completes, with all three result flags set.
			LevelCompletedOrNot = 2;
			LevelDataManager.DayTargetCompleted = true;
			LevelDataManager.OnTimeCompleted	= true;
			LevelDataManager.AllCustomerServed = true;
		}
		// Both panels must be inactive and gameIsFinished must be true. This stops a repeated call
		// from reopening a panel or counting the unlock achievements twice.
		if(LevelCompletedOrNot == 2 && gameIsFinished == true && Panel_LevelCompletedPrompt.activeSelf == false && Panel_LevelFailedPrompt.activeSelf == false){
			LevelDataManager.Logger (" level complete " );
			NGUITools.SetActive(Panel_PausePrompt,false);
			NGUITools.SetActive(Panel_LevelFailedPrompt,false);
			NGUITools.SetActive(Panel_LevelBurgerFree,false);
			NGUITools.SetActive(CheckMark,false);
			Time.timeScale=1;
			GameObject.Find("Bg_0/Bg_4_1").GetComponent<TweenTransform>().enabled=false;

			if(TutorialCompleteFirstTime==0)
			{
				// The next day unlocks only on the first clear of an unlocked day below 66, which
				// keeps LevelNo in range of LevelArray2. Counter 13 counts consecutive clears up
				// to 7, and counter 27 counts days cleared up to 66; a replay of a cleared day,
				// whose next day is already open, counts in neither.
				if(LevelDataManager.LevelArray2 [LevelDataManager.LevelNo-1] == 1){
				
					if(LevelDataManager.LevelNo < 66 && LevelDataManager.LevelArray2 [LevelDataManager.LevelNo] == 0)
					{
						LevelDataManager.LevelArray2 [LevelDataManager.LevelNo]=1;
						if(LevelDataManager.ValueArray[13] >= 0 && LevelDataManager.ValueArray[13] < 7)
						{

							LevelDataManager.ValueArray[13]=LevelDataManager.ValueArray[13]+1;
							PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);
							LevelDataManager.AchiMentValueArray[13]=LevelDataManager.AchiMentValueArray[13]+1;
							PlayerPrefsX.SetIntArray ("AchiMentValueArray", LevelDataManager.AchiMentValueArray);

						}
						if(LevelDataManager.ValueArray[27] >= 0 && LevelDataManager.ValueArray[27] < 66)
						{

							LevelDataManager.ValueArray[27]=LevelDataManager.ValueArray[27]+1;
							PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);
							LevelDataManager.AchiMentValueArray[27]=LevelDataManager.AchiMentValueArray[27]+1;
							PlayerPrefsX.SetIntArray ("AchiMentValueArray", LevelDataManager.AchiMentValueArray);

						}
					}
						// LevelArray2 is saved whenever the current day is unlocked, even when no
						// new day was opened.
						PlayerPrefsX.SetIntArray ("LevelArray2", LevelDataManager.LevelArray2);
				}
			}
			NGUITools.SetActive(Panel_LevelCompletedPrompt,true);
			// The prompt is reset to its start position and its inner part hidden before
			// LevelCompleteFinalTweening runs.
			Panel_LevelCompletedPrompt.transform.FindChild("prompt").gameObject.transform.localPosition=Vector3.zero;
			Panel_LevelCompletedPrompt.transform.FindChild("prompt/prompt_inner").gameObject.transform.localPosition=new Vector3(0f,-19.9f,0f);
			Panel_LevelCompletedPrompt.transform.FindChild("prompt/prompt_inner").gameObject.SetActive(false);
			// The title reads "Tutorial" after the tutorial has been completed, and "Day N"
			// otherwise.
			if(TutorialCompleteFirstTime==0)
			Panel_LevelCompletedPrompt.transform.FindChild("prompt/uppertitle/DayLabel").GetComponent<UILabel>().text="Day "+LevelDataManager.LevelNo.ToString();
			else
				Panel_LevelCompletedPrompt.transform.FindChild("prompt/uppertitle/DayLabel").GetComponent<UILabel>().text="Tutorial";
			LevelCompleteFinalTweening();
		}

		else if(LevelCompletedOrNot == 0 && gameIsFinished == true && Panel_LevelFailedPrompt.activeSelf == false && Panel_LevelCompletedPrompt.activeSelf == false){
			LevelDataManager.Logger (" level fail " );
			NGUITools.SetActive(Panel_PausePrompt,false);
			NGUITools.SetActive(Panel_LevelCompletedPrompt,false);
			NGUITools.SetActive(Panel_LevelBurgerFree,false);
			NGUITools.SetActive(CheckMark,false);
			Time.timeScale=1;
			// The value moves from 0 to 1 once the failure is shown. That value no longer matches
			// either branch, so the failure path runs only once.
			LevelCompletedOrNot=1;
			GameObject.Find("Bg_0/Bg_4_1").GetComponent<TweenTransform>().enabled=false;


			// A failure resets the consecutive-clear counter 13 to 0, but only while it is below
			// 7, so a reached count of 7 is kept.
			if(LevelDataManager.ValueArray[13] >= 0 && LevelDataManager.ValueArray[13] < 7)
			{

				LevelDataManager.ValueArray[13]=0;
				PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);
				LevelDataManager.AchiMentValueArray[13]=0;
				PlayerPrefsX.SetIntArray ("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
			}
			NGUITools.SetActive(Panel_LevelFailedPrompt,true);
			Panel_LevelFailedPrompt.transform.FindChild("prompt").gameObject.transform.localPosition=Vector3.zero;
			Panel_LevelFailedPrompt.transform.FindChild("prompt/prompt_inner").gameObject.transform.localPosition=new Vector3(0f,-19.9f,0f);
			Panel_LevelFailedPrompt.transform.FindChild("prompt/prompt_inner").gameObject.SetActive(false);
			Panel_LevelFailedPrompt.transform.FindChild("prompt/InfoMessage").gameObject.SetActive(false);
			Panel_LevelFailedPrompt.transform.FindChild("prompt/uppertitle/DayLabel").GetComponent<UILabel>().text="Day "+LevelDataManager.LevelNo.ToString();
			LevelFailedFinalTweening();
		}

	}
}
