using UnityEngine;
using System.Collections;
using System;
using System.Linq;

/// <summary>
/// The shop and the shared popups. It sits on the persistent "ShopParent" object, so its prompts and
/// the loading page stay up across scene loads. It holds the ingredient tables of both modes (names,
/// locked-ingredient toasts, unit price and stock capacity per upgrade level), sells ingredient
/// upgrades for coins, and opens the more-coins, rate-us, saved-game, heart-gift, story and
/// tutorial prompts.
/// </summary>
public class ShopScript : MonoBehaviour {

	public static ShopScript Instance;

	/// <summary>
	/// True while the loading page is up. HomeScript holds the saved-game popup back until it is
	/// false again.
	/// </summary>
	public static bool LoadingPageActiveValue = false;

	/// <summary>
	/// Ingredient names by ingredient id (0..20), mode 1 (burger). Ids 0, 1 and 2 are the tutorial's
	/// bun top, bun base and omelette.
	/// </summary>
	public static string[] ItemsName = {
		"Bun Top",
		"Bun Base",
		"Omelette",
		"Chicken Patty",
		"Beef Patty",
		"Cheese",
		"Lettuce",
		"Tomato",
		"Onion",
		"Pickles",
		"Bacon",
		"Mushroom",
		"Jalapeno",
		"Fish Fillet",
		"Ham",
		"Pineapple",
		"Avocado",
		"Hash Brown",
		"Sausage",
		"Cucumber",
		"Veggie Patty"
	};

	/// <summary>
	/// Ingredient names by ingredient id (0..20), mode 2 (sandwich).
	/// </summary>
	public static string[] ItemsName2 = {
		"Top Bread",
		"Base Bread",
		"Fried Egg",
		"Chicken Slice",
		"Turkey",
		"Cheese Slice",
		"Lettuce",
		"Tomato",
		"Cucumber",
		"Onion Rings",
		"Bacon Strips",
		"Salami",
		"Tuna",
		"Olives",
		"Capsicum",
		"Sweet Corn",
		"Spinach",
		"Mayonnaise",
		"Mustard",
		"Avocado",
		"Smoked Salmon"
	};

	/// <summary>
	/// The toast for a tap on a locked ingredient box, by box id (0..20). Both modes read this one
	/// table, so the text does not name the ingredient.
	/// </summary>
	public static string[] LockedDescriptionName = Enumerable.Repeat ("This box is locked. A new recipe will unlock it.", 21).ToArray ();

	//unit price of each ingredient at upgrade level 0..3, mode 1. A customer pays 1.25 times the
	//sum of the prices of the dish's ingredients, and a restock costs the price per missing unit.
	public static int[] FoodPrice_0 = { 2, 2, 4, 6, 7, 3, 2, 2, 2, 3, 5, 3, 3, 6, 5, 4, 4, 4, 5, 2, 5 };
	public static int[] FoodPrice_1 = { 3, 3, 5, 7, 8, 4, 3, 3, 3, 4, 6, 4, 4, 7, 6, 5, 5, 5, 6, 3, 6 };
	public static int[] FoodPrice_2 = { 4, 4, 6, 8, 9, 5, 4, 4, 4, 5, 7, 5, 5, 8, 7, 6, 6, 6, 7, 4, 7 };
	public static int[] FoodPrice_3 = { 5, 5, 7, 9, 10, 6, 5, 5, 5, 6, 8, 6, 6, 9, 8, 7, 7, 7, 8, 5, 8 };

	//the same for mode 2
	public static int[] FoodPrice_02 = { 2, 2, 4, 6, 7, 3, 2, 2, 2, 3, 5, 5, 6, 3, 3, 3, 2, 2, 2, 4, 7 };
	public static int[] FoodPrice_12 = { 3, 3, 5, 7, 8, 4, 3, 3, 3, 4, 6, 6, 7, 4, 4, 4, 3, 3, 3, 5, 8 };
	public static int[] FoodPrice_22 = { 4, 4, 6, 8, 9, 5, 4, 4, 4, 5, 7, 7, 8, 5, 5, 5, 4, 4, 4, 6, 9 };
	public static int[] FoodPrice_32 = { 5, 5, 7, 9, 10, 6, 5, 5, 5, 6, 8, 8, 9, 6, 6, 6, 5, 5, 5, 7, 10 };

