using System;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Prize ids 0..16 of the lucky wheel, in LotteryController.setDataItemAward's order.</summary>
	static readonly string[] WheelPrizeNames = {
		"Coins_150", "Coins_120", "Coins_40", "Coins_100", "Coins_25", "Coins_50", "Coins_20", "Coins_15",
		"Coins_10", "Coins_5", "Coins_200", "Coins_250", "FreeSpin", "Miss", "Candy_2", "Candy_3", "Heart_2"
	};

	/// <summary>Radius of the ring of prize slots on the wheel; the pointer sits on top of it.</summary>
	const float WheelRadius = 200f;

	/// <summary>
	/// The boot scene "Engine": the persistent "Engine" (data, sound, global timers, ads) and
	/// "ShopParent" (shop, store, loading page and the prompts shown in every scene), and the boot
	/// screen's "UI Root" with the daily lucky wheel and the first-run story pages.
	/// </summary>
	static void BuildEngine ()
	{
		BuildEngineObject ();
		GameObject shopParent = BuildShopParent ();

		GameObject uiRoot = Make ("UI Root");
		Make ("Camera", uiRoot);
		BuildLottery (uiRoot, shopParent);
		BuildStory (uiRoot, shopParent.GetComponent<ShopScript> ());
	}

	/// <summary>
	/// "Engine", found by name from every scene: the AudioSource that plays the music, the data hub
	/// (which keeps this object across loads), the sound effects, and the timers and ads that run
	/// in every scene.
	/// </summary>
	static void BuildEngineObject ()
	{
		GameObject engine = Make ("Engine");
		engine.AddComponent<AudioSource> ();
		// TimeRewardSave works out the time away in its Awake, before the data hub starts.
		engine.AddComponent<TimeRewardSave> ();
		engine.AddComponent<LevelDataManager> ();
		SoundManager sound = engine.AddComponent<SoundManager> ();
		foreach (FieldInfo field in typeof(SoundManager).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (field.FieldType == typeof(AudioClip)) {
				field.SetValue (sound, new AudioClip (field.Name));
			}
		}
		// FoodSoundPlay_1 / _2 play FoodSound[0] and [1].
		sound.FoodSound = Many (2, i => new AudioClip ("FoodSound_" + (i + 1)));
		engine.AddComponent<ChestClick> ();
		engine.AddComponent<CandyTimer> ();
		engine.AddComponent<AdsManager> ();
	}

	/// <summary>
	/// "ShopParent", kept across loads by ShopScript: the loading page, the shop, the more-coins,
	/// rate-us, saved-game, heart-gift and tutorial prompts (children, so they live as long), and
	/// StoreManagerScript, whose Update grants purchases in every scene.
	/// </summary>
	static GameObject BuildShopParent ()
	{
		GameObject shopParent = Make ("ShopParent");

		GameObject loadingPage = Make ("LoadingPage", shopParent);
		loadingPage.AddComponent<UI2DSprite> ().sprite2D = new Sprite ("LoadingPage");
		// The loading page shows the game title, one of four frames blinking at a time.
		GameObject title = Make ("Title", loadingPage);
		TitleAnimation titleAnimation = title.AddComponent<TitleAnimation> ();
		titleAnimation.Title = Many (4, i => PlaceSprite (title, "Title_" + (i + 1), "Title_" + (i + 1)));

		GameObject shop = Make ("Panel_Shop", shopParent);
		GameObject shopPrompt = Make ("ShopPrompt", shop);
		shopPrompt.AddComponent<Animation> ();
		PlaceLabel (shopPrompt, "CoinLabel", "0");
		for (int mode = 1; mode <= 2; mode++) {
			GameObject rows = Make ("Mode" + mode, shopPrompt);
			for (int i = 1; i <= 21; i++) {
				GameObject row = Make ((mode == 1 ? "Item_" : "Item2_") + i, rows);
				PlaceLabel (row, "Name", "");
				PlaceSprite (row, "Lock", "Lock");
				PlaceLabel (row, "Level", "");
				PlaceLabel (row, "Price", "");
				PlaceLabel (row, "Quantity", "");
				PlaceLabel (row, "UpgradeLabel", "");
			}
		}
		Make ("CloseButton", shopPrompt);

		GameObject moreCoins = Make ("MoreCoinsPopUp", shopParent);
		GameObject morePrompt = At (moreCoins, "Panel_MoreCoinPopUp/MorePrompt");
		morePrompt.AddComponent<Animator> ();
		for (int i = 1; i <= 6; i++) {
			PlaceLabel (Make ("CoinPack_" + i, morePrompt), "PriceLabel", "");
		}
		Make ("CloseButton", morePrompt);

		GameObject rateUs = Make ("Panel_RateUs", shopParent);
		GameObject ratePrompt = Make ("prompt", rateUs);
		ratePrompt.AddComponent<Animation> ();
		for (int i = 1; i <= 5; i++) {
			PlaceSprite (PlaceSprite (ratePrompt, "Star_" + i, "StarEmpty"), "Fill", "StarFull");
		}
		Make ("CloseButton", ratePrompt);

		GameObject gameProgress = Make ("Panel_GameProgress", shopParent);
		GameObject progressPrompt = Make ("prompt", gameProgress);
		progressPrompt.AddComponent<Animation> ();
		Make ("LoadButton", progressPrompt);
		Make ("CloseButton", progressPrompt);

		GameObject giftHeart = Make ("Panel_GiftHeart", shopParent);
		GameObject giftPrompt = Make ("prompt", giftHeart);
		giftPrompt.AddComponent<Animation> ();
		Make ("OkButton", giftPrompt);

		GameObject playTutorial = Make ("Panel_PlayTutorial", shopParent);
		GameObject tutorialPrompt = Make ("prompt", playTutorial);
		tutorialPrompt.AddComponent<Animation> ();
		Make ("PlayButton", tutorialPrompt);

		ShopScript shopScript = shopParent.AddComponent<ShopScript> ();
		shopScript.LoadingPage = loadingPage;
		shopScript.Panel_Shop = shop;
		shopScript.MoreCoinsPopUp = moreCoins;
		shopScript.Panel_RateUs = rateUs;
		shopScript.Panel_GameProgress = gameProgress;
		shopScript.Panel_GiftHeart = giftHeart;
		shopScript.Panel_PlayTutorial = playTutorial;
		shopScript.TextFlyZone = MakeToastPrefab ("TextFlyZone");
		shopParent.AddComponent<StoreManagerScript> ();
		return shopParent;
	}

	/// <summary>
	/// The daily lucky wheel (LotteryController on "Lottery"): the light ring BG, the popup that its
	/// opening animation shows (the VisibleLotery event), the wheel with 17 prize slots on a ring,
	/// the pointer above it whose trigger meets the slot under it (its grand-parent is "Lottery"),
	/// the spin and close buttons, the coin counter, the award and its effect.
	/// </summary>
	static void BuildLottery (GameObject uiRoot, GameObject shopParent)
	{
		GameObject lottery = Make ("Lottery", uiRoot);
		lottery.AddComponent<UIPanel> ();
		lottery.AddComponent<Animator> ();

		GameObject bg = Make ("BG", lottery);
		UITexture bgTexture = bg.AddComponent<UITexture> ();
		Texture[] lights = { new Texture ("WheelLights_Off"), new Texture ("WheelLights_1"), new Texture ("WheelLights_2") };
		bgTexture.mainTexture = lights [0];

		// Shown by the opening animation's VisibleLotery event (send UI Root/Lottery VisibleLotery).
		GameObject popup = Make ("Popup", lottery, false);

		GameObject wheel = Make ("Wheel", popup);
		wheel.AddComponent<UI2DSprite> ().sprite2D = new Sprite ("Wheel");
		UITexture[] slots = new UITexture[17];
		for (int i = 0; i < slots.Length; i++) {
			GameObject slot = Make ("Item_" + (i + 1), wheel);
			// Slot i sits at i/17 of a turn clockwise from the top.
			float angle = i * 2f * Mathf.PI / slots.Length;
			slot.transform.localPosition = new Vector3 (WheelRadius * (float)Math.Sin (angle), WheelRadius * (float)Math.Cos (angle), 0f);
			slots [i] = slot.AddComponent<UITexture> ();
			slot.AddComponent<ItemWheelController> ();
			// Slots are 73.5 apart on the ring, and each box is as wide, as the art's slots fill the
			// wheel: wherever the wheel stops, the pointer rests on a slot (near the half-way point
			// on two, and the first one met gives the prize).
			BoxCollider box = slot.AddComponent<BoxCollider> ();
			box.size = new Vector3 (73.5f, 73.5f, 1f);
		}

		GameObject pointer = Make ("Pointer", popup);
		pointer.transform.localPosition = new Vector3 (0f, WheelRadius, 0f);
		pointer.AddComponent<UI2DSprite> ().sprite2D = new Sprite ("Pointer");
		pointer.AddComponent<NavigatorController> ();
		BoxCollider pointerBox = pointer.AddComponent<BoxCollider> ();
		pointerBox.isTrigger = true;
		pointerBox.size = new Vector3 (2f, 2f, 1f);

		GameObject spin = Make ("ButtonSpin", popup);
		spin.transform.localPosition = new Vector3 (0f, -320f, 0f);
		UIButton spinButton = spin.AddComponent<UIButton> ();
		spin.AddComponent<UIButtonScale> ();
		Texture[] spinTextures = { new Texture ("ButtonSpin_On"), new Texture ("ButtonSpin_Off") };
		spin.AddComponent<UITexture> ().mainTexture = spinTextures [0];
		Make ("ButtonClose", popup).transform.localPosition = new Vector3 (560f, 330f, 0f);
		GameObject coinBar = Make ("CoinBar", popup);
		UILabel coinLabel = PlaceLabel (coinBar, "CoinLabel", "");
		// Positions are set once the children are made (a new child keeps its world position).
		coinBar.transform.localPosition = new Vector3 (480f, 335f, 0f);

		// The award flies from the wheel's centre to the coin counter at (480, 335).
		GameObject award = Make ("ItemAward", lottery, false);
		award.AddComponent<UITexture> ();
		GameObject effect = Make ("Efect", lottery, false);
		effect.AddComponent<ParticleSystem> ();
		effect.AddComponent<ParticleSorting> ().IgnoreTimeScale = true;

		LotteryController controller = lottery.AddComponent<LotteryController> ();
		controller.wheelLuck = wheel;
		controller.BG = bgTexture;
		controller.listSpriteBG = lights;
		controller.itemProduct = slots;
		controller.listSpriteProduct = Many (WheelPrizeNames.Length, i => new Texture (WheelPrizeNames [i]));
		controller.itemAward = award;
		controller.efect = effect;
		controller.buttonSpin = spinButton;
		controller.Popup = popup;
		controller.CoinLabel = coinLabel;
		controller.ButtonSpinTexture = spinTextures;
		controller.ShopObject = shopParent;
	}

	/// <summary>
	/// The first-run story, hidden until ShopScript.OnStoryFirstStart shows "StoryPanel" (NGUI pages)
	/// and "CanvasPage" (uGUI canvas) and plays the panel's animation. Each page's animation ends in
	/// an event on the object that holds it: StoryPanel → StoryPage_1.CanvasSwitch, Page_2_panel →
	/// StoryScript.CanvasSwitch, Canvas_Page3 → StoryPage_Last.CanvasSwitch, Page4 →
	/// LastTransaction.CanvasFalse.
	/// </summary>
	static void BuildStory (GameObject uiRoot, ShopScript shopScript)
	{
		GameObject storyPanel = Make ("StoryPanel", uiRoot, false);
		storyPanel.AddComponent<UIPanel> ();
		storyPanel.AddComponent<Animation> ();

		GameObject page1 = Make ("Page1", storyPanel);
		UIPanel page1Panel = page1.AddComponent<UIPanel> ();
		GameObject page1Art = PlaceSprite (page1, "1", "Story_Page1");
		PlaceSprite (page1Art, "sealed", "Story_Page1_Sealed");

		GameObject page21 = Make ("Page_2_1_panel", storyPanel, false);
		page21.AddComponent<UIPanel> ();
		GameObject page21Nany = PlaceSprite (page21, "nany", "Story_Nany");

		GameObject page2 = Make ("Page_2_panel", storyPanel, false);
		page2.AddComponent<Animation> ();
		GameObject nanyPage2 = PlaceSprite (page2, "nany_Page2", "Story_Nany_Page2");

		GameObject page3 = Make ("Page3", storyPanel, false);
		page3.AddComponent<UIPanel> ();

		GameObject page4 = Make ("Page4", storyPanel, false);
		page4.AddComponent<Animation> ();
		PlaceSprite (page4, "Page4_Art", "Story_Page4");

		GameObject canvasPage = Make ("CanvasPage", uiRoot, false);
		// Hidden by StoryScript.Start until its CanvasSwitch shows it.
		GameObject canvasPage3 = Make ("Canvas_Page3", canvasPage, false);
		canvasPage3.AddComponent<Animation> ();
		string[] canvasParts = { "Canvas_sky", "Canvas_bg", "Canvas_Cloud", "Canvas_banda1", "Canvas_banda2", "Canvas_nany", "Canvas_Callout" };
		GameObject[] canvasImages = Many (canvasParts.Length, i => {
			GameObject part = Make (canvasParts [i], canvasPage3);
			part.AddComponent<UnityEngine.UI.Image> ();
			return part;
		});

		StoryPage_1 storyPage1 = storyPanel.AddComponent<StoryPage_1> ();
		storyPage1.Page1 = page1Panel;
		storyPage1.Page_2_1_panel = page21;
		storyPage1.Page_2_1_nany = page21Nany;
		storyPage1.Page_2_panel = page2;

		StoryScript storyScript = page2.AddComponent<StoryScript> ();
		storyScript.Canvas_Page3 = canvasPage3;
		storyScript.nany_Page2 = nanyPage2;
		storyScript.nany_Page3 = canvasImages [5];

		StoryPage_Last storyLast = canvasPage3.AddComponent<StoryPage_Last> ();
		storyLast.Page1 = page1;
		storyLast.Page2_1 = page21;
		storyLast.Page2 = page2;
		storyLast.Page3 = page3;
		storyLast.Page4 = page4;
		storyLast.Canvas_Page_3 = canvasPage3;
		storyLast.Canvas_sky = canvasImages [0];
		storyLast.Canvas_bg = canvasImages [1];
		storyLast.Canvas_Cloud = canvasImages [2];
		storyLast.Canvas_banda1 = canvasImages [3];
		storyLast.Canvas_banda2 = canvasImages [4];
		storyLast.Canvas_nany = canvasImages [5];
		storyLast.Canvas_Callout = canvasImages [6];

		LastTransaction last = page4.AddComponent<LastTransaction> ();
		last.StoryPanel = storyPanel;
		last.CanvasPage = canvasPage;

		shopScript.StoryPanel = storyPanel;
		shopScript.CanvasPage = canvasPage;
	}

	/// <summary>A toast prefab (TextFlyZone / TextFlyZone_Long): PopupAchievement and its "Label".</summary>
	static GameObject MakeToastPrefab (string name)
	{
		GameObject toast = EngineHost.MakePrefab (name);
		PlaceLabel (toast, "Label", "");
		toast.AddComponent<PopupAchievement> ();
		return toast;
	}

	/// <summary>A child with a UILabel showing text.</summary>
	static UILabel PlaceLabel (GameObject parent, string name, string text, bool active = true)
	{
		UILabel label = Make (name, parent, active).AddComponent<UILabel> ();
		label.text = text;
		return label;
	}

	/// <summary>A child with a UI2DSprite showing a blank placeholder sprite of that name.</summary>
	static GameObject PlaceSprite (GameObject parent, string name, string spriteName, bool active = true)
	{
		GameObject go = Make (name, parent, active);
		go.AddComponent<UI2DSprite> ().sprite2D = new Sprite (spriteName);
		return go;
	}
}
