using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AchievementScript : MonoBehaviour 
{
	public GameObject UIGrid;
	public GameObject AchievementObject;
	public Sprite[] ItemBoxImage;
	public GameObject Panel_AchievementPrompt;
	private float rowSpacing=170.0f;
	private float startY=150.0f;
	private string[] DecriptionArray={"Serve 1 Customer",
		"Serve 500 Customers",
		"Serve 2500 Customers",
		"Earn 3 Star for 7 levels",
		"Earn 3 Star for 15 levels",
		"Earn 3 Star for 25 levels",
		"Earn 10000 Coins",
		"Earn 500000 Coins",
		"Earn 1000000 Coins",
		"Earn extra 200 bonus Coins than the target",
		"Spend 1000 coins on upgrade",
		"Spend 10000 coins on upgrade",
		"Spend 50000 coins on upgrade",
		"Complete 7 levels in a row",
		"Don't lose any customer for any 5 level",
		"Play the game for 10 days in a row",
		"Play for 1 hour",
		"Throw 50 Dishes in Recycle bin",
		"Throw 250 Dishes in Recycle bin",
		"Throw 500 Dishes in Recycle bin",
		"Lose 50 customer",
		"Lose 200 customer",
		"Lose 500 customer",
		"Express Fill 25 times",
		"Express Fill 100 times",
		"Express Fill 250 times",
		"Lose a level 3 times in a row",
		"Complete all levels",
		"Stock counter for 100 times",
		"Stock counter for 750 times",
		"Stock counter for 2000 times"
	};

	private string[] TitleArray={"New Carhop",
		"Midway Carhop",
		"Master Carhop",
		"Rising Star I",
		"Rising Star II",
		"Rising Star III",
		"On the way to Millionaire",
		"Halfway Millionaire",
		"The Millionaire",
		"The Surpriser",
		"Small Investor",
		"Big Investor",
		"Gaint Investor",
		"The Constant",
		"Customer Lover",
		"Game Lover",
		"Insomniac",
		"Feed the poor I",
		"Feed the poor II",
		"Feed the poor III",
		"On a leave I",
		"On a leave II",
		"On a leave III",
		"Business Expender I",
		"Business Expender II",
		"Business Expender III",
		"Need some Rest",
		"The ceaseless",
		"Stocker I",
		"Stocker II",
		"Stocker III"
	};
	/// <summary>
	/// Each slot lines up by index with the titles, descriptions, rewards and ids. A positive value
	/// is the target count, -2 marks a goal that has no bar and completes at 5, and -1 marks the
	/// timed one-hour goal. All five arrays must keep the same length and order.
	/// </summary>
	private int[] TotalValueArray={1,500,2500,7,15,25,10000,500000,1000000,200,1000,10000,50000,7,-2,10,-1,50,250,500,50,200,500,25,100,250,3,66,100,750,2000};
	/// <summary>
	/// These are the coins paid out on claim, by goal index; slot 0 pays 5 coins.
	/// </summary>
	private int[] CoinsPriceValue={5,100,500,5,10,15,1000,10000,20000,40,200,2000,10000,5,10,15,20,10,50,100,10,40,100,5,20,50,5,15,20,150,400};

	public List <GameObject> AddObject=new List <GameObject>();
	private SoundManager soundManager;
	public UILabel CoinLabel;
	public GameObject itemAward;
	public GameObject AchievementButton;
	private bool is_login;

	private string[] AchievementId = {"achievement_new_carhop",
	"achievement_midway_carhop",
	"achievement_master_carhop",
	"achievement_rising_star_i",
	"achievement_rising_star_ii",
	"achievement_rising_star_iii",
	"achievement_on_the_way_to_to_millionaire",
	"achievement_halfway_millionaire",
	"achievement_the_millionaire",
	"achievement_the_surpriser",
	"achievement_small_investor",
	"achievement_big_investor",
	"achievement_gaint_investor",
	"achievement_the_constant",
	"achievement_customer_lover",
	"achievement_game_lover",
	"achievement_insomniac",
	"achievement_feed_the_poor_i",
	"achievement_feed_the_poor_ii",
	"achievement_feed_the_poor_iii",
	"achievement_on_a_leave_i",
	"achievement_on_a_leave_ii",
	"achievement_on_a_leave_iii",
	"achievement_business_expender_i",
	"achievement_business_expender_ii",
	"achievement_business_expender_iii",
	"achievement_need_some_rest",
	"achievement_the_ceaseless",
	"achievement_stocker_i",
	"achievement_stocker_ii",
	"achievement_stocker_iii"};

	private string[] AchievementIdValue={"YOUR_ACHIEVEMENT_ID_01","YOUR_ACHIEVEMENT_ID_02",
		"YOUR_ACHIEVEMENT_ID_03","YOUR_ACHIEVEMENT_ID_04",
		"YOUR_ACHIEVEMENT_ID_05","YOUR_ACHIEVEMENT_ID_06",
		"YOUR_ACHIEVEMENT_ID_07","YOUR_ACHIEVEMENT_ID_08",
		"YOUR_ACHIEVEMENT_ID_09","YOUR_ACHIEVEMENT_ID_10",
		"YOUR_ACHIEVEMENT_ID_11","YOUR_ACHIEVEMENT_ID_12",
		"YOUR_ACHIEVEMENT_ID_13","YOUR_ACHIEVEMENT_ID_14",
		"YOUR_ACHIEVEMENT_ID_15","YOUR_ACHIEVEMENT_ID_16",
		"YOUR_ACHIEVEMENT_ID_17","YOUR_ACHIEVEMENT_ID_18",
		"YOUR_ACHIEVEMENT_ID_19","YOUR_ACHIEVEMENT_ID_20",
		"YOUR_ACHIEVEMENT_ID_21","YOUR_ACHIEVEMENT_ID_22",
		"YOUR_ACHIEVEMENT_ID_23","YOUR_ACHIEVEMENT_ID_24",
		"YOUR_ACHIEVEMENT_ID_25","YOUR_ACHIEVEMENT_ID_26",
		"YOUR_ACHIEVEMENT_ID_27","YOUR_ACHIEVEMENT_ID_28",
		"YOUR_ACHIEVEMENT_ID_29","YOUR_ACHIEVEMENT_ID_30",
		"YOUR_ACHIEVEMENT_ID_31"};
	void Start () 
	{
		Panel_AchievementPrompt.SetActive (false);
		Panel_AchievementPrompt.transform.FindChild("Panel_prompt").gameObject.SetActive (false);
		// This must run before the badge is used: it loads or seeds the saved progress, checks for
		// goals reached since the last session and updates the claim count.
		SetPlayerPrefsDataForAchievement ();// to provide which is newly playing player or player for whom new achievement prompt need to populate
		soundManager=GameObject.Find ("Engine").GetComponent<SoundManager> ();
		CoinLabel.text=LevelDataManager.TotalCash.ToString ();// for showing current coin in prompt
		// The flying coin sprite stays hidden until a claim starts it.
		itemAward.SetActive (false);// by the for the animation of reward for coins after claiming the achivement
	}

	public void AchievementCreate()
	{
		CoinLabel.text=LevelDataManager.TotalCash.ToString ();// for showing current coin in prompt
		itemAward.SetActive (false);// by the for the animation of reward for coins after claiming the achivement
		// The rows are built only once; when the prompt opens again the existing rows are re-shown
		// and refreshed from the current values, because they are never destroyed.
		if(AddObject.Count>0)
			ResetAchievement ();
		else
		{
			// The positions are reset before building, so each row sits 170 units below the
			// previous one, starting at y = 150, then -20, -190 and so on.
			rowSpacing=170.0f;
			startY=150.0f;
			// One row is built for each entry of ValueArray, so that array must not be longer than
			// the 31-entry tables here.
			for(int i=0;i<LevelDataManager.ValueArray.Length;i++)
			{
				
				GameObject clone=Instantiate (AchievementObject, Vector3.zero, Quaternion.identity) as GameObject;
				clone.transform.parent=UIGrid.transform;
				clone.transform.localPosition=new Vector3(0.0f,startY,0.0f);
				clone.transform.localScale=Vector3.one;
				startY=startY-rowSpacing;
				clone.name="AchievementSet_"+(i+1).ToString();
				clone.transform.FindChild("Basebg/ItemBox/ItemBoxImage").GetComponent<UI2DSprite>().sprite2D=ItemBoxImage[0];
				clone.transform.FindChild("Basebg/ItemBox/Title").GetComponent<UILabel>().text=TitleArray[i];
				clone.transform.FindChild("Basebg/ItemBox/Description").GetComponent<UILabel>().text=DecriptionArray[i];
				clone.transform.FindChild("Basebg/ItemBox/BarBase").transform.gameObject.SetActive(true);
				// A negative value means reached or claimed, and a negative target means a goal
				// without a count, so the fill is left alone in both cases.
				if(LevelDataManager.ValueArray[i]>(-1)&&TotalValueArray[i]>(-1))
				{
					// The bar is filled as progress over target; for example 250 of 500 customers
					// fills the bar to 0.5.
					clone.transform.FindChild("Basebg/ItemBox/BarBase/BarFill").GetComponent<UI2DSprite>().fillAmount=(LevelDataManager.ValueArray [i]/(float)TotalValueArray [i]);// reduce the barLength based on the values
				}
				if(TotalValueArray[i]>(-1))
				{
					clone.transform.FindChild("Basebg/ItemBox/BarBase/BaseLabel").GetComponent<UILabel>().text=LevelDataManager.ValueArray[i].ToString()+"/"+TotalValueArray[i].ToString();// present value/ total value
				} 
				else if(TotalValueArray[i]==-2)
				{
					clone.transform.FindChild("Basebg/ItemBox/BarBase").transform.gameObject.SetActive(false);
				}
				else if(TotalValueArray[i]==-1)
				{
					clone.transform.FindChild("Basebg/ItemBox/BarBase/BaseLabel").GetComponent<UILabel>().text=LevelDataManager.TimerForOneHour;
					clone.transform.FindChild("Basebg/ItemBox/BarBase/BarFill").GetComponent<UI2DSprite>().fillAmount=((LevelDataManager.MsTowait-LevelDataManager.RmTowait)/LevelDataManager.MsTowait);
				}
				// A stored value of 0 or more is progress. -1 means reached but not claimed, and
				// -2 means claimed. Each state shows a different mix of button, completed mark,
				// coins and bar.
				if(LevelDataManager.ValueArray[i]>=0)
				{
					clone.transform.FindChild("Basebg/ItemBox/Completed").transform.gameObject.SetActive(false);
					clone.transform.FindChild("Basebg/ItemBox/ButtonBase").transform.gameObject.SetActive(false);
					clone.transform.FindChild("Basebg/ItemBox/ButtonBase").GetComponent<UIButtonMessage>().target=gameObject;// assign the call to call method when player clicks the button	
					clone.transform.FindChild("Basebg/ItemBox/ButtonBase").GetComponent<UIButtonMessage>().functionName="AchievementButtonClick";// Name of the method called
					clone.transform.FindChild("Basebg/ItemBox/CoinsImage/PriceLabel").GetComponent<UILabel>().text=CoinsPriceValue[i].ToString();// coin value to add after claiming the achiev
				}
				else if(LevelDataManager.ValueArray[i]==-1)
				{
					clone.transform.FindChild("Basebg/ItemBox/Completed").transform.gameObject.SetActive(false);
					clone.transform.FindChild("Basebg/ItemBox/ButtonBase").transform.gameObject.SetActive(true);
					clone.transform.FindChild("Basebg/ItemBox/ButtonBase").GetComponent<UIButtonMessage>().target=gameObject;// assign the call to call method when player clicks the button
					clone.transform.FindChild("Basebg/ItemBox/ButtonBase").GetComponent<UIButtonMessage>().functionName="AchievementButtonClick";// Name of the method called
					clone.transform.FindChild("Basebg/ItemBox/CoinsImage/PriceLabel").GetComponent<UILabel>().text=CoinsPriceValue[i].ToString();// coin value to add after claiming the achiev
					clone.transform.FindChild("Basebg/ItemBox/BarBase").transform.gameObject.SetActive(false);// to make sure that the bar progress is always deactivated
				} 
				else if(LevelDataManager.ValueArray[i]==-2)
				{
					clone.transform.FindChild("Basebg/ItemBox/Completed").transform.gameObject.SetActive(true);
					clone.transform.FindChild("Basebg/ItemBox/ButtonBase").transform.gameObject.SetActive(false);
					clone.transform.FindChild("Basebg/ItemBox/ButtonBase").GetComponent<UIButtonMessage>().target=gameObject;// assign the call to call method when player clicks the button
					clone.transform.FindChild("Basebg/ItemBox/ButtonBase").GetComponent<UIButtonMessage>().functionName="AchievementButtonClick";// Name of the method called
					clone.transform.FindChild("Basebg/ItemBox/CoinsImage").transform.gameObject.SetActive(false);
					clone.transform.FindChild("Basebg/ItemBox/BarBase").transform.gameObject.SetActive(false);// to make sure that the bar progress is always deactivated
					clone.transform.FindChild("Basebg/ItemBox/ItemBoxImage").GetComponent<UI2DSprite>().sprite2D=ItemBoxImage[1];// to change box image
				}
				// The list index matches the goal index, and Update and ResetAchievement rely on
				// that order.
				AddObject.Add(clone);// created achievement added in list for better performance as instantiation is more complex.
			}
		}
	}

	void Update()
	{
		if(Panel_AchievementPrompt.activeSelf==true)
		{
			// Only slot 16 is the timed goal, and it only needs redrawing while its value is still
			// 0 and its row exists; the label and fill follow the running timer every frame.
			if(TotalValueArray[16]==-1&&LevelDataManager.ValueArray[16]==0&&AddObject.Count>16) // below bar length is changed everyframe to give a smooth progression
			{
				if(AddObject[16]!=null)
				{
					AddObject[16].gameObject.transform.FindChild("Basebg/ItemBox/BarBase/BaseLabel").GetComponent<UILabel>().text=LevelDataManager.TimerForOneHour;
					AddObject[16].gameObject.transform.FindChild("Basebg/ItemBox/BarBase/BarFill").GetComponent<UI2DSprite>().fillAmount=((LevelDataManager.MsTowait-LevelDataManager.RmTowait)/LevelDataManager.MsTowait);
				}
			}
		}
	}

	private void ActivateList() // to activate the already created list instead of creating it again for better performance.
	{
		for(int i=0;i<AddObject.Count;i++)
		{
			AddObject[i].transform.FindChild("Basebg").gameObject.SetActive(true);
		}
	}

	private void DeactivateList()// to deactivate the created list when the prompt closes for better performance.
	{
		for(int i=0;i<AddObject.Count;i++)
		{
			AddObject[i].transform.FindChild("Basebg").gameObject.SetActive(false);
		}
	}

	//functions...........
	void OnAchievementButton(GameObject go)//function called when player clicks on Star button to show achievement. Few delayed call ampirical tuned for better feedback
	{
		soundManager.ButtonSoundPlay ();// soundeffect for the clicking
		// The 0.2 s delay lets the click sound play before the prompt opens. Estimated time keeps
		// the delay and the tweens running even when the timescale is 0.
		LeanTween.delayedCall(go.gameObject.transform.parent.gameObject,0.2f, ()=>{	
			// A guard against opening the prompt twice if the star is tapped again during the
			// delay.
			if(!Panel_AchievementPrompt.activeSelf)
			{
				Panel_AchievementPrompt.SetActive(true);
				Panel_AchievementPrompt.transform.FindChild("prompt").gameObject.SetActive(true);
				Panel_AchievementPrompt.transform.FindChild("Panel_prompt").gameObject.SetActive(false);
				LevelDataManager.ShopPromptAllOpenOrClosed=true;// these flags are set for disabling the other ui while popup is activated
				itemAward.SetActive (false);
				// The prompt starts at scale zero so that the ease-out-back tween pops it in.
				Panel_AchievementPrompt.transform.FindChild("prompt").transform.localScale=Vector3.zero;
				LeanTween.scale(Panel_AchievementPrompt.transform.FindChild("prompt").gameObject,Vector3.one,0.3f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true).setOnComplete(()=>{// even if timescale is 0 this ensures working
					// The rows are built only after the open animation has finished.
					AchievementCreate();
					Panel_AchievementPrompt.transform.FindChild("Panel_prompt").gameObject.SetActive (true);// For making a transparent box around prompt for better feedback
				});
			}
		}).setUseEstimatedTime(true);
	}

	void OnAchievementCloseButton()//function called when payer closes the prompt
	{
		soundManager.ButtonSoundPlay ();
		Panel_AchievementPrompt.transform.FindChild ("Panel_prompt").gameObject.SetActive (false);
		LeanTween.scale(Panel_AchievementPrompt.transform.FindChild("prompt").gameObject,Vector3.zero,0.3f).setEase(LeanTweenType.easeInOutQuad).setUseEstimatedTime(true).setOnComplete(()=>
			{// timescale of 0 management
				DeactivateList();// To improve performance
				Panel_AchievementPrompt.SetActive(false);
				LevelDataManager.ShopPromptAllOpenOrClosed=false;
			});
		// The game is saved when the prompt is closed, without waiting for the close tween to
		// finish.
		GameObject.Find ("Engine").GetComponent<LevelDataManager> ().SaveGameInPlaying ();
	}


	/// <summary>
	/// This closes the prompt at once with no animation or sound, and it does not clear the
	/// ShopPromptAllOpenOrClosed flag.
	/// </summary>
	public void AchievementClose()
	{
		Panel_AchievementPrompt.transform.FindChild ("Panel_prompt").gameObject.SetActive (false);
		DeactivateList();
		Panel_AchievementPrompt.SetActive(false);
	}
	void SetPlayerPrefsDataForAchievement()
	{
		// On first run the starting values are saved; after that, the saved arrays replace the
		// in-memory defaults.
		if(!PlayerPrefs.HasKey("AchievementValueArray"))
		{
			PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);// storing property for getting when player plays next time
		}
		else
		{
			LevelDataManager.ValueArray=PlayerPrefsX.GetIntArray("AchievementValueArray");
		}

		// These are separate step counters used by incrementAchievement to decide when one service
		// step is sent.
		if(!PlayerPrefs.HasKey("AchiMentValueArray"))
		{
			PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);// to track the values based on the values defined in the array
		}
		else
		{
			LevelDataManager.AchiMentValueArray=PlayerPrefsX.GetIntArray("AchiMentValueArray");
		}
		// Every goal is rechecked at each start, so goals that are already reached or claimed are
		// reported to the service again each session.
		for(int i=0;i<TitleArray.Length;i++)
		{
			CheckAchievement(i);// to Check which achivement is achieved since last play session
		}
		ClaimAchievementCount();
	}

	int ClaimCount;
	void ClaimAchievementCount()
	{
		ClaimCount = 0;
		for(int i=0;i<LevelDataManager.ValueArray.Length;i++)
		{
			// Only -1 is counted; -2 (already claimed) adds nothing to the badge.
			if(LevelDataManager.ValueArray[i] == -1)// Value less than 0 are achived values and needs to be claime in the achievement prompt
			{
				ClaimCount++;
			}
		}
		if(ClaimCount > 0)
		{
			AchievementButton.SetActive(true);
			AchievementButton.transform.FindChild("NotificationLabel").GetComponent<UILabel>().text = ClaimCount.ToString();
		}
		else
		{
			AchievementButton.SetActive(false);
		}
	}

	void CheckAchievement(int i)
	{
		
		// Goals with a positive target are compared against that target. Reaching it turns the
		// slot to -1 and saves the array right away.
		if(TotalValueArray[i]>0)// check the achievement for achievement which has set limit
		{
			
			if(LevelDataManager.ValueArray [i]>=TotalValueArray [i])// make it to negative if achievement is achieved.
			{
				LevelDataManager.ValueArray [i]=-1;
				PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
				LevelDataManager.Logger("i in if condition  "+i);
				// Indices 0, 13, 15, 17, 18, 19 and 26 are reported as a single unlock; all the
				// others send incremental steps.
				if(i==0 || i==13 || i == 15 || i == 17 || i == 18 || i == 19 || i == 26)// for non incremental achievements
				{
					reportAchievement(AchievementId[i]);// to store and show the achievement to player
				}
				else
				{
					incrementAchievement(AchievementId[i],TotalValueArray [i],i,0);//pass the value to store the value in game and play client to store the hidden step
				}
			}
			else if(LevelDataManager.ValueArray [i]>0) // if achievement is not reached store the achievement status
			{
				LevelDataManager.Logger("i in else if condition  "+i);
				if(i==0 || i==13 || i == 15 || i == 17 || i == 18 || i == 19 || i == 26)// do not store the values for non incremental achievements
				{
					
				}
				else
				{
					incrementAchievement(AchievementId[i],LevelDataManager.ValueArray [i],i,1);// store the achievement data in play client
				}
			}
			else if(LevelDataManager.ValueArray [i]<0)// achieved
			{
				LevelDataManager.Logger("i in else if condition in else if "+i);
				if(i==0 || i==13 || i == 15 || i == 17 || i == 18 || i == 19 || i == 26)// for non incemental achievements
				{
					reportAchievement(AchievementId[i]);// report achievement in  game and play client
				}
				else
				{
					incrementAchievement(AchievementId[i],TotalValueArray [i],i,0);
				}
			}
		}
			
		else if(TotalValueArray[i]==-2) // to handle the no lost customer achievement
		{
			// The no-bar goal completes once its count reaches 5.
			if(LevelDataManager.ValueArray [i]>=5)// To archive the Don't loose any customer for level achievement
			{
				LevelDataManager.ValueArray [i]=-1;
				PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
				LevelDataManager.Logger("i in else if -2 condition  "+i);
				reportAchievement(AchievementId[i]);// report client about it
			}
			else if(LevelDataManager.ValueArray[i]<0)
			{
				LevelDataManager.Logger("i in else if condition in else if -2 condition "+i);
				reportAchievement(AchievementId[i]);// report client about it
			}
			
		}
		else if(TotalValueArray[i]==-1)// to handle hourly acchievement
		{
			// For the timed goal, a value of 1 marks the hour as finished.
			if(LevelDataManager.ValueArray[i]==1)
			{
				LevelDataManager.ValueArray[i]=-1;
				PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
				LevelDataManager.Logger("i in else if -1 condition  "+i);
				reportAchievement(AchievementId[i]);// report client about it
			}
			else if(LevelDataManager.ValueArray[i]<0)
			{
				LevelDataManager.Logger("i in else if condition in else if -1 condition "+i);
				reportAchievement(AchievementId[i]);// report client about it
			}
		}

	}

	//Achievement handling methods
	public void reportAchievement(string reportAchievementID)
	{
		LevelDataManager.Logger ("report achievement id "+reportAchievementID);
		unlock_achiv_non (reportAchievementID);//call the platform dependent method
	}

	/// <summary>
	/// This converts a progress value into steps for the service. With inProgress = 0 it sends the
	/// full count for a reached goal; for example, slot 6 with val 10000 gives ceil(10000/200) = 50
	/// steps. With inProgress = 1, one step is sent only when the step counter for that index has
	/// reached its threshold, and the counter is then reset to 0 and saved. Any index that yields 0
	/// steps sends nothing.
	/// </summary>
	public void incrementAchievement(string INC_ACHIEVEMENT_ID,int val,int iIndex,int inProgress)
	{
		LevelDataManager.Logger ("inc achievement id "+INC_ACHIEVEMENT_ID+" val "+val+"  index "+iIndex);
		int noSteps=0;
		
		switch (iIndex)
		{
		case 0:
			noSteps = 0;// Steps ignored as the value is not multpile of defined steps
			break;
		case 1://for defined set of values increment every time player perform the act.
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[1]>=10)
				{
					LevelDataManager.AchiMentValueArray[1]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}	
			}
			else
			{
				// For example, val 500 gives 500/10 = 50 steps.
				noSteps=Mathf.CeilToInt (val/10.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 2:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[2]>=10)
				{
					LevelDataManager.AchiMentValueArray[2]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/10.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 3:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[3]>=7)
				{
					LevelDataManager.AchiMentValueArray[3]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}
			}
			else
			{
				// A fixed step count is used here instead of dividing val, so the reached state
				// always sends 7.
				noSteps=7;
			}
			break;
		case 4:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[4]>=15)
				{
					LevelDataManager.AchiMentValueArray[4]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}
			}
			else
			{
				noSteps=15;
			}
			break;
		case 5:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[5]>=25)
				{
					LevelDataManager.AchiMentValueArray[5]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}
			}
			else
			{
				noSteps=25;
			}
			break;
		case 6:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[6]>=200)
				{
					LevelDataManager.AchiMentValueArray[6]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/200.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 7:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[7]>=1000)
				{
					LevelDataManager.AchiMentValueArray[7]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/1000.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 8:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[8]>=1000)
				{
					LevelDataManager.AchiMentValueArray[8]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/1000.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 9:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[9]>=50)
				{
					LevelDataManager.AchiMentValueArray[9]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/50.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 10:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[10]>=100)
				{
					LevelDataManager.AchiMentValueArray[10]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/100.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 11:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[11]>=500)
				{
					LevelDataManager.AchiMentValueArray[11]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/500.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 12:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[12]>=500)
				{
					LevelDataManager.AchiMentValueArray[12]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}	
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/500.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 13:
			noSteps = 0;
			break;
		case 14:
			noSteps = 0;
			break;
		case 15:
			noSteps = 0;
			break;
		case 16:
			noSteps = 0;
			break;
		case 17:
			noSteps = 0;
			break;
		case 18:
			noSteps = 0;
			break;
		case 19:
			noSteps = 0;
			break;
		case 20:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[20]>=5)
				{
					LevelDataManager.AchiMentValueArray[20]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}	
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/5.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 21:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[21]>=5)
				{
					LevelDataManager.AchiMentValueArray[21]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}	
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/5.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 22:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[22]>=5)
				{
					LevelDataManager.AchiMentValueArray[22]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}	
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/5.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 23:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[23]>=25)
				{
					LevelDataManager.AchiMentValueArray[23]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}	
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/25.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 24:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[24]>=100)
				{
					LevelDataManager.AchiMentValueArray[24]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}	
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/100.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 25:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[25]>=250)
				{
					LevelDataManager.AchiMentValueArray[25]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}	
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/250.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 26:
			noSteps = 0;
			break;
		case 27:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[27]>=66)
				{
					LevelDataManager.AchiMentValueArray[27]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}	
			}
			else
			{
				noSteps=66;
			}
			break;
		case 28:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[28]>=5)
				{
					LevelDataManager.AchiMentValueArray[28]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}	
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/5.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 29:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[29]>=5)
				{
					LevelDataManager.AchiMentValueArray[29]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}	
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/5.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		case 30:
			if(inProgress==1)
			{
				if(LevelDataManager.AchiMentValueArray[30]>=5)
				{
					LevelDataManager.AchiMentValueArray[30]=0;
					PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
					noSteps=1;
				}	
			}
			else
			{
				noSteps=Mathf.CeilToInt (val/5.0f);
				noSteps=Mathf.Abs(noSteps);
			}
			break;
		}
		LevelDataManager.Logger ("noSteps "+noSteps);
		if(noSteps > 0)
		{
			LevelDataManager.Logger (" inner noSteps "+noSteps);

			unlock_achiv_inc (INC_ACHIEVEMENT_ID,noSteps);
		}
	}

	/// <summary>
	/// The platform call for a single unlock is made here; the body is empty, so nothing is sent.
	/// </summary>
	void unlock_achiv_non(string reportAchievementID)
	{
	}

	void unlock_achiv_inc(string INC_ACHIEVEMENT_ID,int val)
	{
	}

	void AchievementButtonClick(GameObject go)//function called when player comletes the achievement
	{
		// The button sits three levels below the clone named "AchievementSet_N", so N is read from
		// the third parent; moving the button in the prefab hierarchy changes which name is split.
		string rowName = go.gameObject.transform.parent.transform.parent.transform.parent.name;
		string[] nameParts=rowName.Split("_"[0]);
		// The row name is 1-based, as in "AchievementSet_5", which gives index 4 into ValueArray
		// and CoinsPriceValue.
		int AchNo=System.Convert.ToInt32 (nameParts[1]);
		// The -1 test lets a reward be claimed only once: the claim moves the slot to -2 straight
		// away, so a second click on the same row before the refresh does nothing.
		if(nameParts!=null&&nameParts.Length>1&&LevelDataManager.ValueArray[AchNo-1]==-1)// for precaution
		{
			LevelDataManager.ValueArray [AchNo-1]=-2;
			// The claimed state is written to prefs before the coin tween starts, so closing the
			// game mid-animation cannot leave the reward claimable again.
			PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
			itemAward.SetActive (true);
			itemAward.transform.localPosition=new Vector3(340,go.transform.localPosition.y,0.0f);
			LeanTween.moveLocal (itemAward, new Vector3(480, 335.0f, 0.0f), 0.5f).setEase (LeanTweenType.linear).setOnComplete (() => {
				// The coins are added to the stored total only when the fly-to-counter tween ends,
				// so the label and the prefs change together.
				PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") + CoinsPriceValue [AchNo - 1]);
				LevelDataManager.TotalCash = PlayerPrefs.GetInt ("Total_Cash");
				CoinLabel.text = LevelDataManager.TotalCash.ToString ();
				itemAward.SetActive (false);
			}).setUseEstimatedTime(true);
			// The rows are refreshed right away so the claimed row shows its completed box while
			// the coin animation is still running.
			ResetAchievement();// for reseting on instantiation
		}
		// The badge is recounted after every click so it drops by one on each claim and hides when
		// it reaches zero.
		ClaimAchievementCount ();
	}
	/// <summary>
	/// This rewrites every row's bar, label, button and box image from the current values, using
	/// the same rules as the first build in AchievementCreate.
	/// </summary>
	void ResetAchievement()// to relaod the achievements for showing updated status
	{
		if(AddObject!=null)
		{
			for(int i=0;i<AddObject.Count;i++)
			{
				AddObject[i].transform.FindChild("Basebg").gameObject.SetActive(true);
				// This is the same guard as when the rows are built: the fill is set only for real
				// progress on a counted goal.
				if(LevelDataManager.ValueArray[i]>(-1)&&TotalValueArray[i]>(-1))
				{
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/BarBase/BarFill").GetComponent<UI2DSprite>().fillAmount=(LevelDataManager.ValueArray [i]/(float)TotalValueArray [i]);
				}
				if(TotalValueArray[i]>(-1))
				{
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/BarBase/BaseLabel").GetComponent<UILabel>().text=LevelDataManager.ValueArray[i].ToString()+"/"+TotalValueArray[i].ToString();
				} 
				else if(TotalValueArray[i]==-2)
				{
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/BarBase").transform.gameObject.SetActive(false);
				}
				else if(TotalValueArray[i]==-1)
				{
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/BarBase/BaseLabel").GetComponent<UILabel>().text=LevelDataManager.TimerForOneHour;
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/BarBase/BarFill").GetComponent<UI2DSprite>().fillAmount=((LevelDataManager.MsTowait-LevelDataManager.RmTowait)/LevelDataManager.MsTowait);
				}
				if(LevelDataManager.ValueArray[i]>=0)
				{
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/Completed").transform.gameObject.SetActive(false);
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/ButtonBase").transform.gameObject.SetActive(false);
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/ButtonBase").GetComponent<UIButtonMessage>().target=gameObject;
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/ButtonBase").GetComponent<UIButtonMessage>().functionName="AchievementButtonClick";
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/CoinsImage/PriceLabel").GetComponent<UILabel>().text=CoinsPriceValue[i].ToString();
				}
				else if(LevelDataManager.ValueArray[i]==-1)
				{
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/Completed").transform.gameObject.SetActive(false);
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/ButtonBase").transform.gameObject.SetActive(true);
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/ButtonBase").GetComponent<UIButtonMessage>().target=gameObject;
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/ButtonBase").GetComponent<UIButtonMessage>().functionName="AchievementButtonClick";
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/CoinsImage/PriceLabel").GetComponent<UILabel>().text=CoinsPriceValue[i].ToString();
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/BarBase").transform.gameObject.SetActive(false);
				} 
				else if(LevelDataManager.ValueArray[i]==-2)
				{
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/Completed").transform.gameObject.SetActive(true);
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/ButtonBase").transform.gameObject.SetActive(false);
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/ButtonBase").GetComponent<UIButtonMessage>().target=gameObject;
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/ButtonBase").GetComponent<UIButtonMessage>().functionName="AchievementButtonClick";
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/CoinsImage").transform.gameObject.SetActive(false);
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/BarBase").transform.gameObject.SetActive(false);
					AddObject[i].gameObject.transform.FindChild("Basebg/ItemBox/ItemBoxImage").GetComponent<UI2DSprite>().sprite2D=ItemBoxImage[1];
				}
			}
		}
	}
	public void showAchievementsUI()
	{
	}
}