	/// <summary>
	/// Stock capacity of each ingredient at upgrade level 0..3 (a quantity, despite the name). These
	/// are copied into TotalFoodTextValue(2), whose entry 21 is the dish preparation time in
	/// seconds, so every table carries that time as its 22nd entry.
	/// </summary>
	public static int[] GivenPrice_0_LevelQuantityName = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 2 };
	public static int[] GivenPrice_1_LevelQuantityName = { 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 2 };
	public static int[] GivenPrice_2_LevelQuantityName = { 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 2 };
	public static int[] GivenPrice_3_LevelQuantityName = { 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 2 };

	public static int[] GivenPrice_0_LevelQuantityName2 = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 2 };
	public static int[] GivenPrice_1_LevelQuantityName2 = { 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 2 };
	public static int[] GivenPrice_2_LevelQuantityName2 = { 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 2 };
	public static int[] GivenPrice_3_LevelQuantityName2 = { 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 2 };

	/// <summary>
	/// Coins an upgrade costs, by the level it starts from (0 to 1, 1 to 2, 2 to 3), in both modes.
	/// Every upgrade of both modes together comes to 42 * 1350 = 56700 coins, so the 50000-coin
	/// upgrade achievement can be reached.
	/// </summary>
	static int[] UpgradeCost = { 150, 400, 800 };

	/// <summary>
	/// Coin packs of the more-coins prompt, "CoinPack_1" to "CoinPack_6": entries 0..5 of the
	/// product list of StoreManagerScript, which sits on this object and grants them.
	/// </summary>
	const int CoinPackCount = 6;

	const string StorePageURL = "https://www.example.com/store";
	const string FeedbackURL = "https://www.example.com/feedback";
	const string PrivacyPolicyURL = "https://www.example.com/privacy-policy";

	//loading page
	public GameObject LoadingPage;
	/// <summary>
	/// Seconds of real time the loading page stays up after a scene load starts.
	/// </summary>
	float LoadingPageTime = 1.5f;
	float LoadingPageTimeLeft = 0f;

	//shop: "ShopPrompt" with "CoinLabel", the mode 1 rows "Mode1/Item_1".."Item_21" and the mode 2
	//rows "Mode2/Item2_1".."Item2_21"
	public GameObject Panel_Shop;
	/// <summary>
	/// Which shop is open: 0 both modes (home), 1 or 2 one mode (level map). It picks the badge to
	/// recount on close.
	/// </summary>
	int ShopModeOpen = 0;

	//more coins: "Panel_MoreCoinPopUp/MorePrompt" with "CoinPack_1".."CoinPack_6"
	public GameObject MoreCoinsPopUp;
	/// <summary>
	/// Whether another prompt was open under the more-coins prompt, so closing it leaves the shared
	/// prompt flag set. HomeScript opens the prompt itself only over its candy page.
	/// </summary>
	bool MoreCoinsOverPrompt = true;

	//other prompts
	public GameObject Panel_RateUs;
	public GameObject Panel_GameProgress;
	public GameObject Panel_GiftHeart;
	public GameObject Panel_PlayTutorial;

	//first-run story, the same objects LastTransaction hides when the story ends
	public GameObject StoryPanel;
	public GameObject CanvasPage;

	//toast prefab with PopupAchievement
	public GameObject TextFlyZone;

	SoundManager soundManager;

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);
		soundManager = GameObject.Find ("Engine").GetComponent<SoundManager> ();

		LoadingPageActiveValue = false;
		LoadingPage.SetActive (false);
		HidePrompts ();
	}

	/// <summary>
	/// Hides every prompt of this script.
	/// </summary>
	void HidePrompts ()
	{
		foreach (GameObject panel in new GameObject[] { Panel_Shop, MoreCoinsPopUp, Panel_RateUs, Panel_GameProgress, Panel_GiftHeart, Panel_PlayTutorial }) {
			panel.SetActive (false);
		}
	}

	/// <summary>
	/// The coin packs show their prices from the store's price list, which it fills in its Start: a
	/// frame later every Start has run. Then every opener of the more-coins prompt shows them.
	/// </summary>
	IEnumerator Start ()
	{
		yield return null;
		for (int i = 0; i < CoinPackCount; i++) {
			MoreCoinsPopUp.transform.FindChild ("Panel_MoreCoinPopUp/MorePrompt/CoinPack_" + (i + 1).ToString () + "/PriceLabel").GetComponent<UILabel> ().text = StoreManagerScript.GooglePrice [i];
		}
	}

	void Update ()
	{
		// The loading page runs on real time, because the scene behind it may pause the game.
		if (LoadingPageActiveValue) {
			LoadingPageTimeLeft -= Time.unscaledDeltaTime;
			if (LoadingPageTimeLeft <= 0f) {
				LoadingPageOff ();
			}
		}

		// A coin pack granted by StoreManagerScript is added to the saved cash only, so the cash
		// shown is read back from prefs once.
		if (StoreManagerScript.isOnceUpdateValue) {
			StoreManagerScript.isOnceUpdateValue = false;
			LevelDataManager.TotalCash = PlayerPrefs.GetInt ("Total_Cash");
			if (Panel_Shop.activeSelf) {
				UpdateShopRows ();
			}
		}
	}

	#region loading page

	/// <summary>
	/// Called right after Application.LoadLevel. The page covers the scene change for
	/// LoadingPageTime seconds; a second call restarts the time.
	/// </summary>
	public void LoadingPageActive ()
	{
		LoadingPage.SetActive (true);
		LoadingPageActiveValue = true;
		LoadingPageTimeLeft = LoadingPageTime;
		soundManager.LoadingPageSoundPlay ();
	}

	/// <summary>
	/// Hides the page. HomePlay shows nothing until HomeScript.StartNew runs, so it is called here
	/// when the scene now loaded is HomePlay.
	/// </summary>
	void LoadingPageOff ()
	{
		LoadingPage.SetActive (false);
		LoadingPageActiveValue = false;
		if (Application.loadedLevelName == "HomePlay") {
			HomeScript homeScript = GameObject.Find ("UI Root").GetComponent<HomeScript> ();
			if (homeScript != null) {
				homeScript.StartNew ();
			}
		}
	}

	/// <summary>
	/// Sizes the loading page to the home background, in pixels.
	/// </summary>
	public void LoadingPageDimension (int width, int height)
	{
		LoadingPage.GetComponent<UI2DSprite> ().width = width;
		LoadingPage.GetComponent<UI2DSprite> ().height = height;
	}

	#endregion

	#region shop

	/// <summary>
	/// The home shop shows the rows of both modes.
	/// </summary>
	public void OnShopButton ()
	{
		OpenShop (0);
	}

	/// <summary>
	/// The mode 1 map's shop. go may be null.
	/// </summary>
	public void OnShopButton1 (GameObject go)
	{
		OpenShop (1);
	}

	/// <summary>
	/// The mode 2 map's shop. go may be null.
	/// </summary>
	public void OnShopButton2 (GameObject go)
	{
		OpenShop (2);
	}

	void OpenShop (int mode)
	{
		soundManager.PromptPopUpSoundPlay ();
		ShopModeOpen = mode;
		Panel_Shop.SetActive (true);
		Panel_Shop.transform.FindChild ("ShopPrompt/Mode1").gameObject.SetActive (mode != 2);
		Panel_Shop.transform.FindChild ("ShopPrompt/Mode2").gameObject.SetActive (mode != 1);
		UpdateShopRows ();
		Panel_Shop.transform.FindChild ("ShopPrompt").GetComponent<Animation> ().Play ("PromptAnim");
		LevelDataManager.ShopPromptAllOpenOrClosed = true;
	}

	void OnShopCloseButton ()
	{
		soundManager.ButtonSoundPlay ();
		ClosePrompt (Panel_Shop, "ShopPrompt", UpdateHomeShopBadge);
	}

	/// <summary>
	/// Each row shows its ingredient's name, level, unit price, capacity and the cost of the next
	/// level. A locked ingredient shows its "Lock" child.
	/// </summary>
	void UpdateShopRows ()
	{
		Panel_Shop.transform.FindChild ("ShopPrompt/CoinLabel").GetComponent<UILabel> ().text = LevelDataManager.TotalCash.ToString ();
		for (int i = 0; i < ItemsName.Length; i++) {
			SetShopRow (Panel_Shop.transform.FindChild ("ShopPrompt/Mode1/Item_" + (i + 1).ToString ()).gameObject, ItemsName [i],
				LevelDataManager.FoodLockValue [i], LevelDataManager.UpgradeLevelQuantityName [i], LevelDataManager.FoodPrice [i], LevelDataManager.TotalFoodTextValue [i]);
			SetShopRow (Panel_Shop.transform.FindChild ("ShopPrompt/Mode2/Item2_" + (i + 1).ToString ()).gameObject, ItemsName2 [i],
				LevelDataManager.FoodLockValue2 [i], LevelDataManager.UpgradeLevelQuantityName2 [i], LevelDataManager.FoodPrice2 [i], LevelDataManager.TotalFoodTextValue2 [i]);
		}
	}

	void SetShopRow (GameObject row, string itemName, int unlocked, int level, int price, int quantity)
	{
		row.transform.FindChild ("Name").GetComponent<UILabel> ().text = itemName;
		row.transform.FindChild ("Lock").gameObject.SetActive (unlocked == 0);
		row.transform.FindChild ("Level").GetComponent<UILabel> ().text = "LV ." + (level + 1).ToString ();
		row.transform.FindChild ("Price").GetComponent<UILabel> ().text = price.ToString ();
		row.transform.FindChild ("Quantity").GetComponent<UILabel> ().text = quantity.ToString ();
		if (level >= 3) {
			row.transform.FindChild ("UpgradeLabel").GetComponent<UILabel> ().text = "Max.\nUpgrade";
		} else {
			row.transform.FindChild ("UpgradeLabel").GetComponent<UILabel> ().text = "Upgrade\n" + UpgradeCost [level].ToString ();
		}
	}

	/// <summary>
	/// A shop row's button. The row is named "Item_N" (mode 1) or "Item2_N" (mode 2), N being the
	/// one-based ingredient id, so "Item2_3" is ingredient 2 of mode 2. The ingredient goes up one
	/// level: its unit price and capacity take that level's table values, the cost is charged, and
	/// the levels, prices, capacities and cash are saved at once. Too few coins opens the
	/// more-coins prompt.
	/// </summary>
	void OnUpgradeButton (GameObject go)
	{
		string[] split = go.name.Split (new char[] { '_' });
		int index = Convert.ToInt32 (split [1]) - 1;
		bool mode2 = split [0] == "Item2";

		int[] levels = mode2 ? LevelDataManager.UpgradeLevelQuantityName2 : LevelDataManager.UpgradeLevelQuantityName;
		int[] unlocked = mode2 ? LevelDataManager.FoodLockValue2 : LevelDataManager.FoodLockValue;

		if (unlocked [index] == 0) {
			ShowToast (LockedDescriptionName [index]);
			soundManager.LockFoodSoundPlay ();
			return;
		}
		if (levels [index] >= 3) {
			ShowToast ("Already at max. upgrade");
			soundManager.LockFoodSoundPlay ();
			return;
		}
		int cost = UpgradeCost [levels [index]];
		// The cost may use every coin held.
		if (cost > LevelDataManager.TotalCash) {
			soundManager.ButtonSoundPlay ();
			OpenMoreCoins ();
			return;
		}

		soundManager.FoodUpgradeSoundPlay ();
		levels [index]++;
		int[] prices = mode2 ? LevelDataManager.FoodPrice2 : LevelDataManager.FoodPrice;
		int[] quantities = mode2 ? LevelDataManager.TotalFoodTextValue2 : LevelDataManager.TotalFoodTextValue;
		prices [index] = (mode2 ? new int[][] { FoodPrice_02, FoodPrice_12, FoodPrice_22, FoodPrice_32 } : new int[][] { FoodPrice_0, FoodPrice_1, FoodPrice_2, FoodPrice_3 }) [levels [index]] [index];
		quantities [index] = (mode2 ? new int[][] { GivenPrice_0_LevelQuantityName2, GivenPrice_1_LevelQuantityName2, GivenPrice_2_LevelQuantityName2, GivenPrice_3_LevelQuantityName2 }
			: new int[][] { GivenPrice_0_LevelQuantityName, GivenPrice_1_LevelQuantityName, GivenPrice_2_LevelQuantityName, GivenPrice_3_LevelQuantityName }) [levels [index]] [index];
		string suffix = mode2 ? "2" : "";
		PlayerPrefsX.SetIntArray ("UpgradeLevelQuantityName" + suffix, levels);
		PlayerPrefsX.SetIntArray ("FoodPrice" + suffix, prices);
		PlayerPrefsX.SetIntArray ("TotalFoodTextValue" + suffix, quantities);

		LevelDataManager.TotalCash -= cost;
		PlayerPrefs.SetInt ("Total_Cash", LevelDataManager.TotalCash);

		// Coins spent on upgrades count toward achievements 10-12 (1000, 10000 and 50000 coins).
		// Each counter grows only while it is below its target, as the other coin counters do.
		int[] targets = { 1000, 10000, 50000 };
		for (int i = 0; i < targets.Length; i++) {
			if (LevelDataManager.ValueArray [10 + i] >= 0 && LevelDataManager.ValueArray [10 + i] < targets [i]) {
				LevelDataManager.ValueArray [10 + i] += cost;
				LevelDataManager.AchiMentValueArray [10 + i] += cost;
			}
		}
		PlayerPrefsX.SetIntArray ("AchievementValueArray", LevelDataManager.ValueArray);
		PlayerPrefsX.SetIntArray ("AchiMentValueArray", LevelDataManager.AchiMentValueArray);

		LevelDataManager.Logger ("upgraded " + go.name + " to level " + levels [index] + " for " + cost);
		UpdateShopRows ();
	}

	/// <summary>
	/// Mode 1 upgrades that can be bought now: unlocked ingredients below level 3 whose next level
	/// costs no more than the coins held. It feeds the shop badges and changes nothing.
	/// </summary>
	public int CheckHowManyUpgrade ()
	{
		return CountUpgrades (LevelDataManager.FoodLockValue, LevelDataManager.UpgradeLevelQuantityName);
	}

	/// <summary>
	/// The same for mode 2.
	/// </summary>
	public int CheckHowManyUpgrade2 ()
	{
		return CountUpgrades (LevelDataManager.FoodLockValue2, LevelDataManager.UpgradeLevelQuantityName2);
	}

	int CountUpgrades (int[] unlocked, int[] levels)
	{
		int count = 0;
		for (int i = 0; i < ItemsName.Length; i++) {
			if (unlocked [i] == 1 && levels [i] < 3 && UpgradeCost [levels [i]] <= LevelDataManager.TotalCash) {
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// After the shop closes on HomePlay, the badge of the screen it was opened from is recounted.
	/// </summary>
	void UpdateHomeShopBadge ()
	{
		if (Application.loadedLevelName != "HomePlay") {
			return;
		}
		HomeScript homeScript = GameObject.Find ("UI Root").GetComponent<HomeScript> ();
		if (homeScript == null) {
			return;
		}
		if (ShopModeOpen == 1) {
			homeScript.UpdateShopUpgrade1 ();
		} else if (ShopModeOpen == 2) {
			homeScript.UpdateShopUpgrade2 ();
		} else {
			homeScript.UpdateShopUpgrade ();
		}
	}

	/// <summary>
	/// The back key on HomePlay: every prompt of this script closes at once and the shared prompt
	/// flag clears.
	/// </summary>
	public void CloseShopAllPrompt ()
	{
		bool shopWasOpen = Panel_Shop.activeSelf;
		HidePrompts ();
		MoreCoinsOverPrompt = true;
		LevelDataManager.ShopPromptAllOpenOrClosed = false;
		if (shopWasOpen) {
			UpdateHomeShopBadge ();
		}
	}

	#endregion

	#region more coins

	/// <summary>
	/// The "+" beside the coin bar.
	/// </summary>
	public void OnPlusMoreCoinOpenButton ()
	{
		OpenMoreCoins ();
	}

	/// <summary>
	/// A restock in play that costs more than the coins held. The game is paused under the refill
	/// panel, so nothing here waits on scaled time, and the selected box is left as it is.
	/// </summary>
	public void MoreCoinsOnLevelRefill ()
	{
		OpenMoreCoins ();
	}

	void OpenMoreCoins ()
	{
		soundManager.PromptPopUpSoundPlay ();
		MoreCoinsOverPrompt = LevelDataManager.ShopPromptAllOpenOrClosed;
		MoreCoinsPopUp.SetActive (true);
		LevelDataManager.ShopPromptAllOpenOrClosed = true;
		MoreCoinsPopUp.transform.FindChild ("Panel_MoreCoinPopUp/MorePrompt").GetComponent<Animator> ().Play ("PromptControlAnim", -1, 0f);
	}

	/// <summary>
	/// A coin pack button, named "CoinPack_N" (N = 1..6). It only asks the store to sell the pack;
	/// StoreManagerScript grants the coins when the purchase comes back.
	/// </summary>
	void OnCoinPackButton (GameObject go)
	{
		soundManager.ButtonSoundPlay ();
		string[] split = go.name.Split (new char[] { '_' });
		int index = Convert.ToInt32 (split [1]) - 1;
		GoogleIAB.purchaseProduct (GetComponent<StoreManagerScript> ().ItemsData [index], "payload that gets stored and returned");
	}

	void OnMoreCoinsCloseButton ()
	{
		soundManager.ButtonSoundPlay ();
		LeanTween.delayedCall (gameObject, 0.1f, () => {
			MoreCoinsPopUp.SetActive (false);
			// A prompt that was open underneath (the shop, or HomeScript's candy page) keeps the
			// shared flag set.
			LevelDataManager.ShopPromptAllOpenOrClosed = MoreCoinsOverPrompt || Panel_Shop.activeSelf;
			MoreCoinsOverPrompt = true;
			if (Panel_Shop.activeSelf) {
				UpdateShopRows ();
			}
		}).setUseEstimatedTime (true);
	}

	#endregion

	#region rate us, feedback, privacy

	/// <summary>
	/// The rate prompt with five stars, "prompt/Star_1".."Star_5".
	/// </summary>
	public void RateUsPopUpPrompt ()
	{
		OpenPrompt (Panel_RateUs);
		ShowRateStars (PlayerPrefs.GetInt ("RateUsStar", 0));
	}

	void ShowRateStars (int stars)
	{
		for (int i = 1; i <= 5; i++) {
			Panel_RateUs.transform.FindChild ("prompt/Star_" + i.ToString () + "/Fill").gameObject.SetActive (i <= stars);
		}
	}

	/// <summary>
	/// A star, named "Star_N". The rating is saved under "RateUsStar"; five stars opens the store
	/// page. HomeScript asks again later only while the saved rating is below 5.
	/// </summary>
	void OnRateStarButton (GameObject go)
	{
		soundManager.ButtonSoundPlay ();
		string[] split = go.name.Split (new char[] { '_' });
		int stars = Convert.ToInt32 (split [1]);
		PlayerPrefs.SetInt ("RateUsStar", stars);
		ShowRateStars (stars);
		if (stars == 5) {
			Application.OpenURL (StorePageURL);
		}
		CloseRateUs ();
	}

	void OnRateUsCloseButton ()
	{
		soundManager.ButtonSoundPlay ();
		CloseRateUs ();
	}

	void CloseRateUs ()
	{
		ClosePrompt (Panel_RateUs, "prompt", null);
	}

	public void OnFeedBackButton ()
	{
		Application.OpenURL (FeedbackURL);
	}

	public void OnPrivacyPolicyButton ()
	{
		Application.OpenURL (PrivacyPolicyURL);
	}

	#endregion

	#region saved game

	/// <summary>
	/// Offers to load the progress LevelDataManager.SaveGameInPlaying saved.
	/// </summary>
	public void GameProgressPopUp ()
	{
		OpenPrompt (Panel_GameProgress);
	}

	void OnGameProgressLoadButton ()
	{
		soundManager.ButtonSoundPlay ();
		Panel_GameProgress.SetActive (false);
		LevelDataManager.ShopPromptAllOpenOrClosed = false;
		LoadSavedGame ();
		// HomePlay is loaded again so the maps, stars and bars are drawn from the loaded progress.
		LevelDataManager.HomePageDisplayOrLevelPage = 0;
		Application.LoadLevel ("HomePlay");
		LoadingPageActive ();
	}

	void OnGameProgressCloseButton ()
	{
		soundManager.ButtonSoundPlay ();
		ClosePrompt (Panel_GameProgress, "prompt", null);
	}

	/// <summary>
	/// LevelDataManager puts its snapshot back as the current progress when told by message.
	/// </summary>
	void LoadSavedGame ()
	{
		GameObject.Find ("Engine").SendMessage ("LoadSavedGame");
	}

	#endregion

	#region heart gift

	/// <summary>
	/// The one-time gift of hearts, offered by HomeScript when a map opens with no hearts left and
	/// LevelDataManager.HeartGiftedForFirstTime is 6 (due). The hearts fill up at once and the flag
	/// moves to 1 (given) and is saved, so the gift never comes again.
	/// </summary>
	public void GiftedHeartForFirstTime ()
	{
		if (LevelDataManager.HeartGiftedForFirstTime != 6) {
			return;
		}
		LevelDataManager.HeartGiftedForFirstTime = 1;
		PlayerPrefs.SetInt ("HeartGiftedForFirstTime", LevelDataManager.HeartGiftedForFirstTime);
		LevelDataManager.AddHeart (10);
		OpenPrompt (Panel_GiftHeart);
	}

	void OnGiftHeartOkButton ()
	{
		soundManager.ButtonSoundPlay ();
		ClosePrompt (Panel_GiftHeart, "prompt", null);
	}

	#endregion

	#region first run

	/// <summary>
	/// The very first launch: the story pages are shown and the first page's animation starts.
	/// Each page's animation event moves the story on (StoryPage_1, StoryScript, StoryPage_Last
	/// CanvasSwitch), and the last one (LastTransaction.CanvasFalse) hides the story and calls
	/// PlayTutorialPopUp.
	/// </summary>
	public void OnStoryFirstStart ()
	{
		StoryPanel.SetActive (true);
		CanvasPage.SetActive (true);
		StoryPanel.GetComponent<Animation> ().Play ();
	}

	/// <summary>
	/// After the story: the tutorial prompt. Its button starts day 1 of mode 1, the guided tutorial.
	/// </summary>
	public void PlayTutorialPopUp ()
	{
		soundManager.PromptPopUpSoundPlay ();
		Panel_PlayTutorial.SetActive (true);
		Panel_PlayTutorial.transform.FindChild ("prompt").GetComponent<Animation> ().Play ("PromptAnim");
	}

	void OnPlayTutorialButton ()
	{
		soundManager.ButtonSoundPlay ();
		Panel_PlayTutorial.SetActive (false);
		LevelDataManager.ModeNumber = 1;
		LevelDataManager.LevelNo = 1;
		LevelDataManager.FetchLevelData (1);
		Application.LoadLevel ("GamePlay");
		LoadingPageActive ();
	}

	#endregion

	/// <summary>
	/// A prompt of this script opens over the screen: its sound, its "prompt" child's animation, and
	/// the shared prompt flag set.
	/// </summary>
	void OpenPrompt (GameObject panel)
	{
		soundManager.PromptPopUpSoundPlay ();
		panel.SetActive (true);
		panel.transform.FindChild ("prompt").GetComponent<Animation> ().Play ("PromptAnim");
		LevelDataManager.ShopPromptAllOpenOrClosed = true;
	}

	/// <summary>
	/// A prompt of this script closes: its reverse animation plays, and after 0.1 s of real time the
	/// panel hides, the shared prompt flag clears and then runs.
	/// </summary>
	void ClosePrompt (GameObject panel, string prompt, Action then)
	{
		panel.transform.FindChild (prompt).GetComponent<Animation> ().Play ("PromptAnimReverse");
		LeanTween.delayedCall (gameObject, 0.1f, () => {
			panel.SetActive (false);
			LevelDataManager.ShopPromptAllOpenOrClosed = false;
			if (then != null) {
				then ();
			}
		}).setUseEstimatedTime (true);
	}

	/// <summary>
	/// A short toast over the shop prompt.
	/// </summary>
	void ShowToast (string text)
	{
		GameObject b = Instantiate (TextFlyZone, new Vector3 (0f, -650f, 0f), Quaternion.identity) as GameObject;
		b.transform.parent = Panel_Shop.transform;
		b.transform.localScale = Vector3.one;
		b.GetComponent<PopupAchievement> ().ShowPopup (text, 0.5f, 0.5f);
	}
}
