using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The home scene "HomePlay": "UI Root" with HomeScript and everything it shows (home panel,
	/// mode page, the two level maps of 66 days, target and energy prompts, unlock prompt, help,
	/// quit popup, candy pages, achievements prompt), "AchievementController" with
	/// AchievementScript, and SwipeDetector on the camera. The level maps start active, because
	/// HomeScript.Start finds every day slot by path with GameObject.Find.
	/// </summary>
	static void BuildHomePlay ()
	{
		GameObject uiRoot = Make ("UI Root");
		Make ("Camera", uiRoot).AddComponent<SwipeDetector> ();

		GameObject home = BuildHomePanel (uiRoot);
		GameObject modePlay = Make ("Panel_ModePlay", uiRoot);
		Make ("Mode1Button", modePlay);
		GameObject mode2 = PlaceSprite (modePlay, "Mode2Button", "Mode2Button");
		Make ("BackButton", modePlay);

		HomeMap map1 = BuildLevelMap (uiRoot, "Panel_Levelplay", "Levels", "");
		HomeMap map2 = BuildLevelMap (uiRoot, "Panel_Levelplay2", "Levels_2", "2");

		GameObject targetPrompt = BuildTargetPrompt (uiRoot);

		GameObject unlockMode = Make ("Panel_UnlockModePrompt", uiRoot);
		GameObject unlockPrompt = Make ("prompt", unlockMode);
		unlockPrompt.AddComponent<Animation> ();
		PlaceLabel (Make ("ContinueButton", unlockPrompt), "StartLabel", "Unlock");
		Make ("CloseButton", unlockPrompt);

		GameObject help = Make ("Panel_HelpPage", uiRoot);
		GameObject helpParent = Make ("HelpParent", help);
		Make ("CloseButton", helpParent);
		// The help page scales in from nothing (HelpButton) and back to nothing (OnHelpCloseButton).
		helpParent.transform.localScale = Vector3.zero;

		GameObject quitPopup = Make ("QuitPopup", uiRoot);
		GameObject exitPrompt = At (quitPopup, "Panel_ExitPopUp/ExitPrompt");
		exitPrompt.AddComponent<Animation> ();
		Make ("YesButton", exitPrompt);
		Make ("NoButton", exitPrompt);
		Make ("RateButton", exitPrompt);

		GameObject candyPage1 = Make ("CandyPage_1", uiRoot);
		GameObject candyPrompt = Make ("CandyPrompt", candyPage1);
		candyPrompt.AddComponent<Animation> ();
		GameObject candyBarFill = PlaceSprite (candyPrompt, "Candybar_fill", "CandyBarFill");
		GameObject callOut = PlaceSprite (candyPrompt, "CallOut", "CallOut");
		UILabel callOutLabel = PlaceLabel (callOut, "CallOutLabel", "");
		UILabel startingLabel = PlaceLabel (candyPrompt, "StartingLabel", "");
		UILabel finishedLabel = PlaceLabel (candyPrompt, "FinishedLabel", "");
		UILabel youOwnLabel = PlaceLabel (candyPrompt, "YouOwnLabel", "");
		GameObject candyInAppButton = Make ("CandyInAppButton", candyPrompt);
		candyInAppButton.AddComponent<BoxCollider> ();
		UILabel inAppCandyLabel = PlaceLabel (candyInAppButton, "InAppCandyLabel", "");
		UILabel candyCoinLabel = PlaceLabel (Make ("CoinBar", candyPrompt), "CoinBarLabel", "");
		Make ("UnlimitedCandyButton", candyPrompt);
		Make ("CloseButton", candyPrompt);

		GameObject candyPage2 = Make ("CandyPage_2", uiRoot);
		GameObject candyNotice = Make ("CandyNotificationPrompt", candyPage2);
		candyNotice.AddComponent<Animation> ();
		UILabel candyLabelInPage2 = PlaceLabel (candyNotice, "CandyLabelInPage2", "");
		Make ("CloseButton", candyNotice);

		GameObject energyAward = PlaceSprite (uiRoot, "EnergyAward", "EnergyAward");
		GameObject tutorialStep = Make ("TutorialStep", uiRoot);
		PlaceSprite (tutorialStep, "Girl", "TutorialGirl");
		PlaceLabel (Make ("TutBox", tutorialStep), "TutLabel", "");

		BuildAchievements (uiRoot, home);

		HomeScript homeScript = uiRoot.AddComponent<HomeScript> ();
		homeScript.QuitPopup = quitPopup;
		homeScript.Panel_Homeplay = home;
		homeScript.Panel_Levelplay = map1.Panel;
		homeScript.Panel_Levelplay2 = map2.Panel;
		homeScript.Panel_ModePlay = modePlay;
		homeScript.Page_1 = map1.Pages [0];
		homeScript.Page_2 = map1.Pages [1];
		homeScript.Page_3 = map1.Pages [2];
		homeScript.Page_4 = map1.Pages [3];
		homeScript.Page_12 = map2.Pages [0];
		homeScript.Page_22 = map2.Pages [1];
		homeScript.Page_32 = map2.Pages [2];
		homeScript.Page_42 = map2.Pages [3];
		homeScript.LeftArrow = map1.LeftArrow;
		homeScript.RightArrow = map1.RightArrow;
		homeScript.LeftArrow2 = map2.LeftArrow;
		homeScript.RightArrow2 = map2.RightArrow;
		homeScript.PageFillObject = map1.PageDots;
		homeScript.PageFillObject2 = map2.PageDots;
		homeScript.PageFill = new Sprite[] { new Sprite ("PageDot_Current"), new Sprite ("PageDot_Other") };

		homeScript.CoinBarValue = map1.CoinBarValue;
		homeScript.LifeBarValue = map1.LifeBarValue;
		homeScript.HeartValue = map1.HeartValue;
		homeScript.LifeBar = map1.LifeBar;
		homeScript.LifeBarBubble = map1.LifeBarBubble;
		homeScript.ShopButton1 = map1.ShopBadge;
		homeScript.CoinBarValue2 = map2.CoinBarValue;
		homeScript.LifeBarValue2 = map2.LifeBarValue;
		homeScript.HeartValue2 = map2.HeartValue;
		homeScript.LifeBar2 = map2.LifeBar;
		homeScript.LifeBarBubble2 = map2.LifeBarBubble;
		homeScript.ShopButton2 = map2.ShopBadge;

		homeScript.Bar = At (home, "Bar");
		homeScript.ShopButton = At (home, "Shop/ShopButton");
		// Indexed by the "sound_on" / "music_on" prefs (0 off, 1 on).
		homeScript.SoundSprite = new Sprite[] { new Sprite ("Sound_Off"), new Sprite ("Sound_On") };
		homeScript.MusicSprite = new Sprite[] { new Sprite ("Music_Off"), new Sprite ("Music_On") };
		// [0] an earned star, [1] a star not earned.
		homeScript.LevelStar = new Sprite[] { new Sprite ("Star_Earned"), new Sprite ("Star_Empty") };

		homeScript.Panel_TargetPrompt = targetPrompt;
		homeScript.Panel_HelpPage = help;
		homeScript.TextFlyZone = MakeToastPrefab ("TextFlyZone");
		homeScript.EnergyAward = energyAward;
		homeScript.TutorialStep = tutorialStep;

		homeScript.CandyPage_1 = candyPage1;
		homeScript.CandyPage_2 = candyPage2;
		homeScript.InAppCandyLabel = inAppCandyLabel;
		homeScript.Candybar_fill = candyBarFill;
		homeScript.CallOut = callOut;
		homeScript.CallOutLabel = callOutLabel;
		homeScript.StartingLabel = startingLabel;
		homeScript.FinishedLabel = finishedLabel;
		homeScript.YouOwnLabel = youOwnLabel;
		homeScript.CandyButton = At (home, "Candy");
		homeScript.CandyCircle = At (home, "Candy/CandyCircle");
		homeScript.CandyNotification = At (home, "Candy/CandyNotification");
		homeScript.CandyQuantityLabel = At (home, "Candy/CandyQuantityLabel").GetComponent<UILabel> ();
		homeScript.CandyCollectLabel = At (home, "Candy/CandyCollectLabel").GetComponent<UILabel> ();
		homeScript.CandyLabelInPage2 = candyLabelInPage2;
		homeScript.CandyInAppButton = candyInAppButton;
		homeScript.CoinBarLabel = candyCoinLabel;

		homeScript.Panel_UnlockModePrompt = unlockMode;
		homeScript.Mode2Object = mode2;
		homeScript.DisableColor = new Color (0.5f, 0.5f, 0.5f, 1f);
		homeScript.EnableColor = new Color (1f, 1f, 1f, 1f);
	}

	/// <summary>
	/// "Panel_Homeplay": the background (whose size change sizes the loading page), the title with
	/// HomeTitleAnimation, the play button, the settings bar with the music and sound buttons, and
	/// the shop, achievements and candy buttons with their badges.
	/// </summary>
	static GameObject BuildHomePanel (GameObject uiRoot)
	{
		GameObject home = Make ("Panel_Homeplay", uiRoot);
		home.AddComponent<Animator> ();
		PlaceSprite (home, "Bg", "HomeBackground");

		GameObject title = Make ("Title", home);
		HomeTitleAnimation titleAnimation = title.AddComponent<HomeTitleAnimation> ();
		titleAnimation.Title = Many (7, i => PlaceSprite (title, "Letter_" + (i + 1), "TitleLetter_" + (i + 1)));

		Make ("PlayButton", home);
		Make ("SettingsButton", home);
		GameObject bar = Make ("Bar", home);
		bar.AddComponent<Animation> ();
		PlaceSprite (bar, "MusicButton", "Music_Off");
		PlaceSprite (bar, "SoundButton", "Sound_Off");
		Make ("HelpButton", bar);
		Make ("ShareButton", bar);
		Make ("RateUsButton", bar);
		Make ("FeedbackButton", bar);
		Make ("PrivacyPolicyButton", bar);

		// The badges hide at 0: the shop badge (ShopButton) and the achievements badge
		// (AchievementButton) sit on their buttons, each with a "NotificationLabel".
		PlaceLabel (Make ("ShopButton", Make ("Shop", home)), "NotificationLabel", "");
		PlaceLabel (Make ("AchievementButton", Make ("Achievement", home)), "NotificationLabel", "");

		GameObject candy = Make ("Candy", home);
		PlaceSprite (candy, "CandyCircle", "CandyCircle");
		PlaceLabel (candy, "CandyCollectLabel", "Collect");
		PlaceLabel (candy, "CandyQuantityLabel", "");
		Make ("CandyNotification", candy);
		return home;
	}

	/// <summary>What HomeScript needs from one level map.</summary>
	class HomeMap
	{
		public GameObject Panel;
		public GameObject[] Pages;
		public GameObject LeftArrow;
		public GameObject RightArrow;
		public GameObject[] PageDots;
		public GameObject CoinBarValue;
		public GameObject LifeBarValue;
		public GameObject HeartValue;
		public GameObject LifeBar;
		public GameObject LifeBarBubble;
		public GameObject ShopBadge;
	}

	/// <summary>
	/// One level map: "&lt;levels&gt;/Page_p_Parent/Page&lt;p&gt;/Level_n/{Lock,Star,Star/Label,Star/Star_1..3}",
	/// 18 days on pages 1-3 and 12 on page 4 (n = 1..66). Each "Page_p_Parent" carries the
	/// TweenPosition that slides the page by 1300 per step. Then the arrows, the four page dots, the
	/// coin and heart bar of that mode, the shop button with its badge and the back button.
	/// </summary>
	static HomeMap BuildLevelMap (GameObject uiRoot, string panelName, string levelsName, string suffix)
	{
		HomeMap map = new HomeMap ();
		map.Panel = Make (panelName, uiRoot);
		GameObject levels = Make (levelsName, map.Panel);
		map.Pages = new GameObject[4];
		int day = 1;
		for (int p = 1; p <= 4; p++) {
			GameObject pageParent = Make ("Page_" + p + "_Parent", levels);
			TweenPosition tween = pageParent.AddComponent<TweenPosition> ();
			tween.duration = 0.4f;
			tween.enabled = false;
			map.Pages [p - 1] = pageParent;
			GameObject page = Make ("Page" + p, pageParent);
			int count = p < 4 ? 18 : 12;
			for (int j = 0; j < count; j++, day++) {
				GameObject slot = PlaceSprite (page, "Level_" + day, "LevelBox");
				PlaceSprite (slot, "Lock", "Lock");
				GameObject star = Make ("Star", slot);
				PlaceLabel (star, "Label", day.ToString ());
				for (int s = 1; s <= 3; s++) {
					PlaceSprite (star, "Star_" + s, "Star_Empty");
				}
			}
			// Set once the page is made (a new child keeps its world position).
			pageParent.transform.localPosition = new Vector3 ((p - 1) * 1300f, 0f, 0f);
		}

		map.LeftArrow = Make ("LeftArrow" + suffix, map.Panel);
		map.RightArrow = Make ("RightArrow" + suffix, map.Panel);
		GameObject dots = Make ("PageFill", map.Panel);
		map.PageDots = Many (4, i => PlaceSprite (dots, "Dot_" + (i + 1), "PageDot_Other"));

		GameObject topBar = Make ("TopBar", map.Panel);
		map.CoinBarValue = PlaceLabel (topBar, "CoinBarValue", "0").gameObject;
		Make ("PlusButton", topBar);
		map.LifeBar = PlaceSprite (topBar, "LifeBar", "LifeBar");
		map.LifeBarBubble = PlaceSprite (topBar, "LifeBarBubble", "LifeBarBubble");
		map.HeartValue = PlaceLabel (topBar, "HeartValue", "").gameObject;
		map.LifeBarValue = PlaceLabel (topBar, "LifeBarValue", "").gameObject;
		Make ("EnergyPlusButton", topBar);

		GameObject shop = Make ("Shop", map.Panel);
		map.ShopBadge = Make ("ShopButton" + (suffix == "" ? "1" : suffix), shop);
		PlaceLabel (map.ShopBadge, "NotificationLabel", "");
		Make ("BackButton", map.Panel);
		return map;
	}

	/// <summary>
	/// "Panel_TargetPrompt": "prompt" (a day's target money, time, energy cost, time booster and the
	/// start button) and "EnergyPrompt" (countdown to the next heart and the energy offers).
	/// </summary>
	static GameObject BuildTargetPrompt (GameObject uiRoot)
	{
		GameObject targetPrompt = Make ("Panel_TargetPrompt", uiRoot);

		GameObject prompt = Make ("prompt", targetPrompt);
		prompt.AddComponent<Animation> ();
		PlaceLabel (prompt, "DayTargetLabel", "");
		PlaceLabel (prompt, "TimeLabel", "");
		Make ("TimeBoosterButton", prompt);
		PlaceLabel (prompt, "PlusSecondLabel", "+30");
		GameObject continueButton = Make ("ContinueButton", prompt);
		PlaceLabel (continueButton, "EnergyLabel", "2");
		PlaceLabel (continueButton, "StartLabel", "Start");
		PlaceSprite (continueButton, "Energy Can", "EnergyCan");
		Make ("CloseButton", prompt);

		GameObject energy = Make ("EnergyPrompt", targetPrompt);
		energy.AddComponent<Animation> ();
		PlaceLabel (energy, "TimeLabel", "");
		Make ("WatchGetEnergy", energy);
		Make ("UnlimitedEnery", energy);
		Make ("7DaysSubsription", energy);
		PlaceLabel (Make ("InAppButton", energy), "InAppLabel", "Refill");
		Make ("CloseButton", energy);
		return targetPrompt;
	}

	/// <summary>
	/// "AchievementController" with AchievementScript: the prompt with its coin counter, the grid
	/// the rows are made under, the flying coin, the badge on the home star button, and the row
	/// prefab "AchievementObject" with the children each row shows; its claim button (ButtonBase)
	/// has the UIButtonMessage the script points at AchievementButtonClick.
	/// </summary>
	static void BuildAchievements (GameObject uiRoot, GameObject home)
	{
		GameObject panel = Make ("Panel_AchievementPrompt", uiRoot);
		GameObject prompt = Make ("prompt", panel);
		UILabel coinLabel = PlaceLabel (Make ("CoinBar", prompt), "CoinLabel", "0");
		GameObject grid = At (prompt, "Scroll View/UIGrid");
		Make ("CloseButton", prompt);
		Make ("Panel_prompt", panel);
		GameObject award = PlaceSprite (panel, "ItemAward", "Coins");

		GameObject row = EngineHost.MakePrefab ("AchievementObject");
		GameObject itemBox = At (row, "Basebg/ItemBox");
		PlaceSprite (itemBox, "ItemBoxImage", "AchievementBox");
		PlaceLabel (itemBox, "Title", "");
		PlaceLabel (itemBox, "Description", "");
		GameObject barBase = Make ("BarBase", itemBox);
		PlaceSprite (barBase, "BarFill", "AchievementBarFill");
		PlaceLabel (barBase, "BaseLabel", "");
		PlaceSprite (itemBox, "Completed", "Tick");
		GameObject buttonBase = Make ("ButtonBase", itemBox);
		buttonBase.AddComponent<BoxCollider> ();
		buttonBase.AddComponent<UIButtonMessage> ();
		PlaceLabel (PlaceSprite (itemBox, "CoinsImage", "Coins"), "PriceLabel", "");

		GameObject controller = Make ("AchievementController");
		AchievementScript achievements = controller.AddComponent<AchievementScript> ();
		achievements.UIGrid = grid;
		achievements.AchievementObject = row;
		achievements.ItemBoxImage = new Sprite[] { new Sprite ("AchievementBox"), new Sprite ("AchievementBox_Claimed") };
		achievements.Panel_AchievementPrompt = panel;
		achievements.CoinLabel = coinLabel;
		achievements.itemAward = award;
		achievements.AchievementButton = At (home, "Achievement/AchievementButton");
	}
}
