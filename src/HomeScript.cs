/*
 * Runs the menu scene: the home screen, a mode chooser, two level grids (mode 1 and mode 2) of
 * four sliding pages each, the target and energy prompts shown before a level, the candy collect
 * and upgrade pages, settings, quit and share. Almost all state lives in static LevelDataManager
 * fields and PlayerPrefs. Both grids share the one CurrentIndex field, so each mode button
 * recomputes it. Awake must run first because it caches the SoundManager that every handler uses.
 * Start then builds both grids. Update handles Escape, keeps the label bars current, consumes
 * swipes and reacts to flags that StoreManagerScript and other scripts set.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;

public class HomeScript : MonoBehaviour {

	public GameObject QuitPopup;
	/// <summary>
	/// Mirrors whether the quit popup is showing. Update flips it on Escape, and the Yes, No and
	/// Rate buttons clear it once the close animation has finished.
	/// </summary>
	bool quitPopupOpen;
	/// <summary>
	/// Level grid panel for mode 1; Panel_Levelplay2 is the mode 2 grid. Update picks its Escape
	/// branch from which of these, Panel_ModePlay and Panel_Homeplay is active.
	/// </summary>
	public GameObject Panel_Levelplay;
	public GameObject Panel_Homeplay;


	//variable for page control
	public GameObject Page_1;
	/// <summary>
	/// Page_1 to Page_4 sit 1300 units apart on x. The arrow methods tween all four together so
	/// that the page at CurrentIndex lands at x 0.
	/// </summary>
	public GameObject Page_2;
	public GameObject Page_3;
	public GameObject Page_4;
	/// <summary>
	/// The arrow methods hide LeftArrow on page 0 and RightArrow on page 3, and show both on the
	/// pages between.
	/// </summary>
	public GameObject LeftArrow;
	public GameObject RightArrow;

	/// <summary>
	/// Index 0 to 3 of the page in view. The mode 1 and mode 2 pages both read and write this
	/// field, so entering either mode recomputes it from that mode's unlock data.
	/// </summary>
	public int CurrentIndex = 0;
	/// <summary>
	/// Inner loop bound in SetMode1Data and SetMode2Data. It is 18 for pages 0 to 2 and 12 for page
	/// 3, which gives 66 level slots per mode.
	/// </summary>
	private int levelsOnPage = 18;
	/// <summary>
	/// Zero-based index of the last unlocked level before the first locked one, as found by the
	/// mode buttons to pick the opening page. It is -1 when level 1 itself is locked.
	/// </summary>
	private int lastUnlockedIndex = -1;

	public int valueX =1280;
	public int valueY =800;

	//for label bar
	public GameObject CoinBarValue;
	/// <summary>
	/// Mode 1 label bar widgets. Update rewrites them every frame while ModeNumber is 1, and
	/// rewrites the matching *2 widgets while it is 2.
	/// </summary>
	public GameObject LifeBarValue;
	public GameObject HeartValue;

	//for setting bar
	public GameObject Bar;
	/// <summary>
	/// Indexed by the 0 or 1 stored under sound_on; MusicSprite is indexed the same way by
	/// music_on. Each array therefore needs at least two entries.
	/// </summary>
	public Sprite[] SoundSprite;
	public Sprite[] MusicSprite;

	//for target prompt
	public GameObject Panel_TargetPrompt;
	/// <summary>
	/// Both level grids draw index 0 for an earned star and index 1 for an unearned one.
	/// </summary>
	public Sprite[] LevelStar;

	//for Help Page
	public GameObject Panel_HelpPage;
	/// <summary>
	/// Found on the Engine object in Awake. Almost every handler plays a sound through it, so none
	/// of them may run before Awake.
	/// </summary>
	SoundManager soundManager;


	//show page fillness
	public Sprite[] PageFill;
	/// <summary>
	/// The four page dots for mode 1 (PageFillObject2 holds those for mode 2). The dot of the page
	/// in view gets PageFill[0] and the other three get PageFill[1].
	/// </summary>
	public GameObject[] PageFillObject;
	public GameObject[] PageFillObject2;

	/// <summary>
	/// Prefab instantiated for short fly-in messages such as a locked level or full energy. It must
	/// carry a PopupAchievement component.
	/// </summary>
	public GameObject TextFlyZone;

	/// <summary>
	/// Last measured size of the home background sprite, which OnDimensionsChanged passes on to
	/// ShopScript.
	/// </summary>
	int width = 0;
	int height = 0;

	/// <summary>
	/// Icon that flies from the top right toward the centre when two hearts are paid to start a
	/// level.
	/// </summary>
	public GameObject EnergyAward;

	//tutorial step
	public GameObject TutorialStep;

	//shop button
	public GameObject LifeBar;
	public GameObject LifeBarBubble;
	/// <summary>
	/// Shows how many shop upgrades are available, and UpdateShopUpgrade hides it when the count is
	/// zero. ShopButton1 and ShopButton2 do the same on the two level grids, each with its own
	/// count.
	/// </summary>
	public GameObject ShopButton;

	//mode play
	public GameObject Panel_Levelplay2;
	/// <summary>
	/// Mode chooser that sits between the home screen and the level grids. CommonPlayButton opens
	/// it and the back buttons return to it.
	/// </summary>
	public GameObject Panel_ModePlay;
	/// <summary>
	/// Mode 2 pages. They are laid out and moved like Page_1 to Page_4, but only by the *2 methods.
	/// </summary>
	public GameObject Page_12;
	public GameObject Page_22;
	public GameObject Page_32;
	public GameObject Page_42;
	public GameObject LeftArrow2;
	public GameObject RightArrow2;

	public GameObject CoinBarValue2;
	public GameObject LifeBarValue2;
	public GameObject HeartValue2;


	public GameObject LifeBar2;
	public GameObject LifeBarBubble2;
	public GameObject ShopButton1;
	public GameObject ShopButton2;


	//candy page
	public GameObject CandyPage_1;
	public GameObject CandyPage_2;
	public UILabel InAppCandyLabel;
	/// <summary>
	/// Filled in sixths by candy upgrade level: 1/6 at level 0 up to a full bar at level 5.
	/// </summary>
	public GameObject Candybar_fill;
	/// <summary>
	/// Marker that moves 60 units right per upgrade level, starting from x -145.
	/// </summary>
	public GameObject CallOut;
	public UILabel CallOutLabel;
	public UILabel StartingLabel;
	public UILabel FinishedLabel;
	public UILabel YouOwnLabel;
	/// <summary>
	/// Collect indicator on the home candy button. CandyInitialCall shows or hides it from TimerOn
	/// and the candy count.
	/// </summary>
	public GameObject CandyCircle;
	public GameObject CandyButton;
	public GameObject CandyNotification;
	public UILabel CandyQuantityLabel;
	public UILabel CandyCollectLabel;
	public UILabel CandyLabelInPage2;
	/// <summary>
	/// Its BoxCollider is turned off at upgrade level 5, so the maxed button ignores taps.
	/// </summary>
	public GameObject CandyInAppButton;
	public UILabel CoinBarLabel;


	//mode unlock
	public GameObject Panel_UnlockModePrompt;
	/// <summary>
	/// CommonPlayButton tints it DisableColor while mode 2 is locked and EnableColor once mode 2 is
	/// open.
	/// </summary>
	public GameObject Mode2Object;
	public Color DisableColor;
	public Color EnableColor;

	bool is_login;

	/// <summary>
	/// Runs before Start. It caches the SoundManager, starts the home music, clears the shared
	/// prompt flag and syncs the achievement array with PlayerPrefs.
	/// </summary>
	void Awake()
	{
		soundManager = GameObject.Find ("Engine").GetComponent <SoundManager>();
		soundManager.OuterBgSoundPlay ();
		// Update and the back buttons read this static flag as "a prompt is open". A static value
		// left true would stop them from handling Escape and back on this screen.
		LevelDataManager.ShopPromptAllOpenOrClosed = false;

		// On the first run the default LevelDataManager.ValueArray is saved. On later runs the
		// saved array replaces the default. PlayerPrefsX stores a whole int array under one key.
		if(!PlayerPrefs.HasKey("AchievementValueArray"))
		{
			PlayerPrefsX.SetIntArray("AchievementValueArray",LevelDataManager.ValueArray);
		}
		else
		{
			LevelDataManager.ValueArray = PlayerPrefsX.GetIntArray ("AchievementValueArray");
		}
	}

	/// <summary>
	/// Sets the starting UI state: every prompt and page is hidden and both grids are built. It
	/// then applies the saved sound settings, hooks the background resize event, loads cash and
	/// candy state and shows the banner.
	/// </summary>
	void Start () 
	{
		// timeScale is global, so another scene may have changed it; 1 restores normal speed for
		// animations that use scaled time.
		Time.timeScale = 1;
		// The arrows match page 0, the layout that SetMode1Data and SetMode2Data put in view.
		LeftArrow.SetActive(false);
		RightArrow.SetActive(true);

		LeftArrow2.SetActive(false);
		RightArrow2.SetActive(true);

		Panel_TargetPrompt.SetActive(false);

		QuitPopup.SetActive (false);

		Panel_HelpPage.SetActive(false);
		EnergyAward.SetActive (false);

		TutorialStep.SetActive (false);

		//mode play
		Panel_ModePlay.SetActive(false);
		// NGUITools.SetActive also switches the panel's child widgets. The home panel stays hidden
		// until StartNew shows it on the home path.
		NGUITools.SetActive (Panel_Homeplay,false);

		CandyPage_2.SetActive(false);
		CandyPage_1.SetActive(false);

		//mode unlock
		Panel_UnlockModePrompt.SetActive(false);


		// Both methods draw their grid from LevelDataManager arrays, and each leaves CurrentIndex
		// at 0.
		SetMode1Data ();
		SetMode2Data ();

		// PlayerPrefs.GetInt returns 0 for a missing key. On a fresh install both buttons
		// therefore show sprite index 0, and the volume below is set to 0.
		Bar.transform.FindChild ("MusicButton").GetComponent<UI2DSprite> ().sprite2D = MusicSprite [PlayerPrefs.GetInt ("music_on")];
		Bar.transform.FindChild ("SoundButton").GetComponent<UI2DSprite> ().sprite2D = SoundSprite [PlayerPrefs.GetInt ("sound_on")];

		// Sound on or off works through the Engine AudioSource volume as a whole, not by muting
		// single clips.
		if (PlayerPrefs.GetInt ("sound_on") == 1) {
			GameObject.Find ("Engine").GetComponent<AudioSource> ().volume = 1;
		} else {
			GameObject.Find ("Engine").GetComponent<AudioSource> ().volume = 0;
		}

		NGUITools.SetActive (Panel_TargetPrompt,false);

		// Subscribes to the background sprite's onChange, so ShopScript receives the new size each
		// time NGUI resizes the sprite.
		Panel_Homeplay.transform.FindChild ("Bg").GetComponent<UI2DSprite>().onChange += OnDimensionsChanged;

		// Saved cash is loaded only when the key exists, so a fresh install keeps
		// LevelDataManager's default.
		if (PlayerPrefs.HasKey ("Total_Cash")) {
			LevelDataManager.TotalCash = PlayerPrefs.GetInt ("Total_Cash");
		}

		// Reads the saved candy flags and count and draws the home candy button from them.
		CandyInitialCall ();

		AdsManager.bannerShowAds ();
	}

	/// <summary>
	/// Sets the mode 1 pages to their page-0 layout and draws each level slot as locked or
	/// unlocked, with its stars. A slot is found by the path Levels/Page_n_Parent/Page n/Level_k,
	/// with k = j + i*18 + 1. For example i=2, j=5 gives Level_42 under Page_3.
	/// </summary>
	void SetMode1Data()
	{
		// from and to are equal, so PlayForward snaps the page to x 0 with no visible motion. Each
		// later page snaps 1300 further right.
		Page_1.transform.GetComponent<TweenPosition>().ResetToBeginning();
		Page_1.transform.GetComponent<TweenPosition>().from = new Vector3(0,0,0);
		Page_1.transform.GetComponent<TweenPosition>().to = new Vector3(0,0,0);
		Page_1.transform.GetComponent<TweenPosition>().PlayForward();

		Page_2.transform.GetComponent<TweenPosition>().ResetToBeginning();
		Page_2.transform.GetComponent<TweenPosition>().from = new Vector3(1300,0,0);
		Page_2.transform.GetComponent<TweenPosition>().to = new Vector3(1300,0,0);
		Page_2.transform.GetComponent<TweenPosition>().PlayForward();

		Page_3.transform.GetComponent<TweenPosition>().ResetToBeginning();
		Page_3.transform.GetComponent<TweenPosition>().from = new Vector3(2600,0,0);
		Page_3.transform.GetComponent<TweenPosition>().to = new Vector3(2600,0,0);
		Page_3.transform.GetComponent<TweenPosition>().PlayForward();

		Page_4.transform.GetComponent<TweenPosition>().ResetToBeginning();
		Page_4.transform.GetComponent<TweenPosition>().from = new Vector3(3900,0,0);
		Page_4.transform.GetComponent<TweenPosition>().to = new Vector3(3900,0,0);
		Page_4.transform.GetComponent<TweenPosition>().PlayForward();

		// Index 0 matches the layout just set, so the first dot gets the filled sprite.
		CurrentIndex = 0;
		PageFillObject [0].GetComponent<UI2DSprite> ().sprite2D = PageFill [0];
		PageFillObject [1].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
		PageFillObject [2].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
		PageFillObject [3].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];

		// The inner bound levelsOnPage is changed inside the loop and read again on every pass. On
		// page i=3 it drops to 12, so j stops at 11 and the last slot built is Level_66
		// (11+3*18+1). This method does not reset it to 18 first, so it relies on the field still
		// being 18 when called.
		for (int i = 0; i<4; i++) {
			for (int j = 0; j<levelsOnPage; j++) {
				if (i < 3) {
					levelsOnPage = 18;
				} else {
					levelsOnPage = 12;
				}					
				LevelDataManager.Logger ("LevelDataManager.LevelArray [j+i*18] " + j + " i " + i);

				// A value of 1 in LevelArray means unlocked. The lock is hidden and the label
				// shows the level number.
				if (LevelDataManager.LevelArray [j + i * 18] == 1) {
					GameObject.Find ("Levels/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Lock").SetActive (false);
					GameObject.Find ("Levels/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Label").GetComponent<UILabel> ().text =
						(j + i * 18 + 1).ToString ();

					// StarsObtained from 0 to 3 decides how many of the three star sprites use
					// LevelStar[0]. Any other value leaves the sprites as they were.
					if (LevelDataManager.StarsObtained [j + i * 18] == 0) {
						GameObject.Find ("Levels/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_1").GetComponent<UI2DSprite> ().sprite2D = LevelStar [1];
						GameObject.Find ("Levels/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_2").GetComponent<UI2DSprite> ().sprite2D = LevelStar [1];
						GameObject.Find ("Levels/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_3").GetComponent<UI2DSprite> ().sprite2D = LevelStar [1];
					} else if (LevelDataManager.StarsObtained [j + i * 18] == 1) {
						GameObject.Find ("Levels/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_1").GetComponent<UI2DSprite> ().sprite2D = LevelStar [0];
						GameObject.Find ("Levels/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_2").GetComponent<UI2DSprite> ().sprite2D = LevelStar [1];
						GameObject.Find ("Levels/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_3").GetComponent<UI2DSprite> ().sprite2D = LevelStar [1];
					} else if (LevelDataManager.StarsObtained [j + i * 18] == 2) {
						GameObject.Find ("Levels/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_1").GetComponent<UI2DSprite> ().sprite2D = LevelStar [0];
						GameObject.Find ("Levels/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_2").GetComponent<UI2DSprite> ().sprite2D = LevelStar [0];
						GameObject.Find ("Levels/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_3").GetComponent<UI2DSprite> ().sprite2D = LevelStar [1];
					} else if (LevelDataManager.StarsObtained [j + i * 18] == 3) {
						GameObject.Find ("Levels/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_1").GetComponent<UI2DSprite> ().sprite2D = LevelStar [0];
						GameObject.Find ("Levels/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_2").GetComponent<UI2DSprite> ().sprite2D = LevelStar [0];
						GameObject.Find ("Levels/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_3").GetComponent<UI2DSprite> ().sprite2D = LevelStar [0];
					}

				} else {
					// Locked slot: the lock is shown and the whole Star group is turned off, which
					// also hides the number.
					LevelDataManager.Logger ("i  " + i + "j " + (j + i * 18));
					GameObject.Find ("Levels/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Lock").SetActive (true);
					GameObject.Find ("Levels/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star").SetActive (false);
				}
			}
		}
	}

	/// <summary>
	/// Does the same as SetMode1Data for the mode 2 grid under Levels_2, reading LevelArray2 and
	/// StarsObtained2. It also writes the shared CurrentIndex, which the mode 1 arrows read.
	/// </summary>
	void SetMode2Data()
	{
		Page_12.transform.GetComponent<TweenPosition>().ResetToBeginning();
		Page_12.transform.GetComponent<TweenPosition>().from = new Vector3(0,0,0);
		Page_12.transform.GetComponent<TweenPosition>().to = new Vector3(0,0,0);
		Page_12.transform.GetComponent<TweenPosition>().PlayForward();

		Page_22.transform.GetComponent<TweenPosition>().ResetToBeginning();
		Page_22.transform.GetComponent<TweenPosition>().from = new Vector3(1300,0,0);
		Page_22.transform.GetComponent<TweenPosition>().to = new Vector3(1300,0,0);
		Page_22.transform.GetComponent<TweenPosition>().PlayForward();

		Page_32.transform.GetComponent<TweenPosition>().ResetToBeginning();
		Page_32.transform.GetComponent<TweenPosition>().from = new Vector3(2600,0,0);
		Page_32.transform.GetComponent<TweenPosition>().to = new Vector3(2600,0,0);
		Page_32.transform.GetComponent<TweenPosition>().PlayForward();

		Page_42.transform.GetComponent<TweenPosition>().ResetToBeginning();
		Page_42.transform.GetComponent<TweenPosition>().from = new Vector3(3900,0,0);
		Page_42.transform.GetComponent<TweenPosition>().to = new Vector3(3900,0,0);
		Page_42.transform.GetComponent<TweenPosition>().PlayForward();

		CurrentIndex = 0;
		PageFillObject2 [0].GetComponent<UI2DSprite> ().sprite2D = PageFill [0];
		PageFillObject2 [1].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
		PageFillObject2 [2].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
		PageFillObject2 [3].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];

		// Reset is needed here because SetMode1Data leaves levelsOnPage at 12 after its last page.
		levelsOnPage = 18;
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < levelsOnPage; j++) {
				if (i < 3) {
					levelsOnPage = 18;
				} else {
					levelsOnPage = 12;
				}					
				LevelDataManager.Logger ("LevelDataManager.LevelArray [j+i*18] " + j + " i " + i);

				if (LevelDataManager.LevelArray2 [j + i * 18] == 1) {
					GameObject.Find ("Levels_2/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Lock").SetActive (false);
					GameObject.Find ("Levels_2/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Label").GetComponent<UILabel> ().text =
					(j + i * 18 + 1).ToString ();

					if (LevelDataManager.StarsObtained2 [j + i * 18] == 0) {
						GameObject.Find ("Levels_2/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_1").GetComponent<UI2DSprite> ().sprite2D = LevelStar [1];
						GameObject.Find ("Levels_2/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_2").GetComponent<UI2DSprite> ().sprite2D = LevelStar [1];
						GameObject.Find ("Levels_2/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_3").GetComponent<UI2DSprite> ().sprite2D = LevelStar [1];
					} else if (LevelDataManager.StarsObtained2 [j + i * 18] == 1) {
						GameObject.Find ("Levels_2/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_1").GetComponent<UI2DSprite> ().sprite2D = LevelStar [0];
						GameObject.Find ("Levels_2/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_2").GetComponent<UI2DSprite> ().sprite2D = LevelStar [1];
						GameObject.Find ("Levels_2/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_3").GetComponent<UI2DSprite> ().sprite2D = LevelStar [1];
					} else if (LevelDataManager.StarsObtained2 [j + i * 18] == 2) {
						GameObject.Find ("Levels_2/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_1").GetComponent<UI2DSprite> ().sprite2D = LevelStar [0];
						GameObject.Find ("Levels_2/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_2").GetComponent<UI2DSprite> ().sprite2D = LevelStar [0];
						GameObject.Find ("Levels_2/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_3").GetComponent<UI2DSprite> ().sprite2D = LevelStar [1];
					} else if (LevelDataManager.StarsObtained2 [j + i * 18] == 3) {
						GameObject.Find ("Levels_2/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_1").GetComponent<UI2DSprite> ().sprite2D = LevelStar [0];
						GameObject.Find ("Levels_2/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_2").GetComponent<UI2DSprite> ().sprite2D = LevelStar [0];
						GameObject.Find ("Levels_2/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star/Star_3").GetComponent<UI2DSprite> ().sprite2D = LevelStar [0];
					}

				} else {
					LevelDataManager.Logger ("i  " + i + "j " + (j + i * 18));
					GameObject.Find ("Levels_2/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Lock").SetActive (true);
					GameObject.Find ("Levels_2/Page_" + (i + 1).ToString () + "_Parent/Page" + (i + 1).ToString () + "/Level_" + (j + i * 18 + 1).ToString () + "/Star").SetActive (false);
				}
			}
		}
	}


	/// <summary>
	/// Shows the home screen when HomePageDisplayOrLevelPage is 0. Otherwise it clears that flag
	/// and opens the level grid of ModeNumber directly. Both paths then reload cash from
	/// PlayerPrefs and refresh the home shop badge.
	/// </summary>
	public void StartNew()
	{
		LevelDataManager.Logger ("this is called when loading off");
		if (LevelDataManager.HomePageDisplayOrLevelPage == 0) {
			NGUITools.SetActive (Panel_Levelplay, false);
			NGUITools.SetActive (Panel_Levelplay2, false);
			NGUITools.SetActive (Panel_ModePlay, false);
			NGUITools.SetActive (Panel_Homeplay, true);
			// The intro animation starts 0.31 s after the panel turns on, and the follow-up check
			// runs 1 s after that. Estimated time keeps both delays running even when timeScale is
			// 0.
			LeanTween.delayedCall (Panel_Homeplay.gameObject, 0.31f, () => {
				Panel_Homeplay.GetComponent<Animator> ().Play ("HomePlay", -1, 0f);
				LeanTween.delayedCall (Panel_Homeplay.gameObject, 1f, () => {
					// The rate prompt is shown only when it was requested and a saved rating below
					// 5 exists. The request flag is cleared first, so this happens once.
					// Otherwise, when the level tutorial is done and the fourth step isn't, that
					// step is marked done and saved.
					if (LevelDataManager.AutomaticallyShowRateUs) {
						LevelDataManager.AutomaticallyShowRateUs=false;
						if(PlayerPrefs.HasKey("RateUsStar") && PlayerPrefs.GetInt("RateUsStar")<5)
						{
							GameObject.Find ("ShopParent").GetComponent<ShopScript> ().RateUsPopUpPrompt ();
						}
					}
					else if (LevelDataManager.level_tutorial_value == 1 && LevelDataManager.fourth_level_tutorial_value == 0) {
						LevelDataManager.fourth_level_tutorial_value = 1;
						PlayerPrefs.SetInt("fourth_level_tutorial_value",LevelDataManager.fourth_level_tutorial_value);
					}
				}).setUseEstimatedTime (true);
			}).setUseEstimatedTime (true);


			AdsManager.bannerShowAds ();
		} else {
			// Cleared before the mode button runs, so the next StartNew shows the home screen.
			LevelDataManager.HomePageDisplayOrLevelPage = 0;
			// A ModeNumber other than 1 or 2 leaves every panel as it was.
			if (LevelDataManager.ModeNumber == 1) {
			OnMode_1_Button ();
			} else if (LevelDataManager.ModeNumber == 2) {
			OnMode_2_Button ();
			}

		}

		if (PlayerPrefs.HasKey ("Total_Cash")) {
			LevelDataManager.TotalCash = PlayerPrefs.GetInt ("Total_Cash");
		}

		UpdateShopUpgrade ();
	}
		

	/// <summary>
	/// Handler for the background sprite's onChange. The log line prints the previous width,
	/// because it runs before width is updated.
	/// </summary>
	void OnDimensionsChanged()
	{
		LevelDataManager.Logger ("OnChange " + width);
		width = Panel_Homeplay.transform.FindChild ("Bg").GetComponent<UI2DSprite> ().width;
		height = Panel_Homeplay.transform.FindChild ("Bg").GetComponent<UI2DSprite> ().height;
		GameObject.Find ("ShopParent").GetComponent <ShopScript> ().LoadingPageDimension (width,height);
	}

	/// <summary>
	/// The home badge adds the counts from both ShopScript checks; for example, 2 and 1 show "3".
	/// At 0 the button is hidden rather than showing "0".
	/// </summary>
	public void UpdateShopUpgrade()
	{
		int upgradeCount = GameObject.Find ("ShopParent").GetComponent <ShopScript> ().CheckHowManyUpgrade ();
		upgradeCount += GameObject.Find ("ShopParent").GetComponent <ShopScript> ().CheckHowManyUpgrade2 ();

		if (upgradeCount > 0) {
			ShopButton.SetActive (true);
			ShopButton.transform.FindChild ("NotificationLabel").GetComponent<UILabel> ().text = upgradeCount.ToString ();
		} else {
			ShopButton.SetActive (false);
		}
	}

	/// <summary>
	/// The grid 1 badge counts only CheckHowManyUpgrade, and UpdateShopUpgrade2 counts only
	/// CheckHowManyUpgrade2.
	/// </summary>
	public void UpdateShopUpgrade1()
	{
		int upgradeCount = GameObject.Find ("ShopParent").GetComponent <ShopScript> ().CheckHowManyUpgrade ();

		if (upgradeCount > 0) {
			ShopButton1.SetActive (true);
			ShopButton1.transform.FindChild ("NotificationLabel").GetComponent<UILabel> ().text = upgradeCount.ToString ();
		} else {
			ShopButton1.SetActive (false);
		}
	}
	public void UpdateShopUpgrade2()
	{
		int upgradeCount = GameObject.Find ("ShopParent").GetComponent <ShopScript> ().CheckHowManyUpgrade2 ();

		if (upgradeCount > 0) {
			ShopButton2.SetActive (true);
			ShopButton2.transform.FindChild ("NotificationLabel").GetComponent<UILabel> ().text = upgradeCount.ToString ();
		} else {
			ShopButton2.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// Escape goes to the first branch that matches, tested in this order: home quit, the two
		// candy pages, the two level grids, the mode chooser, the unlock prompt, the target prompt
		// on either grid, help, and finally any other open shop prompt. Each branch checks panel
		// activity together with the shared prompt flag.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// The quit popup toggles only on the bare home screen, with neither candy page and no
			// shop prompt open.
			if(Panel_Homeplay.activeSelf && !CandyPage_1.activeSelf && !CandyPage_2.activeSelf && !LevelDataManager.ShopPromptAllOpenOrClosed)
			{
				// quitPopupOpen tracks whether the quit popup is open, so repeated presses open and
				// close it alternately.
				quitPopupOpen = !quitPopupOpen;
				if (quitPopupOpen) {
					soundManager.ButtonSoundPlay ();
					QuitPopup.SetActive (quitPopupOpen);

					QuitPopup.transform.FindChild ("Panel_ExitPopUp/ExitPrompt").GetComponent<Animation> ().Play ("PromptAnim");
					AdsManager.bannerShowAds ();
				} else {
					soundManager.ButtonSoundPlay ();
					QuitPopup.transform.FindChild ("Panel_ExitPopUp/ExitPrompt").GetComponent<Animation> ().Play ("PromptAnimReverse");
					// LeanTween.value over 0.1 s with the empty CallLeanTween callback acts only
					// as a timer. It lets the reverse animation play before the popup is turned
					// off.
					LeanTween.value (QuitPopup.gameObject, CallLeanTween, 1, 0f, 0.1f).setOnComplete (() => {
						QuitPopup.SetActive (false);
						AdsManager.bannerShowAds ();
						LevelDataManager.ShopPromptAllOpenOrClosed = false;
					});
				}
			}
			//for candy page
			else if(Panel_Homeplay.activeSelf && CandyPage_1.activeSelf && !CandyPage_2.activeSelf && LevelDataManager.ShopPromptAllOpenOrClosed)
			{
				// Opening a candy page sets the prompt flag, so these branches require it to be
				// true, the reverse of the quit branch.
				OnCandyCloseButton_1();
			}
			else if(Panel_Homeplay.activeSelf && !CandyPage_1.activeSelf && CandyPage_2.activeSelf && LevelDataManager.ShopPromptAllOpenOrClosed)
			{
				OnCandyCloseButton_2();
			}
			//level page 1
			else if(Panel_Levelplay.activeSelf && !Panel_TargetPrompt.activeSelf && !LevelDataManager.ShopPromptAllOpenOrClosed)
			{
				// Back from a level grid returns to the mode chooser, not to home, through
				// CommonPlayButton.
				soundManager.ButtonSoundPlay ();
				AdsManager.bannerhideAds ();
				NGUITools.SetActive (Panel_Levelplay, false);
				CommonPlayButton ();
			}
			//level page 2
			else if(Panel_Levelplay2.activeSelf && !Panel_TargetPrompt.activeSelf && !LevelDataManager.ShopPromptAllOpenOrClosed)
			{
				soundManager.ButtonSoundPlay ();
				AdsManager.bannerhideAds ();
				NGUITools.SetActive (Panel_Levelplay2, false);
				CommonPlayButton ();
			}

			else if(Panel_ModePlay.activeSelf && !Panel_TargetPrompt.activeSelf && !LevelDataManager.ShopPromptAllOpenOrClosed)
			{
				// Back from the mode chooser returns home and replays the home intro animation
				// from frame 0.
				soundManager.ButtonSoundPlay ();
				AdsManager.bannerShowAds ();
				NGUITools.SetActive (Panel_ModePlay, false);
				NGUITools.SetActive (Panel_Homeplay, true);
				Panel_Homeplay.GetComponent<Animator> ().Play ("HomePlay", -1, 0f);
				UpdateShopUpgrade();
			}
			else if(Panel_ModePlay.activeSelf && Panel_UnlockModePrompt.activeSelf && LevelDataManager.ShopPromptAllOpenOrClosed)
			{
				// Reached only while the unlock prompt is open, because opening it sets the flag
				// that the branch above requires to be false.
				OnUnlockModeCloseButton ();
				AdsManager.bannerShowAds ();
			}
			else if(Panel_TargetPrompt.activeSelf && Panel_Levelplay.activeSelf  && !LevelDataManager.ShopPromptAllOpenOrClosed)
			{
				// Closes the target panel at once, without the reverse animation that
				// OnTargetCloseButton plays, and stays on grid 1.
				soundManager.ButtonSoundPlay ();
				AdsManager.bannerhideAds ();
				NGUITools.SetActive (Panel_TargetPrompt, false);
				NGUITools.SetActive (Panel_Levelplay, true);
				UpdateShopUpgrade1();
			}
			else if(Panel_TargetPrompt.activeSelf && Panel_Levelplay2.activeSelf  && !LevelDataManager.ShopPromptAllOpenOrClosed)
			{
				soundManager.ButtonSoundPlay ();
				AdsManager.bannerhideAds ();
				NGUITools.SetActive (Panel_TargetPrompt, false);
				NGUITools.SetActive (Panel_Levelplay2, true);
				UpdateShopUpgrade2();
			}

			else if(Panel_HelpPage.activeSelf && !LevelDataManager.ShopPromptAllOpenOrClosed)
			{
				OnHelpCloseButton ();
			}
			else if(LevelDataManager.ShopPromptAllOpenOrClosed && !TutorialStep.activeSelf)
			{
				// Catch-all for any other open shop prompt, skipped while the tutorial step is
				// visible. It closes the shop prompts and the achievement view together.
				soundManager.ButtonSoundPlay ();
				GameObject.Find ("ShopParent").GetComponent<ShopScript>().CloseShopAllPrompt();
				GameObject.Find ("AchievementController").GetComponent<AchievementScript> ().AchievementClose();
			}


		}



		// Only the current mode's bars are refreshed each frame. The coin label is written only
		// when its text differs from the cash value.
		if (LevelDataManager.ModeNumber == 1) {
			if (CoinBarValue != null) {
				if (CoinBarValue.GetComponent<UILabel> ().text != LevelDataManager.TotalCash.ToString ()) {
					CoinBarValue.GetComponent<UILabel> ().text = LevelDataManager.TotalCash.ToString ();
				}
			}

			if (LifeBarValue != null) {
				// Fewer than 10 hearts shows "n/10" and fills the bars to n/10; for example, 7
				// gives "7/10" and 0.7. At 10 or more the label shows FULL and the bars are full.
				LifeBarValue.GetComponent<UILabel> ().text = LevelDataManager.lbTimeLife;
				if (LevelDataManager.heart < 10) {
					HeartValue.GetComponent<UILabel> ().text = LevelDataManager.heart.ToString () + "/10";
					LifeBar.GetComponent<UI2DSprite> ().fillAmount = LevelDataManager.heart / 10f;
					LifeBarBubble.GetComponent<UI2DSprite> ().fillAmount = LevelDataManager.heart / 10f;
				} 
				else {
					HeartValue.GetComponent<UILabel> ().text = "FULL" ;
					LifeBar.GetComponent<UI2DSprite> ().fillAmount = 1;
					LifeBarBubble.GetComponent<UI2DSprite> ().fillAmount = 1;
				}
			}
		} else if (LevelDataManager.ModeNumber == 2) {
			if (CoinBarValue2 != null) {
				if (CoinBarValue2.GetComponent<UILabel> ().text != LevelDataManager.TotalCash.ToString ()) {
					CoinBarValue2.GetComponent<UILabel> ().text = LevelDataManager.TotalCash.ToString ();
				}
			}

			if (LifeBarValue2 != null) {
				LifeBarValue2.GetComponent<UILabel> ().text = LevelDataManager.lbTimeLife;
				if (LevelDataManager.heart < 10) {
					HeartValue2.GetComponent<UILabel> ().text = LevelDataManager.heart.ToString () + "/10";
					LifeBar2.GetComponent<UI2DSprite> ().fillAmount = LevelDataManager.heart / 10f;
					LifeBarBubble2.GetComponent<UI2DSprite> ().fillAmount = LevelDataManager.heart / 10f;
				} 
				else {
					HeartValue2.GetComponent<UILabel> ().text = "FULL" ;
					LifeBar2.GetComponent<UI2DSprite> ().fillAmount = 1;
					LifeBarBubble2.GetComponent<UI2DSprite> ().fillAmount = 1;
				}
			}
		}
			
		// While the target panel is over a level grid, its energy view is kept current every
		// frame, because lbTimeLife and heart keep changing.
		if (Panel_TargetPrompt.activeSelf && (Panel_Levelplay.activeSelf || Panel_Levelplay2.activeSelf)) {
			//for energy prompt
			if (Panel_TargetPrompt.transform.FindChild ("EnergyPrompt").gameObject.activeSelf) {
				if (LevelDataManager.heart >= 10) {
					Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/TimeLabel").GetComponent<UILabel> ().text = "Your life is full";
					Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (false);
					Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/UnlimitedEnery").gameObject.SetActive (false);
					Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/7DaysSubsription").gameObject.SetActive (false);
				} else {
					Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/TimeLabel").GetComponent<UILabel> ().text = "Time to next life : " + LevelDataManager.lbTimeLife;
					// The watch button needs a rewarded video to be available and
					// EnergyRefilledNotWork to be 0. The two purchase buttons also depend only on
					// EnergyRefilledNotWork being 0.
					if (AdsManager.hasRewardedVideo) {
						if (LevelDataManager.EnergyRefilledNotWork == 0) {
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (true);
						} else {
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (false);
						}				
					} else {
						Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (false);
					}
					if (LevelDataManager.EnergyRefilledNotWork == 0) {
						Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/UnlimitedEnery").gameObject.SetActive (true);
						Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/7DaysSubsription").gameObject.SetActive (true);
					} else {
						Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (false);
						Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/UnlimitedEnery").gameObject.SetActive (false);
						Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/7DaysSubsription").gameObject.SetActive (false);
					}
				}
				// AdsManager.rewardVideo at 1 marks a finished rewarded video. It is reset before
				// the heart is added, so each video grants one heart once. This runs only while
				// the energy view is showing.
				if (AdsManager.rewardVideo == 1) {
					AdsManager.rewardVideo = 0;
					LevelDataManager.AddHeart (1);

				}
			}
			if (Panel_TargetPrompt.transform.FindChild ("prompt").gameObject.activeSelf) {
				//for time booster
				if (StoreManagerScript.isTimeBoosterInAllLevelsActive) {
					Panel_TargetPrompt.transform.FindChild ("prompt/TimeBoosterButton").gameObject.SetActive (false);
					Panel_TargetPrompt.transform.FindChild ("prompt/PlusSecondLabel").gameObject.SetActive (true);

				}
			}
		}

		// check touch in level page 1
		if (Panel_Levelplay.activeSelf && !Panel_TargetPrompt.activeSelf && !LevelDataManager.ShopPromptAllOpenOrClosed && SwipeDetector.mMessageIndex > 0) {
			if (SwipeDetector.mMessageIndex == 1) {
				ArrowRightClick ();
				SwipeDetector.mMessageIndex = 0;
				UpdateShopUpgrade1();
			} else if (SwipeDetector.mMessageIndex == 2) {
				ArrowLeftClick ();
				SwipeDetector.mMessageIndex = 0;
				UpdateShopUpgrade1();
			} else {
				SwipeDetector.mMessageIndex = 0;
				UpdateShopUpgrade1();
			}
		}
		//check touch in level page 2

		else if (Panel_Levelplay2.activeSelf && !Panel_TargetPrompt.activeSelf && !LevelDataManager.ShopPromptAllOpenOrClosed && SwipeDetector.mMessageIndex > 0) {
			if (SwipeDetector.mMessageIndex == 1) {
				ArrowRightClick2 ();
				SwipeDetector.mMessageIndex = 0;
				UpdateShopUpgrade2();
			} else if (SwipeDetector.mMessageIndex == 2) {
				ArrowLeftClick2 ();
				SwipeDetector.mMessageIndex = 0;
				UpdateShopUpgrade2();
			} else {
				SwipeDetector.mMessageIndex = 0;
				UpdateShopUpgrade2();
			}
		}
		else {
			SwipeDetector.mMessageIndex = 0;
		}

		// Setting 11 marks the progress popup as shown, so it opens once. It opens only when no
		// prompt or loading page is up.
		if (LevelDataManager.FileExistsWantToLoad == 1 && !LevelDataManager.ShopPromptAllOpenOrClosed && !ShopScript.LoadingPageActiveValue) {
			LevelDataManager.FileExistsWantToLoad = 11;
			GameObject.Find ("ShopParent").GetComponent <ShopScript> ().GameProgressPopUp ();
		}

		// StoreManagerScript raises this after a mode unlock. The unlock prompt closes and the
		// mode chooser reopens, which reapplies the mode 2 tint.
		if (StoreManagerScript.isModeUnlockUpdateValue) {
			StoreManagerScript.isModeUnlockUpdateValue = false;
			OnUnlockModeCloseButton ();
			CommonPlayButton ();
		}

		//for candy 1
		if (CandyPage_1.activeSelf) {
			// The upgrade page's coin label follows cash every frame, which also picks up coins
			// bought from the more-coins popup.
			if (CoinBarLabel != null) {
				CoinBarLabel.text = LevelDataManager.TotalCash.ToString ();
			}
		}

		// A store result can ask for the prompts to close. The target prompt and the upgrade page
		// close unconditionally.
		if (StoreManagerScript.ClosePromptInHomeScript) {
			StoreManagerScript.ClosePromptInHomeScript = false;
			OnTargetCloseButton ();
			OnCandyCloseButton_1 ();
			// Only an open collect page is closed, since closing it restarts the candy timer.
			if (CandyPage_2.activeSelf) {
				OnCandyCloseButton_2 ();
			}
		}
	}

	/// <summary>
	/// The 0.2 s delay, timed on the button's parent, lets the click sound play before the share
	/// intent starts.
	/// </summary>
	public void ShareButton(GameObject go)
	{
		soundManager.ButtonSoundPlay ();

		LeanTween.delayedCall (go.gameObject.transform.parent.gameObject, 0.2f, () => {
			shareScreenshot ();
		}).setUseEstimatedTime (true);
	}

	/// <summary>
	/// Opens help by scaling HelpParent to 1 over 0.4 s after a 0.1 s delay. Home and grid 1 are
	/// hidden both at once and again when the scale finishes.
	/// </summary>
	public void HelpButton()
	{
		//for ads
		AdsManager.bannerhideAds();
		soundManager.ButtonSoundPlay ();


		Panel_HelpPage.transform.FindChild("HelpParent").transform.localPosition = Vector3.zero;
		Panel_HelpPage.transform.FindChild("HelpParent").gameObject.SetActive(true);
		Panel_HelpPage.SetActive(true);
		Panel_Homeplay.SetActive (false);
		Panel_Levelplay.SetActive (false);
		LeanTween.scale (Panel_HelpPage.transform.FindChild("HelpParent").gameObject,new Vector3(1,1,1),0.4f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true).setOnComplete(()=>
			{
				Panel_HelpPage.transform.FindChild("HelpParent").transform.localPosition = Vector3.one;
				Panel_Homeplay.SetActive (false);
				Panel_Levelplay.SetActive (false);
			}).setDelay(0.1f);

	}

	///quit popup button call
	public void QuitPopupButtonYes()
	{
		// Waits for the reverse animation, clears the popup state and flag, then calls
		// Application.Quit. Application.Quit has no effect in the editor.
		soundManager.ButtonSoundPlay ();
		QuitPopup.transform.FindChild ("Panel_ExitPopUp/ExitPrompt").GetComponent<Animation> ().Play ("PromptAnimReverse");
		LeanTween.value (QuitPopup.gameObject, CallLeanTween, 1, 0f, 0.1f).setOnComplete (() => {
			QuitPopup.SetActive (false);
			quitPopupOpen = false;
			LevelDataManager.ShopPromptAllOpenOrClosed = false;
			exit ();
		});	
	}
	private void exit () 
	{
		Application.Quit();
	}

	public void QuitPopupButtonNo()
	{
		// Closes the popup after the 0.1 s timer and clears quitPopupOpen, so the next Escape
		// opens it again.
		AdsManager.bannerhideAds ();
		soundManager.ButtonSoundPlay ();
		QuitPopup.transform.FindChild ("Panel_ExitPopUp/ExitPrompt").GetComponent<Animation> ().Play ("PromptAnimReverse");
		LeanTween.value (QuitPopup.gameObject, CallLeanTween, 1, 0f, 0.1f).setOnComplete (() => {
			QuitPopup.SetActive (false);
			quitPopupOpen = false;
			LevelDataManager.ShopPromptAllOpenOrClosed = false;
		});
		AdsManager.bannerShowAds();
	}


	private void OnRateUsButtonClick(GameObject go)
	{
		// Opens ShopScript's rate prompt 0.2 s after the click, timed on the button's parent
		// object.
		AdsManager.bannerShowAds ();
		soundManager.ButtonSoundPlay ();		LeanTween.delayedCall (go.gameObject.transform.parent.gameObject, 0.2f, () => {
			GameObject.Find ("ShopParent").GetComponent<ShopScript> ().RateUsPopUpPrompt ();
		}).setUseEstimatedTime (true);
	}

	private void OnFeedbackButtonClick(GameObject go)
	{		
		AdsManager.bannerhideAds ();
		soundManager.ButtonSoundPlay ();
		LeanTween.delayedCall (go.gameObject.transform.parent.gameObject, 0.2f, () => {

			GameObject.Find ("ShopParent").GetComponent<ShopScript> ().OnFeedBackButton ();

		}).setUseEstimatedTime (true);
	}


	/// <summary>
	/// The slot's name gives the level number: "Level_7" splits into ["Level","7"], so LevelNo
	/// becomes 7. An unlocked level fills the target prompt from FetchLevelData and plays its
	/// opening animation. A locked level shows a fly-in naming the previous level. Progress is
	/// saved in both cases.
	/// </summary>
	void OnLevelClick(GameObject go)
	{
		AdsManager.bannerhideAds();
		LevelDataManager.Logger ("level "+go.gameObject.name);
		soundManager.ButtonSoundPlay ();

		string slotName = go.gameObject.name;

		string[] nameParts = slotName.Split (new char[] { '_' });
		LevelDataManager.LevelNo = Convert.ToInt32(nameParts[1]);
		LevelDataManager.Logger ("LevelDataManager.LevelNo " + LevelDataManager.LevelNo);

		if (nameParts != null && nameParts.Length > 1) {
			// LevelArray is zero-based, so level k reads index k-1.
			if (LevelDataManager.LevelArray [LevelDataManager.LevelNo - 1] == 1) {
				LevelDataManager.FetchLevelData (LevelDataManager.LevelNo);
				soundManager.PromptPopUpSoundPlay ();
				AdsManager.bannerShowAds ();
				Panel_TargetPrompt.SetActive (true);
				Panel_TargetPrompt.transform.FindChild ("prompt").gameObject.SetActive (true);
				Panel_TargetPrompt.transform.FindChild ("prompt/PlusSecondLabel").gameObject.SetActive (false);

				// The cost label reads 2 for a level with no stars and 0 for a replay, the same
				// rule that OnMode1Continue charges.
				if (LevelDataManager.StarsObtained [LevelDataManager.LevelNo - 1] == 0) {
					Panel_TargetPrompt.transform.FindChild ("prompt/ContinueButton/EnergyLabel").GetComponent<UILabel> ().text = "2";
				} else {
					Panel_TargetPrompt.transform.FindChild ("prompt/ContinueButton/EnergyLabel").GetComponent<UILabel> ().text = "0";
				}

				// The time booster is offered only from level 11 on.
				if (LevelDataManager.LevelNo > 10) {
					//for time booster

					if (StoreManagerScript.isTimeBoosterInAllLevelsActive) {
						Panel_TargetPrompt.transform.FindChild ("prompt/TimeBoosterButton").gameObject.SetActive (false);
						Panel_TargetPrompt.transform.FindChild ("prompt/PlusSecondLabel").gameObject.SetActive (true);
					} else {
						Panel_TargetPrompt.transform.FindChild ("prompt/TimeBoosterButton").gameObject.SetActive (true);
					}

				} else {
					Panel_TargetPrompt.transform.FindChild ("prompt/TimeBoosterButton").gameObject.SetActive (false);
				}
				// With EnergyRefilledNotWork nonzero, the button shows a plain start label instead
				// of the energy can and cost.
				if (LevelDataManager.EnergyRefilledNotWork == 0) {
					Panel_TargetPrompt.transform.FindChild ("prompt/ContinueButton/StartLabel").gameObject.SetActive (false);
					Panel_TargetPrompt.transform.FindChild ("prompt/ContinueButton/Energy Can").gameObject.SetActive (true);
					Panel_TargetPrompt.transform.FindChild ("prompt/ContinueButton/EnergyLabel").gameObject.SetActive (true);
				} else {
					Panel_TargetPrompt.transform.FindChild ("prompt/ContinueButton/StartLabel").gameObject.SetActive (true);
					Panel_TargetPrompt.transform.FindChild ("prompt/ContinueButton/Energy Can").gameObject.SetActive (false);
					Panel_TargetPrompt.transform.FindChild ("prompt/ContinueButton/EnergyLabel").gameObject.SetActive (false);
				}
				Panel_TargetPrompt.transform.FindChild ("EnergyPrompt").gameObject.SetActive (false);

				Panel_TargetPrompt.transform.FindChild ("prompt/DayTargetLabel").GetComponent<UILabel> ().text = LevelDataManager.level_Target_Money.ToString ();
				// {1} comes first, so minutes lead; for example, Min 2 and Sec 5 give "02:05".
				Panel_TargetPrompt.transform.FindChild ("prompt/TimeLabel").GetComponent<UILabel> ().text = String.Format ("{1:00}:{0:00}", LevelDataManager.level_Time_Sec, LevelDataManager.level_Time_Min);
				Panel_TargetPrompt.transform.FindChild ("prompt").gameObject.GetComponent<Animation> ().Play ("PromptAnim");
			} else {
				// The fly-in is parented under the grid's Levels node and scaled to 1 so it sits
				// in NGUI space. Clicking Level_12 gives the text "Complete Day 11".
				GameObject b = Instantiate (TextFlyZone, new Vector3 (0f,-650f,0f), Quaternion.identity) as GameObject;
				b.transform.parent = Panel_Levelplay.transform.FindChild ("Levels").transform;
				b.transform.localScale = Vector3.one;
				b.GetComponent<PopupAchievement> ().ShowPopup ("Complete Day "+(LevelDataManager.LevelNo-1).ToString()+" to unlock this day", 0.5f, .5f);
				soundManager.PromptPopUpSoundPlay ();
			}

		}
		GameObject.Find ("Engine").GetComponent <LevelDataManager> ().SaveGameInPlaying ();
	}

	/// <summary>
	/// Moves one page left. CurrentIndex drops by one (returning early at 0), and every page tweens
	/// 1300 units right so that the new index lands at x 0. There is no case 3, since the decrement
	/// gives at most 2 when the index starts at 3 or below.
	/// </summary>
	void ArrowLeftClick()
	{
		LevelDataManager.Logger ("CurrentIndex " + CurrentIndex);
		if (CurrentIndex > 0) {
			CurrentIndex = CurrentIndex - 1;
		} else {
			return;
		}
		soundManager.ButtonSoundPlay();
		// Each page moves from (page offset minus the old index) times 1300 to (page offset minus
		// the new index) times 1300. Going from index 2 to 1, Page_2 goes from -1300 to 0 and
		// Page_3 from 0 to 1300.
		switch (CurrentIndex) {
		case 0:
			Page_1.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_1.transform.GetComponent<TweenPosition> ().from = new Vector3 (-1300, 0, 0);
			Page_1.transform.GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
			Page_1.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_2.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_2.transform.GetComponent<TweenPosition> ().from = new Vector3 (0, 0, 0);
			Page_2.transform.GetComponent<TweenPosition> ().to = new Vector3 (1300, 0, 0);
			Page_2.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_3.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_3.transform.GetComponent<TweenPosition> ().from = new Vector3 (1300, 0, 0);
			Page_3.transform.GetComponent<TweenPosition> ().to = new Vector3 (2600, 0, 0);
			Page_3.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_4.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_4.transform.GetComponent<TweenPosition> ().from = new Vector3 (2600, 0, 0);
			Page_4.transform.GetComponent<TweenPosition> ().to = new Vector3 (3900, 0, 0);
			Page_4.transform.GetComponent<TweenPosition> ().PlayForward ();

			PageFillObject [0].GetComponent<UI2DSprite> ().sprite2D = PageFill [0];
			PageFillObject [1].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject [2].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject [3].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			break;

		case 1:
			Page_1.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_1.transform.GetComponent<TweenPosition> ().from = new Vector3 (-2600, 0, 0);
			Page_1.transform.GetComponent<TweenPosition> ().to = new Vector3 (-1300, 0, 0);
			Page_1.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_2.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_2.transform.GetComponent<TweenPosition> ().from = new Vector3 (-1300, 0, 0);
			Page_2.transform.GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
			Page_2.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_3.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_3.transform.GetComponent<TweenPosition> ().from = new Vector3 (0, 0, 0);
			Page_3.transform.GetComponent<TweenPosition> ().to = new Vector3 (1300, 0, 0);
			Page_3.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_4.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_4.transform.GetComponent<TweenPosition> ().from = new Vector3 (1300, 0, 0);
			Page_4.transform.GetComponent<TweenPosition> ().to = new Vector3 (2600, 0, 0);
			Page_4.transform.GetComponent<TweenPosition> ().PlayForward ();

			PageFillObject [0].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject [1].GetComponent<UI2DSprite> ().sprite2D = PageFill [0];
			PageFillObject [2].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject [3].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			break;
		case 2:
			Page_1.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_1.transform.GetComponent<TweenPosition> ().from = new Vector3 (-3900, 0, 0);
			Page_1.transform.GetComponent<TweenPosition> ().to = new Vector3 (-2600, 0, 0);
			Page_1.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_2.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_2.transform.GetComponent<TweenPosition> ().from = new Vector3 (-2600, 0, 0);
			Page_2.transform.GetComponent<TweenPosition> ().to = new Vector3 (-1300, 0, 0);
			Page_2.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_3.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_3.transform.GetComponent<TweenPosition> ().from = new Vector3 (-1300, 0, 0);
			Page_3.transform.GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
			Page_3.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_4.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_4.transform.GetComponent<TweenPosition> ().from = new Vector3 (0, 0, 0);
			Page_4.transform.GetComponent<TweenPosition> ().to = new Vector3 (1300, 0, 0);
			Page_4.transform.GetComponent<TweenPosition> ().PlayForward ();

			PageFillObject [0].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject [1].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject [2].GetComponent<UI2DSprite> ().sprite2D = PageFill [0];
			PageFillObject [3].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			break;
		}
		// Both arrows are shown first, then the one at the end just reached is hidden.
		LeftArrow.SetActive (true);
		RightArrow.SetActive (true);
		if (CurrentIndex == 0) {
			LeftArrow.SetActive (false);
		}
		if (CurrentIndex == 3) {
			RightArrow.SetActive (false);
		}
		AdsManager.bannerhideAds();
	}

	/// <summary>
	/// Mirror of ArrowLeftClick: the index rises by one (returning early at 3) and the pages tween
	/// 1300 units left. Case 0 can't be reached after an increment.
	/// </summary>
	void ArrowRightClick()
	{

		LevelDataManager.Logger ("Right CurrentIndex " + CurrentIndex);
		if (CurrentIndex < 3) {
			CurrentIndex = CurrentIndex + 1;
		} else {
			return;
		}
		soundManager.ButtonSoundPlay();
		switch (CurrentIndex) {
		case 0:
			Page_1.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_1.transform.GetComponent<TweenPosition> ().from = new Vector3 (-1300, 0, 0);
			Page_1.transform.GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
			Page_1.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_2.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_2.transform.GetComponent<TweenPosition> ().from = new Vector3 (0, 0, 0);
			Page_2.transform.GetComponent<TweenPosition> ().to = new Vector3 (1300, 0, 0);
			Page_2.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_3.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_3.transform.GetComponent<TweenPosition> ().from = new Vector3 (1300, 0, 0);
			Page_3.transform.GetComponent<TweenPosition> ().to = new Vector3 (2600, 0, 0);
			Page_3.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_4.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_4.transform.GetComponent<TweenPosition> ().from = new Vector3 (2600, 0, 0);
			Page_4.transform.GetComponent<TweenPosition> ().to = new Vector3 (3900, 0, 0);
			Page_4.transform.GetComponent<TweenPosition> ().PlayForward ();

			PageFillObject [0].GetComponent<UI2DSprite> ().sprite2D = PageFill [0];
			PageFillObject [1].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject [2].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject [3].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			break;
		case 1:
			Page_1.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_1.transform.GetComponent<TweenPosition> ().from = new Vector3 (0, 0, 0);
			Page_1.transform.GetComponent<TweenPosition> ().to = new Vector3 (-1300, 0, 0);
			Page_1.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_2.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_2.transform.GetComponent<TweenPosition> ().from = new Vector3 (1300, 0, 0);
			Page_2.transform.GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
			Page_2.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_3.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_3.transform.GetComponent<TweenPosition> ().from = new Vector3 (2600, 0, 0);
			Page_3.transform.GetComponent<TweenPosition> ().to = new Vector3 (1300, 0, 0);
			Page_3.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_4.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_4.transform.GetComponent<TweenPosition> ().from = new Vector3 (3900, 0, 0);
			Page_4.transform.GetComponent<TweenPosition> ().to = new Vector3 (2600, 0, 0);
			Page_4.transform.GetComponent<TweenPosition> ().PlayForward ();

			PageFillObject [0].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject [1].GetComponent<UI2DSprite> ().sprite2D = PageFill [0];
			PageFillObject [2].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject [3].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			break;
		case 2:
			Page_1.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_1.transform.GetComponent<TweenPosition> ().from = new Vector3 (-1300, 0, 0);
			Page_1.transform.GetComponent<TweenPosition> ().to = new Vector3 (-2600, 0, 0);
			Page_1.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_2.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_2.transform.GetComponent<TweenPosition> ().from = new Vector3 (0, 0, 0);
			Page_2.transform.GetComponent<TweenPosition> ().to = new Vector3 (-1300, 0, 0);
			Page_2.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_3.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_3.transform.GetComponent<TweenPosition> ().from = new Vector3 (1300, 0, 0);
			Page_3.transform.GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
			Page_3.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_4.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_4.transform.GetComponent<TweenPosition> ().from = new Vector3 (2600, 0, 0);
			Page_4.transform.GetComponent<TweenPosition> ().to = new Vector3 (1300, 0, 0);
			Page_4.transform.GetComponent<TweenPosition> ().PlayForward ();

			PageFillObject [0].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject [1].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject [2].GetComponent<UI2DSprite> ().sprite2D = PageFill [0];
			PageFillObject [3].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			break;
		case 3:
			Page_1.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_1.transform.GetComponent<TweenPosition> ().from = new Vector3 (-2600, 0, 0);
			Page_1.transform.GetComponent<TweenPosition> ().to = new Vector3 (-3900, 0, 0);
			Page_1.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_2.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_2.transform.GetComponent<TweenPosition> ().from = new Vector3 (-1300, 0, 0);
			Page_2.transform.GetComponent<TweenPosition> ().to = new Vector3 (-2600, 0, 0);
			Page_2.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_3.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_3.transform.GetComponent<TweenPosition> ().from = new Vector3 (0, 0, 0);
			Page_3.transform.GetComponent<TweenPosition> ().to = new Vector3 (-1300, 0, 0);
			Page_3.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_4.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_4.transform.GetComponent<TweenPosition> ().from = new Vector3 (1300, 0, 0);
			Page_4.transform.GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
			Page_4.transform.GetComponent<TweenPosition> ().PlayForward ();

			PageFillObject [0].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject [1].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject [2].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject [3].GetComponent<UI2DSprite> ().sprite2D = PageFill [0];
			break;
		}
		LeftArrow.SetActive (true);
		RightArrow.SetActive (true);
		if (CurrentIndex == 0) {
			LeftArrow.SetActive (false);
		}
		if (CurrentIndex == 3) {
			RightArrow.SetActive (false);
		}
		AdsManager.bannerhideAds();
	}

	void OnPlayButton()
	{
		soundManager.ButtonSoundPlay ();

		CommonPlayButton ();
	}

	/// <summary>
	/// Shows the mode chooser and decides whether mode 2 is open. More than 45 unlocked mode 1
	/// levels, or a saved ModeTwoUnlocked of 1, sets OpenModeTwoPage to 1. Nothing in this class
	/// sets it back to 0.
	/// </summary>
	void CommonPlayButton()
	{

		NGUITools.SetActive (Panel_ModePlay, true);
		// CountLevelsUnlock must return 46 or more to pass this test.
		if (CountLevelsUnlock () > 45) {
			LevelDataManager.OpenModeTwoPage = 1;
		}

		if (PlayerPrefs.HasKey ("ModeTwoUnlocked") && PlayerPrefs.GetInt ("ModeTwoUnlocked") == 1) {
			LevelDataManager.OpenModeTwoPage = 1;
		}
		if (LevelDataManager.OpenModeTwoPage == 0) {
			Mode2Object.GetComponent<UI2DSprite> ().color = DisableColor;
		} else {
			Mode2Object.GetComponent<UI2DSprite> ().color = EnableColor;
		}

		NGUITools.SetActive (Panel_Homeplay, false);
		AdsManager.bannerShowAds ();
	}

	/// <summary>
	/// Opens grid 1 on the page that holds the last unlocked level, sets ModeNumber to 1, and
	/// handles the no-hearts gift or the ad counter.
	/// </summary>
	void OnMode_1_Button()
	{
		soundManager.ButtonSoundPlay ();
		NGUITools.SetActive (Panel_Levelplay, true);
		NGUITools.SetActive (Panel_ModePlay, false);
		NGUITools.SetActive (Panel_Levelplay2, false);
		LevelDataManager.Logger ("hello");
		LevelDataManager.ModeNumber = 1;
		// Finds the last unlocked level. At the first 0, lastUnlockedIndex takes the previous index
		// and i is pushed to Length to end the loop. If level 1 is locked, the result is -1.
		for (int i = 0; i < LevelDataManager.LevelArray.Length; i++) {
			if (LevelDataManager.LevelArray [i] == 0) {
				lastUnlockedIndex = i - 1;
				LevelDataManager.Logger ("how many times call ");
				i = LevelDataManager.LevelArray.Length;
			} else {
				lastUnlockedIndex = i;
				LevelDataManager.Logger ("not yet call " + i);
			}
		}
		// Each page holds 18 levels: indices 0–17 are page 0, 18–35 page 1, 36–53 page 2, and 54
		// and up page 3. The index is set one below the target page and ArrowRightClick steps onto
		// it. Page 0 goes through OnPage_1 instead. For example, index 40 sets 1 and lands on
		// index 2, Page_3.
		if (lastUnlockedIndex < 18) {
			OnPage_1 ();
		} else if (lastUnlockedIndex >= 18 && lastUnlockedIndex < 36) {
			CurrentIndex = 0;
			ArrowRightClick ();
		} else if (lastUnlockedIndex >= 36 && lastUnlockedIndex < 54) {
			CurrentIndex = 1;
			ArrowRightClick ();
		} else if (lastUnlockedIndex >= 54) {
			CurrentIndex = 2;
			ArrowRightClick ();
		}

		// With 0 hearts and HeartGiftedForFirstTime at 6, ShopScript's gift runs after 0.2 s. With
		// any hearts, the full-screen ad counter goes up by one instead.
		if (LevelDataManager.heart == 0) {
			if (LevelDataManager.HeartGiftedForFirstTime == 6) {
				LeanTween.delayedCall (gameObject, 0.2f, () => {			
					GameObject.Find ("ShopParent").GetComponent <ShopScript> ().GiftedHeartForFirstTime ();
				}).setUseEstimatedTime (true);
			}
		}
		else {
			AdsManager.showFullAddCounter++;
		}
		UpdateShopUpgrade1();
		AdsManager.bannerhideAds();
	}

	void OnMode_2_Button()
	{
		// A locked mode 2 opens the unlock prompt instead. Otherwise this mirrors OnMode_1_Button
		// using LevelArray2, the *2 pages and UpdateShopUpgrade2.
		soundManager.ButtonSoundPlay ();
		if (LevelDataManager.OpenModeTwoPage == 0) {
			OnUnlockModeOpenButton ();
		} else {
			NGUITools.SetActive (Panel_Levelplay2, true);
			NGUITools.SetActive (Panel_Levelplay, false);
			NGUITools.SetActive (Panel_ModePlay, false);
			LevelDataManager.Logger ("hello");
			LevelDataManager.ModeNumber = 2;
			for (int i = 0; i < LevelDataManager.LevelArray2.Length; i++) {
				if (LevelDataManager.LevelArray2 [i] == 0) {
					lastUnlockedIndex = i - 1;
					LevelDataManager.Logger ("how many times call ");
					i = LevelDataManager.LevelArray2.Length;
				} else {
					lastUnlockedIndex = i;
					LevelDataManager.Logger ("not yet call " + i);
				}
			}
			if (lastUnlockedIndex < 18) {
				OnPage_12 ();
			} else if (lastUnlockedIndex >= 18 && lastUnlockedIndex < 36) {
				CurrentIndex = 0;
				ArrowRightClick2 ();
			} else if (lastUnlockedIndex >= 36 && lastUnlockedIndex < 54) {
				CurrentIndex = 1;
				ArrowRightClick2 ();
			} else if (lastUnlockedIndex >= 54) {
				CurrentIndex = 2;
				ArrowRightClick2 ();
			}
			if (LevelDataManager.heart == 0) {
				if (LevelDataManager.HeartGiftedForFirstTime == 6) {
					LeanTween.delayedCall (gameObject, 0.2f, () => {			
						GameObject.Find ("ShopParent").GetComponent <ShopScript> ().GiftedHeartForFirstTime ();
					}).setUseEstimatedTime (true);
				}
			}
			else {
				AdsManager.showFullAddCounter++;
			}
			UpdateShopUpgrade2();
		} 
		AdsManager.bannerhideAds();
	}

	void OnPlusButton()
	{
		soundManager.ButtonSoundPlay ();
		GameObject.Find ("ShopParent").GetComponent <ShopScript>().OnPlusMoreCoinOpenButton();
		AdsManager.bannerhideAds();
	}

	void OnMusicButton()
	{
		soundManager.ButtonSoundPlay ();
		string key = "music_on";
		int value;
		// Any stored value other than 0 counts as on and flips to 0, and 0 flips to 1. Only the
		// button sprite changes here.
		if (PlayerPrefs.GetInt (key) == 0) {
			value = 1;
		} else {
			value = 0;
		}

		PlayerPrefs.SetInt (key, value);
		Bar.transform.FindChild ("MusicButton").GetComponent<UI2DSprite> ().sprite2D = MusicSprite [PlayerPrefs.GetInt ("music_on")];
		AdsManager.bannerShowAds ();
	}

	void OnSoundButton()
	{
		soundManager.ButtonSoundPlay ();
		string key = "sound_on";
		int value;
		// Same 0/1 flip as the music button, stored under sound_on.
		if (PlayerPrefs.GetInt (key) == 0) {
			value = 1;
		} else {
			value = 0;
		}

		PlayerPrefs.SetInt (key, value);
		Bar.transform.FindChild ("SoundButton").GetComponent<UI2DSprite> ().sprite2D = SoundSprite [PlayerPrefs.GetInt ("sound_on")];

		// Sound on or off is applied by setting the Engine AudioSource volume to 1 or 0. Turned on,
		// the home music starts if it was never given while the sound was off.
		if (PlayerPrefs.GetInt ("sound_on") == 1) {
			GameObject.Find ("Engine").GetComponent<AudioSource> ().volume = 1;
			soundManager.OuterBgSoundPlay ();
		} else {
			GameObject.Find ("Engine").GetComponent<AudioSource> ().volume = 0;
		}
		AdsManager.bannerShowAds ();
	}

	bool settingsBarOpen = false;
	void OnSettingsButton()
	{
		soundManager.ButtonSoundPlay ();

		// settingsBarOpen tracks whether the settings bar is expanded, so presses alternate the two
		// animations.
		settingsBarOpen = !settingsBarOpen;
		if (settingsBarOpen) {
			Bar.GetComponent<Animation> ().Play ("SettingBarScaleFront");
		} else {
			Bar.GetComponent<Animation> ().Play ("SettingBarScale");
		}
		AdsManager.bannerShowAds ();
		// Opening or closing the settings bar also advances the full-screen ad counter.
		AdsManager.showFullAddCounter++;
	}

	/// <summary>
	/// Opens the target panel in its energy view instead of the level prompt. The price label takes
	/// GooglePrice[10] only when the array holds more than 11 entries.
	/// </summary>
	void OnEnergyPlusButton()
	{
		soundManager.ButtonSoundPlay ();

		Panel_TargetPrompt.SetActive (true);
		Panel_TargetPrompt.transform.FindChild ("prompt").gameObject.SetActive (false);
		Panel_TargetPrompt.transform.FindChild ("EnergyPrompt").gameObject.SetActive (true);
		if (StoreManagerScript.GooglePrice.Length > 11) {
			Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/InAppButton/InAppLabel").GetComponent<UILabel> ().text = StoreManagerScript.GooglePrice [10];
		}

		Panel_TargetPrompt.transform.FindChild ("EnergyPrompt").gameObject.GetComponent<Animation> ().Play ("PromptAnim");

		if(PlayerPrefs.HasKey("heart"))
		{
			// The saved heart count, when present, replaces the static one before the view decides
			// which buttons to show.
			LevelDataManager.heart = PlayerPrefs.GetInt ("heart");
		}
		if (LevelDataManager.heart >= 10) {
			Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/TimeLabel").GetComponent<UILabel> ().text = "Your life is full";
			Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (false);
			Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/UnlimitedEnery").gameObject.SetActive (false);
			Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/7DaysSubsription").gameObject.SetActive (false);
		} else {
			Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/TimeLabel").GetComponent<UILabel> ().text = "Time to next life : " + LevelDataManager.lbTimeLife;
			Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (true);
			Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/UnlimitedEnery").gameObject.SetActive (true);
			Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/7DaysSubsription").gameObject.SetActive (true);
		}
		LeanTween.value (Panel_TargetPrompt.transform.FindChild ("EnergyPrompt").gameObject, CallLeanTween, 1, 0f, 0.1f);

		AdsManager.bannerShowAds ();

	}

	/// <summary>
	/// Dispatches on ModeNumber. Any other value only plays the sound and shows the banner.
	/// </summary>
	void OnContinueButton()
	{
		soundManager.ButtonSoundPlay ();
		if (LevelDataManager.ModeNumber == 1) {
			OnMode1Continue ();
		} else if (LevelDataManager.ModeNumber == 2) {
			OnMode2Continue ();
		}
		AdsManager.bannerShowAds ();
	}

	/// <summary>
	/// A level with no stars costs two hearts, unless EnergyRefilledNotWork is nonzero. Replays and
	/// that case load GamePlay at once. With fewer than 2 hearts the prompt switches to the energy
	/// view. Otherwise two hearts are taken, EnergyAward flies for 0.5 s, and GamePlay loads 0.2 s
	/// later.
	/// </summary>
	void OnMode1Continue()
	{
		if (LevelDataManager.StarsObtained [LevelDataManager.LevelNo - 1] == 0) {
			if (LevelDataManager.EnergyRefilledNotWork == 0) {
				if (LevelDataManager.heart < 2) {
					Panel_TargetPrompt.SetActive (true);
					Panel_TargetPrompt.transform.FindChild ("EnergyPrompt").gameObject.SetActive (false);
					// The reverse animation plays first, and the switch to the energy view waits
					// for the 0.1 s timer to complete.
					Panel_TargetPrompt.transform.FindChild ("prompt").gameObject.GetComponent<Animation> ().Play ("PromptAnimReverse");
					LeanTween.value (Panel_TargetPrompt.transform.FindChild ("prompt").gameObject, CallLeanTween, 1, 0f, 0.1f).setOnComplete (() => {
						Panel_TargetPrompt.transform.FindChild ("prompt").gameObject.SetActive(false);
						Panel_TargetPrompt.transform.FindChild ("EnergyPrompt").gameObject.SetActive(true);

						if(PlayerPrefs.HasKey("heart"))
						{
							LevelDataManager.heart = PlayerPrefs.GetInt ("heart");
						}
						if (LevelDataManager.heart >= 10) {
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/TimeLabel").GetComponent<UILabel> ().text = "Your life is full";
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (false);
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/UnlimitedEnery").gameObject.SetActive (false);
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/7DaysSubsription").gameObject.SetActive (false);
						} else {
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/TimeLabel").GetComponent<UILabel> ().text = "Time to next life : " + LevelDataManager.lbTimeLife;
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (true);
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/UnlimitedEnery").gameObject.SetActive (true);
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/7DaysSubsription").gameObject.SetActive (true);
						}
						Panel_TargetPrompt.transform.FindChild ("EnergyPrompt").gameObject.GetComponent<Animation> ().Play ("PromptAnim");
					});
				} else {
					// Hearts are deducted straight away, before the flight. The scene loads only
					// after the 0.5 s move and a further 0.2 s delay.
					LevelDataManager.AddHeart (-2);
					EnergyAward.SetActive (true);
					EnergyAward.transform.localPosition = new Vector3 (534f, 268f, 0f);
					LeanTween.moveLocal (EnergyAward.gameObject, new Vector3 (0f, -160f, 0f), 0.5f).setEase (LeanTweenType.linear).setOnComplete (() => {
						EnergyAward.SetActive (false);
						LeanTween.delayedCall (EnergyAward.gameObject, 0.2f, () => {
							Application.LoadLevel ("GamePlay");
							GameObject.Find ("ShopParent").GetComponent <ShopScript> ().LoadingPageActive ();
						});
					});					
				}
			} else {
				Application.LoadLevel ("GamePlay");
				GameObject.Find ("ShopParent").GetComponent <ShopScript> ().LoadingPageActive ();
			}
		} else {
			Application.LoadLevel ("GamePlay");
			GameObject.Find ("ShopParent").GetComponent <ShopScript> ().LoadingPageActive ();
		}
	}

	void OnMode2Continue()
	{
		// Same rules as OnMode1Continue, applied to StarsObtained2 and loading GamePlay2.
		if (LevelDataManager.StarsObtained2 [LevelDataManager.LevelNo - 1] == 0) {
			if (LevelDataManager.EnergyRefilledNotWork == 0) {
				if (LevelDataManager.heart < 2) {
					Panel_TargetPrompt.SetActive (true);
					Panel_TargetPrompt.transform.FindChild ("EnergyPrompt").gameObject.SetActive (false);
					Panel_TargetPrompt.transform.FindChild ("prompt").gameObject.GetComponent<Animation> ().Play ("PromptAnimReverse");
					LeanTween.value (Panel_TargetPrompt.transform.FindChild ("prompt").gameObject, CallLeanTween, 1, 0f, 0.1f).setOnComplete (() => {
						Panel_TargetPrompt.transform.FindChild ("prompt").gameObject.SetActive(false);
						Panel_TargetPrompt.transform.FindChild ("EnergyPrompt").gameObject.SetActive(true);

						if(PlayerPrefs.HasKey("heart"))
						{
							LevelDataManager.heart = PlayerPrefs.GetInt ("heart");
						}
						if (LevelDataManager.heart >= 10) {
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/TimeLabel").GetComponent<UILabel> ().text = "Your life is full";
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (false);
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/UnlimitedEnery").gameObject.SetActive (false);
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/7DaysSubsription").gameObject.SetActive (false);
						} else {
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/TimeLabel").GetComponent<UILabel> ().text = "Time to next life : " + LevelDataManager.lbTimeLife;
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/WatchGetEnergy").gameObject.SetActive (true);
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/UnlimitedEnery").gameObject.SetActive (true);
							Panel_TargetPrompt.transform.FindChild ("EnergyPrompt/7DaysSubsription").gameObject.SetActive (true);
						}
						Panel_TargetPrompt.transform.FindChild ("EnergyPrompt").gameObject.GetComponent<Animation> ().Play ("PromptAnim");
					});
				} else {
					LevelDataManager.AddHeart (-2);
					EnergyAward.SetActive (true);
					EnergyAward.transform.localPosition = new Vector3 (534f, 268f, 0f);
					LeanTween.moveLocal (EnergyAward.gameObject, new Vector3 (0f, -160f, 0f), 0.5f).setEase (LeanTweenType.linear).setOnComplete (() => {
						EnergyAward.SetActive (false);
						LeanTween.delayedCall (EnergyAward.gameObject, 0.2f, () => {
							Application.LoadLevel ("GamePlay2");
							GameObject.Find ("ShopParent").GetComponent <ShopScript> ().LoadingPageActive ();
						});
					});					
				}
			} else {
				Application.LoadLevel ("GamePlay2");
				GameObject.Find ("ShopParent").GetComponent <ShopScript> ().LoadingPageActive ();
			}
		} else {
			Application.LoadLevel ("GamePlay2");
			GameObject.Find ("ShopParent").GetComponent <ShopScript> ().LoadingPageActive ();
		}
	}

	void OnTargetCloseButton()
	{
		// Closes the whole target panel after the reverse animation, hides the banner and clears
		// the prompt flag. Update also calls this when the store asks for prompts to close.
		soundManager.ButtonSoundPlay ();
		Panel_TargetPrompt.transform.FindChild ("prompt").gameObject.GetComponent<Animation> ().Play ("PromptAnimReverse");
		LeanTween.value (Panel_TargetPrompt.transform.FindChild ("prompt").gameObject, CallLeanTween, 1, 0f, 0.1f).setOnComplete (() => {
			Panel_TargetPrompt.SetActive(false);
			AdsManager.bannerhideAds();
			LevelDataManager.ShopPromptAllOpenOrClosed = false;
		});
	}

	void OnLeaderBoardButton(GameObject go)
	{

	}

	void OnPrivacyPolicyButton(GameObject go)
	{
		soundManager.ButtonSoundPlay ();
		LeanTween.delayedCall (go.gameObject.transform.parent.gameObject, 0.2f, () => {
			GameObject.Find ("ShopParent").GetComponent<ShopScript> ().OnPrivacyPolicyButton ();
		}).setUseEstimatedTime (true);
		AdsManager.bannerhideAds();
	}

	/// <summary>
	/// Per-step callback for the LeanTween.value timers. Only the tween's duration and completion
	/// matter, not the value passed in.
	/// </summary>
	void CallLeanTween(float pos)
	{

	}

	void OnHelpCloseButton()
	{
		// After 0.1 s, HelpParent shrinks to 0 over 0.4 s. Then help is hidden, home returns with
		// its intro animation, the flag is cleared and the badge is refreshed. The banner is shown
		// at once, before the animation.
		soundManager.ButtonSoundPlay ();
		LeanTween.delayedCall (Panel_HelpPage.gameObject, 0.1f, () => {
			LeanTween.scale (Panel_HelpPage.transform.FindChild("HelpParent").gameObject,new Vector3(0,0,0),0.4f).setEase(LeanTweenType.easeInBack).setUseEstimatedTime(true).setOnComplete(()=>
			{
				Panel_HelpPage.SetActive(false);
				Panel_Homeplay.SetActive (true);
				Panel_Homeplay.GetComponent<Animator> ().Play ("HomePlay", -1, 0f);
		
				LevelDataManager.ShopPromptAllOpenOrClosed = false;
				UpdateShopUpgrade();
			});
		}).setUseEstimatedTime (true);
		AdsManager.bannerShowAds();

	}

	private void OnShopButtonClick(GameObject go)
	{
		// Opening the shop marks the fourth tutorial step done and hides its pointer. The two grid
		// variants below do the same, passing null to the matching ShopScript method.
		soundManager.ButtonSoundPlay ();
		LeanTween.delayedCall (go.gameObject.transform.parent.gameObject, 0.1f, () => {
			GameObject.Find ("ShopParent").GetComponent<ShopScript>().OnShopButton();

			LevelDataManager.fourth_level_tutorial_value = 1;
			PlayerPrefs.SetInt("fourth_level_tutorial_value",LevelDataManager.fourth_level_tutorial_value);
			TutorialStep.SetActive(false);
		}).setUseEstimatedTime (true);
		AdsManager.bannerhideAds();
	}
	private void OnShopButtonClick1(GameObject go)
	{
		soundManager.ButtonSoundPlay ();
		LeanTween.delayedCall (go.gameObject.transform.parent.gameObject, 0.1f, () => {
			GameObject.Find ("ShopParent").GetComponent<ShopScript>().OnShopButton1(null);

			LevelDataManager.fourth_level_tutorial_value = 1;
			PlayerPrefs.SetInt("fourth_level_tutorial_value",LevelDataManager.fourth_level_tutorial_value);
			TutorialStep.SetActive(false);
		}).setUseEstimatedTime (true);
		AdsManager.bannerhideAds();
	}
	private void OnShopButtonClick2(GameObject go)
	{
		soundManager.ButtonSoundPlay ();
		LeanTween.delayedCall (go.gameObject.transform.parent.gameObject, 0.1f, () => {
			GameObject.Find ("ShopParent").GetComponent<ShopScript>().OnShopButton2(null);

			LevelDataManager.fourth_level_tutorial_value = 1;
			PlayerPrefs.SetInt("fourth_level_tutorial_value",LevelDataManager.fourth_level_tutorial_value);
			TutorialStep.SetActive(false);
		}).setUseEstimatedTime (true);
		AdsManager.bannerhideAds();
	}

	void OnLevelPageBackButton()
	{
		soundManager.ButtonSoundPlay ();
		// Uses the same guard as the Escape branch, so the button does nothing while a prompt
		// covers the grid; the click sound still plays.
		if (Panel_Levelplay.activeSelf && !Panel_TargetPrompt.activeSelf && !LevelDataManager.ShopPromptAllOpenOrClosed) {
			NGUITools.SetActive (Panel_Levelplay, false);
			CommonPlayButton ();
		}
	}

	void OnLevelPageBackButton2()
	{
		soundManager.ButtonSoundPlay ();
		if (Panel_Levelplay2.activeSelf && !Panel_TargetPrompt.activeSelf && !LevelDataManager.ShopPromptAllOpenOrClosed) {
			NGUITools.SetActive (Panel_Levelplay2, false);
			CommonPlayButton ();
		}
	}

	void OnModePageBackButton()
	{
		soundManager.ButtonSoundPlay ();
		// Returns home only when no prompt covers the chooser, then refreshes the home badge.
		if (Panel_ModePlay.activeSelf && !Panel_TargetPrompt.activeSelf && !LevelDataManager.ShopPromptAllOpenOrClosed) {
			NGUITools.SetActive (Panel_ModePlay, false);
			NGUITools.SetActive (Panel_Homeplay, true);
			Panel_Homeplay.GetComponent<Animator> ().Play ("HomePlay", -1, 0f);
			UpdateShopUpgrade();
			AdsManager.bannerShowAds ();
		}
	}
		
	void OnPage_1()
	{
		// Jumps to page 0 by setting index 1 and stepping left. Tween starts are fixed for each
		// target page, so coming from page 3 the pages snap to the page-1 layout before sliding.
		CurrentIndex = 1;
		ArrowLeftClick ();
	}

	void OnPage_2()
	{
		// From index 2 or 3 this steps left from 2, otherwise right from 0; either way it ends on
		// index 1.
		if (CurrentIndex > 1) {
			CurrentIndex = 2;
			ArrowLeftClick ();
		} else {
			CurrentIndex = 0;
			ArrowRightClick ();
		}
	}

	void OnPage_3()
	{
		// From index 3 this steps left from 3, otherwise right from 1; either way it ends on index
		// 2.
		if (CurrentIndex > 2) {
			CurrentIndex = 3;
			ArrowLeftClick ();
		} else {
			CurrentIndex = 1;
			ArrowRightClick ();
		}
	}

	void OnPage_4()
	{
		// Sets index 2 and steps right, ending on index 3 (Page_4).
		CurrentIndex = 2;
		ArrowRightClick ();
	}


	//for share full screenshot start
	bool isProcessing = false;
	public float startX = 0;
	public float startY = 0;
	/// <summary>
	/// Capture rectangle and offset, set as fractions of the screen size by the two share
	/// coroutines.
	/// </summary>
	float widthSS = 0;
	float heightSS = 0;
	float offsetX = 0;
	float offsetY = 0;
	bool isProcessingSS = false;

	/// <summary>
	/// Appended to the text that ShareMethode sends.
	/// </summary>
	public string AndroidUrl=string.Empty;

	public void shareScreenshot()
	{
		// isProcessing stays true until the coroutine has sent its intent, so repeated taps in
		// that window start nothing.
		if(isProcessing==false)
		{
			StartCoroutine(captureScreenshot());
		}
	}

	/// <summary>
	/// On a device this builds an ACTION_SEND intent of type text/plain with title, text and
	/// subject extras, and starts it through UnityPlayer's currentActivity. In the editor only the
	/// flag and the banner change.
	/// </summary>
	public IEnumerator captureScreenshot()
	{
		widthSS = Screen.width * 0.7f;
		heightSS = Screen.height;
		offsetX = Screen.width * 0.15f;
		offsetY = 0;

		isProcessing = true;
		// Yields before sending the intent, with isProcessing already set, so a tap in between is
		// ignored.
		yield return new WaitForSeconds(0.0f);

		// Scan for sharingtextview within android
		if (!Application.isEditor) {
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), "Cooking Express");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Which Cooking Express does this Rebus represent?\nDownload the game on play store at \nhttps://play.google.com/store/apps/details?id=cooking.express.my.restaurant.ce.kitchen.restaurant.food.burger.chef");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Which express is this?");
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity", intentObject);
		}
		isProcessing = false;
		AdsManager.bannerShowAds ();
	}

	/// <summary>
	/// Waits for end of frame so the frame is fully rendered. It then reads a region 80% wide and
	/// 75% tall, 10% from the left and 18% from the bottom, into a PNG named by timestamp in
	/// persistentDataPath, and hands it to ShareMethode. On 1280x800 the region is 1024x600 at
	/// (128,144).
	/// </summary>
	public IEnumerator ShareScreenshot() {
		widthSS = Screen.width * 0.8f;
		heightSS = Screen.height *0.75f;
		offsetX = Screen.width * 0.1f;
		offsetY = Screen.height * 0.18f;

		isProcessingSS = true;
		yield return new WaitForEndOfFrame();

		Texture2D screenTexture = new Texture2D((int)widthSS, (int)heightSS, TextureFormat.RGB24, true);
		screenTexture.ReadPixels(new Rect(offsetX, offsetY, widthSS, heightSS), 0, 0);
		screenTexture.Apply();

		byte[] dataToSave = screenTexture.EncodeToPNG();
		destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");

		File.WriteAllBytes(destination, dataToSave);

		ShareMethode ();

		isProcessingSS = false;
	}
	string destination;

	string shareScore;
	private void ShareMethode() {
		//Scan for sharingtextview within android
		if (!Application.isEditor) {
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://" + destination);
			intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);

			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_TEXT"), "Bet my Score " + shareScore+" download "+AndroidUrl);
			intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
			intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");

			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity", intentObject);
		}
	}
	//for share full screenshot end


	public void QuitPopupButtonRate()
	{
		// Closes the quit popup and resets its state, and opens ShopScript's rate prompt only once
		// the popup has gone.
		soundManager.ButtonSoundPlay ();
		QuitPopup.transform.FindChild ("Panel_ExitPopUp/ExitPrompt").GetComponent<Animation> ().Play ("PromptAnimReverse");
		LeanTween.value (QuitPopup.gameObject, CallLeanTween, 1, 0f, 0.1f).setOnComplete (() => {
			QuitPopup.SetActive (false);
			quitPopupOpen = false;
			LevelDataManager.ShopPromptAllOpenOrClosed = false;
			GameObject.Find ("ShopParent").GetComponent<ShopScript> ().RateUsPopUpPrompt ();
		});
		AdsManager.bannerShowAds();

	}

	void OnUnlimitedEnergyButton()
	{
		// Starts a GoogleIAB purchase. Its result is not handled in this method. The other
		// purchase buttons below work the same way with their own product.
		soundManager.ButtonSoundPlay (); 
		GoogleIAB.purchaseProduct ("cooking.express.my.restaurant.energyunlimited", "payload that gets stored and returned");
	}
	void OnWatchGetEnergyButton()
	{
		soundManager.ButtonSoundPlay (); 
	}
	void On7DaysSubsriptionButton()
	{
		soundManager.ButtonSoundPlay (); 
			GoogleIAB.purchaseProduct ("cooking.express.my.restaurant.getenergyforseven", "subscription payload");
	}
	void OnInstantRefillButton()
	{
		// The refill is bought only when EnergyRefilledNotWork is 0 and there are fewer than 10
		// hearts. The other two cases show the same "Energy Already Full" fly-in over the target
		// panel.
		if (LevelDataManager.EnergyRefilledNotWork == 0) {
			if (LevelDataManager.heart < 10) {
				soundManager.ButtonSoundPlay (); 
				GoogleIAB.purchaseProduct ("cooking.express.my.restaurant.instantrefillenergy", "payload that gets stored and returned");
	
			} else {
				
				GameObject b = Instantiate (TextFlyZone, new Vector3 (0f,-650f,0f), Quaternion.identity) as GameObject;
				b.transform.parent = Panel_TargetPrompt.transform;
				b.transform.localScale = Vector3.one;
				b.GetComponent<PopupAchievement> ().ShowPopup ("Energy Already Full", 0.5f, .5f);
				soundManager.PromptPopUpSoundPlay ();
			}
		} else {
			GameObject b = Instantiate (TextFlyZone, new Vector3 (0f,-650f,0f), Quaternion.identity) as GameObject;
			b.transform.parent = Panel_TargetPrompt.transform;
			b.transform.localScale = Vector3.one;
			b.GetComponent<PopupAchievement> ().ShowPopup ("Energy Already Full", 0.5f, .5f);
			soundManager.PromptPopUpSoundPlay ();
		}
	}
	void OnTargetTimeBoosterButton()
	{
		soundManager.ButtonSoundPlay (); 
		GoogleIAB.purchaseProduct ("cooking.express.my.restaurant.timebooster", "payload that gets stored and returned");
	}



//mode 2 code

	void ArrowLeftClick2()
	{
		// Mode 2 copy of ArrowLeftClick, over Page_12 to Page_42, PageFillObject2 and the *2
		// arrows, using the same shared CurrentIndex.
		LevelDataManager.Logger ("CurrentIndex " + CurrentIndex);
		if (CurrentIndex > 0) {
			CurrentIndex = CurrentIndex - 1;
		} else {
			return;
		}
		soundManager.ButtonSoundPlay();
		switch (CurrentIndex) {
		case 0:
			Page_12.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_12.transform.GetComponent<TweenPosition> ().from = new Vector3 (-1300, 0, 0);
			Page_12.transform.GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
			Page_12.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_22.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_22.transform.GetComponent<TweenPosition> ().from = new Vector3 (0, 0, 0);
			Page_22.transform.GetComponent<TweenPosition> ().to = new Vector3 (1300, 0, 0);
			Page_22.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_32.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_32.transform.GetComponent<TweenPosition> ().from = new Vector3 (1300, 0, 0);
			Page_32.transform.GetComponent<TweenPosition> ().to = new Vector3 (2600, 0, 0);
			Page_32.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_42.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_42.transform.GetComponent<TweenPosition> ().from = new Vector3 (2600, 0, 0);
			Page_42.transform.GetComponent<TweenPosition> ().to = new Vector3 (3900, 0, 0);
			Page_42.transform.GetComponent<TweenPosition> ().PlayForward ();

			PageFillObject2 [0].GetComponent<UI2DSprite> ().sprite2D = PageFill [0];
			PageFillObject2 [1].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject2 [2].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject2 [3].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			break;

		case 1:
			Page_12.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_12.transform.GetComponent<TweenPosition> ().from = new Vector3 (-2600, 0, 0);
			Page_12.transform.GetComponent<TweenPosition> ().to = new Vector3 (-1300, 0, 0);
			Page_12.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_22.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_22.transform.GetComponent<TweenPosition> ().from = new Vector3 (-1300, 0, 0);
			Page_22.transform.GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
			Page_22.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_32.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_32.transform.GetComponent<TweenPosition> ().from = new Vector3 (0, 0, 0);
			Page_32.transform.GetComponent<TweenPosition> ().to = new Vector3 (1300, 0, 0);
			Page_32.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_42.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_42.transform.GetComponent<TweenPosition> ().from = new Vector3 (1300, 0, 0);
			Page_42.transform.GetComponent<TweenPosition> ().to = new Vector3 (2600, 0, 0);
			Page_42.transform.GetComponent<TweenPosition> ().PlayForward ();

			PageFillObject2 [0].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject2 [1].GetComponent<UI2DSprite> ().sprite2D = PageFill [0];
			PageFillObject2 [2].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject2 [3].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			break;
		case 2:
			Page_12.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_12.transform.GetComponent<TweenPosition> ().from = new Vector3 (-3900, 0, 0);
			Page_12.transform.GetComponent<TweenPosition> ().to = new Vector3 (-2600, 0, 0);
			Page_12.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_22.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_22.transform.GetComponent<TweenPosition> ().from = new Vector3 (-2600, 0, 0);
			Page_22.transform.GetComponent<TweenPosition> ().to = new Vector3 (-1300, 0, 0);
			Page_22.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_32.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_32.transform.GetComponent<TweenPosition> ().from = new Vector3 (-1300, 0, 0);
			Page_32.transform.GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
			Page_32.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_42.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_42.transform.GetComponent<TweenPosition> ().from = new Vector3 (0, 0, 0);
			Page_42.transform.GetComponent<TweenPosition> ().to = new Vector3 (1300, 0, 0);
			Page_42.transform.GetComponent<TweenPosition> ().PlayForward ();

			PageFillObject2 [0].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject2 [1].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject2 [2].GetComponent<UI2DSprite> ().sprite2D = PageFill [0];
			PageFillObject2 [3].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			break;
		}
		LeftArrow2.SetActive (true);
		RightArrow2.SetActive (true);
		if (CurrentIndex == 0) {
			LeftArrow2.SetActive (false);
		}
		if (CurrentIndex == 3) {
			RightArrow2.SetActive (false);
		}
		AdsManager.bannerhideAds();
	}

	void ArrowRightClick2()
	{

		// Mode 2 copy of ArrowRightClick, with the same offsets, arrow rules and early return at
		// index 3.
		LevelDataManager.Logger ("Right CurrentIndex " + CurrentIndex);
		if (CurrentIndex < 3) {
			CurrentIndex = CurrentIndex + 1;
		} else {
			return;
		}
		soundManager.ButtonSoundPlay();
		switch (CurrentIndex) {
		case 0:
			Page_12.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_12.transform.GetComponent<TweenPosition> ().from = new Vector3 (-1300, 0, 0);
			Page_12.transform.GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
			Page_12.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_22.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_22.transform.GetComponent<TweenPosition> ().from = new Vector3 (0, 0, 0);
			Page_22.transform.GetComponent<TweenPosition> ().to = new Vector3 (1300, 0, 0);
			Page_22.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_32.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_32.transform.GetComponent<TweenPosition> ().from = new Vector3 (1300, 0, 0);
			Page_32.transform.GetComponent<TweenPosition> ().to = new Vector3 (2600, 0, 0);
			Page_32.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_42.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_42.transform.GetComponent<TweenPosition> ().from = new Vector3 (2600, 0, 0);
			Page_42.transform.GetComponent<TweenPosition> ().to = new Vector3 (3900, 0, 0);
			Page_42.transform.GetComponent<TweenPosition> ().PlayForward ();

			PageFillObject2 [0].GetComponent<UI2DSprite> ().sprite2D = PageFill [0];
			PageFillObject2 [1].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject2 [2].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject2 [3].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			break;
		case 1:
			Page_12.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_12.transform.GetComponent<TweenPosition> ().from = new Vector3 (0, 0, 0);
			Page_12.transform.GetComponent<TweenPosition> ().to = new Vector3 (-1300, 0, 0);
			Page_12.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_22.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_22.transform.GetComponent<TweenPosition> ().from = new Vector3 (1300, 0, 0);
			Page_22.transform.GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
			Page_22.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_32.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_32.transform.GetComponent<TweenPosition> ().from = new Vector3 (2600, 0, 0);
			Page_32.transform.GetComponent<TweenPosition> ().to = new Vector3 (1300, 0, 0);
			Page_32.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_42.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_42.transform.GetComponent<TweenPosition> ().from = new Vector3 (3900, 0, 0);
			Page_42.transform.GetComponent<TweenPosition> ().to = new Vector3 (2600, 0, 0);
			Page_42.transform.GetComponent<TweenPosition> ().PlayForward ();

			PageFillObject2 [0].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject2 [1].GetComponent<UI2DSprite> ().sprite2D = PageFill [0];
			PageFillObject2 [2].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject2 [3].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			break;
		case 2:
			Page_12.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_12.transform.GetComponent<TweenPosition> ().from = new Vector3 (-1300, 0, 0);
			Page_12.transform.GetComponent<TweenPosition> ().to = new Vector3 (-2600, 0, 0);
			Page_12.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_22.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_22.transform.GetComponent<TweenPosition> ().from = new Vector3 (0, 0, 0);
			Page_22.transform.GetComponent<TweenPosition> ().to = new Vector3 (-1300, 0, 0);
			Page_22.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_32.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_32.transform.GetComponent<TweenPosition> ().from = new Vector3 (1300, 0, 0);
			Page_32.transform.GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
			Page_32.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_42.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_42.transform.GetComponent<TweenPosition> ().from = new Vector3 (2600, 0, 0);
			Page_42.transform.GetComponent<TweenPosition> ().to = new Vector3 (1300, 0, 0);
			Page_42.transform.GetComponent<TweenPosition> ().PlayForward ();

			PageFillObject2 [0].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject2 [1].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject2 [2].GetComponent<UI2DSprite> ().sprite2D = PageFill [0];
			PageFillObject2 [3].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			break;
		case 3:
			Page_12.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_12.transform.GetComponent<TweenPosition> ().from = new Vector3 (-2600, 0, 0);
			Page_12.transform.GetComponent<TweenPosition> ().to = new Vector3 (-3900, 0, 0);
			Page_12.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_22.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_22.transform.GetComponent<TweenPosition> ().from = new Vector3 (-1300, 0, 0);
			Page_22.transform.GetComponent<TweenPosition> ().to = new Vector3 (-2600, 0, 0);
			Page_22.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_32.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_32.transform.GetComponent<TweenPosition> ().from = new Vector3 (0, 0, 0);
			Page_32.transform.GetComponent<TweenPosition> ().to = new Vector3 (-1300, 0, 0);
			Page_32.transform.GetComponent<TweenPosition> ().PlayForward ();

			Page_42.transform.GetComponent<TweenPosition> ().ResetToBeginning ();
			Page_42.transform.GetComponent<TweenPosition> ().from = new Vector3 (1300, 0, 0);
			Page_42.transform.GetComponent<TweenPosition> ().to = new Vector3 (0, 0, 0);
			Page_42.transform.GetComponent<TweenPosition> ().PlayForward ();

			PageFillObject2 [0].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject2 [1].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject2 [2].GetComponent<UI2DSprite> ().sprite2D = PageFill [1];
			PageFillObject2 [3].GetComponent<UI2DSprite> ().sprite2D = PageFill [0];
			break;
		}
		LeftArrow2.SetActive (true);
		RightArrow2.SetActive (true);
		if (CurrentIndex == 0) {
			LeftArrow2.SetActive (false);
		}
		if (CurrentIndex == 3) {
			RightArrow2.SetActive (false);
		}
		AdsManager.bannerhideAds();
	}

	void OnPage_12()
	{
		// The mode 2 page jumps follow the same index rules as OnPage_1 to OnPage_4, through the
		// *2 arrow methods.
		CurrentIndex = 1;
		ArrowLeftClick2 ();
	}

	void OnPage_22()
	{
		if (CurrentIndex > 1) {
			CurrentIndex = 2;
			ArrowLeftClick2 ();
		} else {
			CurrentIndex = 0;
			ArrowRightClick2 ();
		}
	}

	void OnPage_32()
	{
		if (CurrentIndex > 2) {
			CurrentIndex = 3;
			ArrowLeftClick2 ();
		} else {
			CurrentIndex = 1;
			ArrowRightClick2 ();
		}
	}

	void OnPage_42()
	{
		CurrentIndex = 2;
		ArrowRightClick2 ();
	}

	void OnLevelClick2(GameObject go)
	{
		AdsManager.bannerhideAds();
		// Mode 2 copy of OnLevelClick. It reads LevelArray2 and StarsObtained2, loads data through
		// FetchLevelData2, and places locked-level fly-ins under Levels_2.
		LevelDataManager.Logger ("level "+go.gameObject.name);
		soundManager.ButtonSoundPlay ();

		string slotName = go.gameObject.name;

		string[] nameParts = slotName.Split (new char[] { '_' });
		LevelDataManager.LevelNo = Convert.ToInt32(nameParts[1]);
		LevelDataManager.Logger ("LevelDataManager.LevelNo " + LevelDataManager.LevelNo);

		if (nameParts != null && nameParts.Length > 1) {
			if (LevelDataManager.LevelArray2 [LevelDataManager.LevelNo - 1] == 1) {
				LevelDataManager.FetchLevelData2 (LevelDataManager.LevelNo);
				soundManager.PromptPopUpSoundPlay ();
				AdsManager.bannerShowAds ();
				Panel_TargetPrompt.SetActive (true);
				Panel_TargetPrompt.transform.FindChild ("prompt").gameObject.SetActive (true);
				Panel_TargetPrompt.transform.FindChild ("prompt/PlusSecondLabel").gameObject.SetActive (false);

				if (LevelDataManager.StarsObtained2 [LevelDataManager.LevelNo - 1] == 0) {
					Panel_TargetPrompt.transform.FindChild ("prompt/ContinueButton/EnergyLabel").GetComponent<UILabel> ().text = "2";
				} else {
					Panel_TargetPrompt.transform.FindChild ("prompt/ContinueButton/EnergyLabel").GetComponent<UILabel> ().text = "0";
				}

				if (LevelDataManager.LevelNo > 10) {
					//for time booster

					if (StoreManagerScript.isTimeBoosterInAllLevelsActive) {
						Panel_TargetPrompt.transform.FindChild ("prompt/TimeBoosterButton").gameObject.SetActive (false);
						Panel_TargetPrompt.transform.FindChild ("prompt/PlusSecondLabel").gameObject.SetActive (true);
					} else {
						Panel_TargetPrompt.transform.FindChild ("prompt/TimeBoosterButton").gameObject.SetActive (true);
					}
				} else {
					Panel_TargetPrompt.transform.FindChild ("prompt/TimeBoosterButton").gameObject.SetActive (false);
				}
				if (LevelDataManager.EnergyRefilledNotWork == 0) {
					Panel_TargetPrompt.transform.FindChild ("prompt/ContinueButton/StartLabel").gameObject.SetActive (false);
					Panel_TargetPrompt.transform.FindChild ("prompt/ContinueButton/Energy Can").gameObject.SetActive (true);
					Panel_TargetPrompt.transform.FindChild ("prompt/ContinueButton/EnergyLabel").gameObject.SetActive (true);
				} else {
					Panel_TargetPrompt.transform.FindChild ("prompt/ContinueButton/StartLabel").gameObject.SetActive (true);
					Panel_TargetPrompt.transform.FindChild ("prompt/ContinueButton/Energy Can").gameObject.SetActive (false);
					Panel_TargetPrompt.transform.FindChild ("prompt/ContinueButton/EnergyLabel").gameObject.SetActive (false);
				}
				Panel_TargetPrompt.transform.FindChild ("EnergyPrompt").gameObject.SetActive (false);

				Panel_TargetPrompt.transform.FindChild ("prompt/DayTargetLabel").GetComponent<UILabel> ().text = LevelDataManager.level_Target_Money.ToString ();
				Panel_TargetPrompt.transform.FindChild ("prompt/TimeLabel").GetComponent<UILabel> ().text = String.Format ("{1:00}:{0:00}", LevelDataManager.level_Time_Sec, LevelDataManager.level_Time_Min);
				Panel_TargetPrompt.transform.FindChild ("prompt").gameObject.GetComponent<Animation> ().Play ("PromptAnim");

			} else {
				GameObject b = Instantiate (TextFlyZone, new Vector3 (0f,-650f,0f), Quaternion.identity) as GameObject;
				b.transform.parent = Panel_Levelplay2.transform.FindChild ("Levels_2").transform;
				b.transform.localScale = Vector3.one;
				b.GetComponent<PopupAchievement> ().ShowPopup ("Complete Day "+(LevelDataManager.LevelNo-1).ToString()+" to unlock this day", 0.5f, .5f);

				soundManager.PromptPopUpSoundPlay ();
			}

		}
		GameObject.Find ("Engine").GetComponent <LevelDataManager> ().SaveGameInPlaying ();
	}



	//candy project
	public void OnTimerComplete(int index)
	{
		// The index is ignored: any timer completion just redraws the home candy button from the
		// saved state.
		CandyInitialCall ();
	}


	void OnCandyCloseButton_1()
	{
		// Closes the upgrade page after the reverse animation and clears the prompt flag. Update
		// calls it unconditionally when the store asks.
		soundManager.ButtonSoundPlay ();
		CandyPage_1.transform.FindChild ("CandyPrompt").gameObject.GetComponent<Animation> ().Play ("PromptAnimReverse");
		LeanTween.value (CandyPage_1.transform.FindChild ("CandyPrompt").gameObject, CallLeanTween, 1, 0f, 0.1f).setOnComplete (() => {
			CandyPage_1.SetActive(false);
			AdsManager.bannerShowAds ();
			LevelDataManager.ShopPromptAllOpenOrClosed = false;
		});
	}


	void OnCandyCloseButton_2()
	{
		// After the reverse animation, TimerOn becomes 0 when there are 25 or more candy.
		// Otherwise TimerOn becomes 1 and a 14400 s timer starts. Either way the value is saved
		// and the button is redrawn.
		soundManager.ButtonSoundPlay ();
		CandyPage_2.transform.FindChild ("CandyNotificationPrompt").gameObject.GetComponent<Animation> ().Play ("PromptAnimReverse");
		LeanTween.value (CandyPage_2.transform.FindChild ("CandyNotificationPrompt").gameObject, CallLeanTween, 1, 0f, 0.1f).setOnComplete (() => {
			CandyPage_2.SetActive(false);

			if (LevelDataManager.TotalCandy >= 25) {
				LevelDataManager.TimerOn = 0;
				PlayerPrefs.SetInt ("TimerOn", LevelDataManager.TimerOn);
			} else {
				LevelDataManager.TimerOn = 1;
				PlayerPrefs.SetInt ("TimerOn", LevelDataManager.TimerOn);
				CandyTimer.Instance.StartTimer (14400);
			}
			AdsManager.bannerShowAds ();
			CandyInitialCall ();
			LevelDataManager.ShopPromptAllOpenOrClosed = false;
		});
	}

	/// <summary>
	/// Syncs CandyRefilledNotWork and TimerOn with PlayerPrefs, saving the static defaults the
	/// first time and loading the saved values after that. TimerOn 0 shows the circle only below
	/// the maximum, 1 hides it and 2 shows it. A nonzero CandyRefilledNotWork shows "Unlimited"
	/// instead and fixes the count at 25.
	/// </summary>
	void CandyInitialCall()
	{
		if (!PlayerPrefs.HasKey ("CandyRefilledNotWork")) {
			PlayerPrefs.SetInt ("CandyRefilledNotWork", LevelDataManager.CandyRefilledNotWork);
		} else {
			LevelDataManager.CandyRefilledNotWork = PlayerPrefs.GetInt ("CandyRefilledNotWork");
		}

		if (!PlayerPrefs.HasKey ("TimerOn")) {
			PlayerPrefs.SetInt ("TimerOn", LevelDataManager.TimerOn);
		} else {
			LevelDataManager.TimerOn = PlayerPrefs.GetInt ("TimerOn");
		}

		if (LevelDataManager.CandyRefilledNotWork == 0) {
			if (LevelDataManager.TimerOn == 0) {
				if(LevelDataManager.TotalCandy>=LevelDataManager.TotalMaximumCandy)
				{
				CandyCircle.SetActive (false);
				CandyCollectLabel.text="Max. Candy";
				}
				else
				{
					CandyCircle.SetActive (true);
				CandyCollectLabel.text="Collect";
				}
			} else if (LevelDataManager.TimerOn == 1) {
				CandyCircle.SetActive (false);
			} else if (LevelDataManager.TimerOn == 2) {
				CandyCircle.SetActive (true);
			}
			// A missing TotalCandy key reads as 5. The count label shows "count/maximum".
			LevelDataManager.TotalCandy = PlayerPrefs.GetInt ("TotalCandy", 5);
			CandyQuantityLabel.text = LevelDataManager.TotalCandy.ToString () + "/" + LevelDataManager.TotalMaximumCandy.ToString ();

		} else {
			CandyCircle.SetActive (false);
			CandyCollectLabel.text="Unlimited";
			CandyQuantityLabel.text = string.Empty;
			LevelDataManager.TotalCandy = 25;
			PlayerPrefs.SetInt ("TotalCandy", 25);
		}

	}


	void OnCollectButtonClick()
	{
		// When CandyRefilledNotWork is 1, tapping only sets the count to 25 and returns without
		// opening a page.
		if (!PlayerPrefs.HasKey ("CandyRefilledNotWork")) {
			PlayerPrefs.SetInt ("CandyRefilledNotWork", LevelDataManager.CandyRefilledNotWork);
		} else {
			LevelDataManager.CandyRefilledNotWork = PlayerPrefs.GetInt ("CandyRefilledNotWork");
		}
		if (LevelDataManager.CandyRefilledNotWork == 1) {
			LevelDataManager.TotalCandy = 25;
			PlayerPrefs.SetInt ("TotalCandy", 25);
			return;
		}
		// Upgrade level 0 when nothing is saved.
		LevelDataManager.CandyUpgradeValue = PlayerPrefs.GetInt ("CandyUpgradeValue", 0);

		if (!PlayerPrefs.HasKey ("TimerOn")) {
			PlayerPrefs.SetInt ("TimerOn", LevelDataManager.TimerOn);
		} else {
			LevelDataManager.TimerOn = PlayerPrefs.GetInt ("TimerOn");
		}
		// TimerOn 1 opens the upgrade page. TimerOn 2, or 0 while the collect circle shows (candy
		// below the maximum), opens the reward page and adds the candy for the current upgrade level.
		if (LevelDataManager.TimerOn == 1) {
			CandyPage_1.SetActive (true);
			CandyPage_1.transform.FindChild ("CandyPrompt").gameObject.GetComponent<Animation> ().Play ("PromptAnim");
			CandyPage_2.SetActive (false);
			LevelDataManager.ShopPromptAllOpenOrClosed = true;

			CoinBarLabel.text = LevelDataManager.TotalCash.ToString ();
			// Level v fills (v+1)/6 of the bar and shows "LV .(v+1)". For example, v=2 gives a
			// fill of 0.5, a callout at x -25 and the text "LV .3".
			Candybar_fill.GetComponent<UI2DSprite> ().fillAmount = 0.16667f * (LevelDataManager.CandyUpgradeValue + 1);
			CallOut.transform.localPosition = new Vector3 (-145f + LevelDataManager.CandyUpgradeValue * 60f, 80.36f, 0f);
			CallOutLabel.text = "LV ." + (LevelDataManager.CandyUpgradeValue + 1).ToString ();

			StartingLabel.text = LevelDataManager.CandyValueArray [LevelDataManager.CandyUpgradeValue].ToString ();
			// CandyValueArray is read at v for the current reward and at v+1 for the next one.
			FinishedLabel.text = LevelDataManager.CandyValueArray [LevelDataManager.CandyUpgradeValue + 1].ToString ();

			YouOwnLabel.text = "You own:" + LevelDataManager.CandyValueArray [LevelDataManager.CandyUpgradeValue].ToString ();

			// At level 5 the button reads as maxed and its collider is off. Below that it shows
			// the next level's price from CandyUpgradeArray[v+1].
			if (LevelDataManager.CandyUpgradeValue >= 5) {
				InAppCandyLabel.text = "Max.\nUpgrade";
				CandyInAppButton.GetComponent<BoxCollider> ().enabled=false;
			} else {
				InAppCandyLabel.text = "Upgrade\n" + LevelDataManager.CandyUpgradeArray [LevelDataManager.CandyUpgradeValue + 1].ToString ();
				CandyInAppButton.GetComponent<BoxCollider> ().enabled=true;
			}


		} else if ((LevelDataManager.TimerOn == 0 && LevelDataManager.TotalCandy < LevelDataManager.TotalMaximumCandy) || LevelDataManager.TimerOn == 2) {
			CandyPage_2.SetActive (true);
			CandyPage_2.transform.FindChild ("CandyNotificationPrompt").gameObject.GetComponent<Animation> ().Play ("PromptAnim");
			CandyPage_1.SetActive (false);
			LevelDataManager.ShopPromptAllOpenOrClosed = true;
			// The reward for level v is added to the saved count, and when the sum reaches
			// TotalMaximumCandy it is set to 25 before saving. For example, 20 saved plus a reward
			// of 8 gives 28, which is stored as 25.
			CandyLabelInPage2.text = "X " + LevelDataManager.CandyValueArray [LevelDataManager.CandyUpgradeValue].ToString ();
			LevelDataManager.TotalCandy=PlayerPrefs.GetInt ("TotalCandy", 5);
			int addValue = LevelDataManager.CandyValueArray [LevelDataManager.CandyUpgradeValue];
			LevelDataManager.TotalCandy += addValue;
			if (LevelDataManager.TotalCandy >= LevelDataManager.TotalMaximumCandy) {
				LevelDataManager.TotalCandy = 25;
			}
			PlayerPrefs.SetInt ("TotalCandy", LevelDataManager.TotalCandy);
		}

		AdsManager.bannerShowAds();
	}

	/// <summary>
	/// Buys the next candy level for CandyUpgradeArray[v+1] coins when cash covers it, then saves
	/// the cash and the level and redraws the page. For example, with cash 500 and price 300, cash
	/// becomes 200 and v goes from 1 to 2. Otherwise it opens ShopScript's more-coins popup.
	/// </summary>
	void OnCandyUpgradePurchaseButton()
	{
		LevelDataManager.CandyUpgradeValue = PlayerPrefs.GetInt ("CandyUpgradeValue", 0);

		if (LevelDataManager.CandyUpgradeArray [LevelDataManager.CandyUpgradeValue + 1] <= LevelDataManager.TotalCash) {
			soundManager.FoodUpgradeSoundPlay ();
			LevelDataManager.TotalCash -= LevelDataManager.CandyUpgradeArray [LevelDataManager.CandyUpgradeValue + 1];
			PlayerPrefs.SetInt ("Total_Cash", LevelDataManager.TotalCash);
			CoinBarLabel.text = LevelDataManager.TotalCash.ToString ();
			LevelDataManager.CandyUpgradeValue++;
			PlayerPrefs.SetInt ("CandyUpgradeValue", LevelDataManager.CandyUpgradeValue);


			Candybar_fill.GetComponent<UI2DSprite> ().fillAmount = 0.16667f * (LevelDataManager.CandyUpgradeValue + 1);
			CallOut.transform.localPosition = new Vector3 (-145f + LevelDataManager.CandyUpgradeValue * 60f, 80.36f, 0f);
			CallOutLabel.text = "LV ." + (LevelDataManager.CandyUpgradeValue + 1).ToString ();

			StartingLabel.text = LevelDataManager.CandyValueArray [LevelDataManager.CandyUpgradeValue].ToString ();
			FinishedLabel.text = LevelDataManager.CandyValueArray [LevelDataManager.CandyUpgradeValue + 1].ToString ();

			YouOwnLabel.text = "You own:" + LevelDataManager.CandyValueArray [LevelDataManager.CandyUpgradeValue].ToString ();

			if (LevelDataManager.CandyUpgradeValue >= 5) {
				InAppCandyLabel.text = "Max.\nUpgrade";
				CandyInAppButton.GetComponent<BoxCollider> ().enabled=false;
			} else {
				InAppCandyLabel.text = "Upgrade\n" + LevelDataManager.CandyUpgradeArray [LevelDataManager.CandyUpgradeValue + 1].ToString ();
				CandyInAppButton.GetComponent<BoxCollider> ().enabled=true;
			}
		} else {
			soundManager.ButtonSoundPlay ();
			ShopScript.Instance.MoreCoinsPopUp.SetActive (true);

			LevelDataManager.ShopPromptAllOpenOrClosed = true;
			ShopScript.Instance.MoreCoinsPopUp.transform.FindChild ("Panel_MoreCoinPopUp/MorePrompt").GetComponent<Animator> ().Play ("PromptControlAnim", -1, 0f);
			// The prompt flag is set before the animation and again when the 0.1 s timer
			// completes.
			LeanTween.value (ShopScript.Instance.MoreCoinsPopUp.transform.FindChild ("Panel_MoreCoinPopUp/MorePrompt").gameObject, CallLeanTween, 0, 1f, 0.1f).setOnComplete(()=>{ LevelDataManager.ShopPromptAllOpenOrClosed=true;}).setUseEstimatedTime(true);
		}
		AdsManager.bannerShowAds();
	}




	void OnUnlockModeCloseButton()
	{
		// Closes the unlock prompt after the reverse animation, hides the banner and clears the
		// prompt flag.
		soundManager.ButtonSoundPlay ();
		Panel_UnlockModePrompt.transform.FindChild ("prompt").gameObject.GetComponent<Animation> ().Play ("PromptAnimReverse");
		LeanTween.value (Panel_UnlockModePrompt.transform.FindChild ("prompt").gameObject, CallLeanTween, 1, 0f, 0.1f).setOnComplete (() => {
			Panel_UnlockModePrompt.SetActive(false);
			AdsManager.bannerhideAds();
			LevelDataManager.ShopPromptAllOpenOrClosed = false;
		});
	}


	void OnUnlockModePurchaseButton()
	{
		soundManager.ButtonSoundPlay (); 
		GoogleIAB.purchaseProduct ("cooking.express.my.restaurant.unlockmode2", "payload that gets stored and returned");
	}

	void OnUnlockCandyUnlimitedPurchaseButton()
	{
		soundManager.ButtonSoundPlay (); 
		GoogleIAB.purchaseProduct ("cooking.express.my.restaurant.candyunlimited", "payload that gets stored and returned");
	}

	void OnUnlockModeOpenButton()
	{
		soundManager.ButtonSoundPlay ();
		Panel_UnlockModePrompt.SetActive(true);
		LevelDataManager.ShopPromptAllOpenOrClosed = true;
		// The price label takes GooglePrice[18] only when the array holds more than 18 entries.
		// The prompt flag set above makes Update send Escape to the unlock close branch.
		if (StoreManagerScript.GooglePrice.Length > 18) {
			Panel_UnlockModePrompt.transform.FindChild ("prompt/ContinueButton/StartLabel").GetComponent<UILabel> ().text = StoreManagerScript.GooglePrice [18];
		}
		Panel_UnlockModePrompt.transform.FindChild ("prompt").gameObject.GetComponent<Animation> ().Play ("PromptAnim");
		AdsManager.bannerShowAds ();
	}

	/// <summary>
	/// Counts every nonzero entry anywhere in LevelArray, not only the leading run; for example,
	/// [1,1,0,1] gives 3.
	/// </summary>
	int CountLevelsUnlock()
	{
		int count = 0;
		for (int i = 0; i < LevelDataManager.LevelArray.Length; i++) {
			if (LevelDataManager.LevelArray [i] == 0) {
				continue;
			} else {
			
				count++;
			}
		}
		return count;
	}
}
