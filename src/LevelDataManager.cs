using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The game's data and progress hub. It sits on the persistent "Engine" object; everything but
/// SaveGameInPlaying is static, so the scripts reach it through the type name. It holds the day
/// tables of both modes, loads the saved progress at start and runs the heart (life) clock.
/// </summary>
public class LevelDataManager : MonoBehaviour
{
	#region Logging

	// Logger fires every frame in some places, so it stays quiet unless switched on here.
	static bool isLogOn = false;

	public static void Logger (string message)
	{
		if (isLogOn) {
			Debug.Log (message);
		}
	}

	#endregion

	#region Level selection, level data and progress

	/// <summary>
	/// Day being played, 1 to 66.
	/// </summary>
	public static int LevelNo;
	/// <summary>
	/// 1 = burger mode (GamePlay), 2 = sandwich mode (GamePlay2).
	/// </summary>
	public static int ModeNumber;
	/// <summary>
	/// 1 = day unlocked, 0 = locked, one entry per day of mode 1 / mode 2.
	/// </summary>
	public static int[] LevelArray;
	public static int[] LevelArray2;
	/// <summary>
	/// Best stars (0 to 3) per day of mode 1 / mode 2.
	/// </summary>
	public static int[] StarsObtained;
	public static int[] StarsObtained2;

	public static int level_Target_Money;
	public static int level_Time_Min;
	public static int level_Time_Sec;
	public static int level_Total_Customers;
	/// <summary>
	/// Dish shown in the "new recipe" popup on this day, -1 for none.
	/// </summary>
	public static int level_Introduce_Items;
	/// <summary>
	/// Dish ids the customers may order today.
	/// </summary>
	public static List<int> MakingProductId;
	/// <summary>
	/// The recipe of each dish of the current mode: its ingredient ids in ascending order, which is
	/// the order the tray holds them in after the prepare button sorts it.
	/// </summary>
	public static int[][] MenuMaterialProductId;
	public static string[] FoodItemsName;
	public static string[] FoodItemsName2;

	#endregion

	#region Per-shift state

	public static bool DayTargetCompleted;
	public static bool OnTimeCompleted;
	public static bool AllCustomerServed;
	public static int customer_Served_Count;
	public static int ServeCustomerWithoutAnyLose;
	public static int level_collected_cash;
	public static int level_expenses_cash;
	public static int level_tip_price;
	public static int AnyActionPerformForEnergy;
	/// <summary>
	/// Ingredient selected or being restocked, -1 for none.
	/// </summary>
	public static int WhichDeliveryPerform;
	public static bool isFreeDeliveryInProgress;
	public static bool isOnceUpdateTransaction;

	#endregion

	#region Ingredients: stock, capacity, unlocks, prices and upgrades

	/// <summary>
	/// Current stock per ingredient.
	/// </summary>
	public static int[] FoodTextValue;
	public static int[] FoodTextValue2;
	/// <summary>
	/// Capacity per ingredient; entry 21 is the dish preparation time in seconds.
	/// </summary>
	public static int[] TotalFoodTextValue;
	public static int[] TotalFoodTextValue2;
	/// <summary>
	/// 1 = ingredient unlocked, 0 = locked.
	/// </summary>
	public static int[] FoodLockValue;
	public static int[] FoodLockValue2;
	/// <summary>
	/// Coins per unit of ingredient.
	/// </summary>
	public static int[] FoodPrice;
	public static int[] FoodPrice2;
	/// <summary>
	/// Upgrade level (0 to 3) per ingredient, and the copy kept before the full-upgrade purchase.
	/// </summary>
	public static int[] UpgradeLevelQuantityName;
	public static int[] UpgradeLevelQuantityName2;
	public static int[] UpgradeLevelQuantityNameCopy;
	public static int[] UpgradeLevelQuantityNameCopy2;
	/// <summary>
	/// 0 = stock is used up, 1 = unlimited food bought, 2 = seven-day food pass.
	/// </summary>
	public static int ItemReffiledNotWork;
	public static int ItemReffiledNotWork2;

	#endregion

	#region Coins and hearts

	public static int TotalCash;
	/// <summary>
	/// Hearts (lives), 0 to 10.
	/// </summary>
	public static int heart;
	/// <summary>
	/// Time to the next heart as "mm:ss", or "Full" at 10 hearts.
	/// </summary>
	public static string lbTimeLife;
	/// <summary>
	/// 0 = hearts are spent, 1 = unlimited energy bought, 2 = seven-day energy pass.
	/// </summary>
	public static int EnergyRefilledNotWork;
	/// <summary>
	/// 6 = the one-time heart gift is due (hearts ran out for the first time); 0 = not yet; any
	/// other value = already given (the gift moves it off 6).
	/// </summary>
	public static int HeartGiftedForFirstTime;

	#endregion

	#region Candy

	public static int TotalCandy;
	public static int TotalMaximumCandy;
	public static int CandyRefilledNotWork;
	public static int CandyUpgradeValue;
	/// <summary>
	/// Candies given per collect at each upgrade level.
	/// </summary>
	public static int[] CandyValueArray;
	/// <summary>
	/// Coins to reach each upgrade level (entry 0 unused).
	/// </summary>
	public static int[] CandyUpgradeArray;
	/// <summary>
	/// 0 = idle, 1 = collect timer running, 2 = candy ready.
	/// </summary>
	public static int TimerOn;

	#endregion

	#region Achievements and the one-hour timer

	public static int[] ValueArray;
	public static int[] AchiMentValueArray;
	public static string TimerForOneHour;
	/// <summary>
	/// Seconds left of the hour, and the hour in seconds.
	/// </summary>
	public static float RmTowait;
	public static float MsTowait;

	#endregion

	#region Tutorial flags

	public static int level_tutorial_value;
	public static int second_level_tutorial_value;
	public static int third_level_tutorial_value;
	public static int fourth_level_tutorial_value;
	public static int fifth_level_tutorial_value;

	#endregion

	#region UI and navigation flags

	public static bool ShopPromptAllOpenOrClosed;
	public static int HomePageDisplayOrLevelPage;
	public static int OpenModeTwoPage;
	public static bool AutomaticallyShowRateUs;
	public static bool showGift;
	/// <summary>
	/// 1 = a saved game with more progress than the current one exists and should be offered;
	/// 11 = the offer was shown.
	/// </summary>
	public static int FileExistsWantToLoad;

	#endregion

	#region Tables

	const int TotalDays = 66;
	const int TotalIngredients = 21;
	const int MaximumHeart = 10;
	/// <summary>
	/// Seconds for one heart to come back.
	/// </summary>
	const float HeartInterval = 300f;
	/// <summary>
	/// The saved game's file under Application.persistentDataPath, kept apart from PlayerPrefs.
	/// </summary>
	const string SavedGameFileName = "SavedGame.txt";

	/// <summary>
	/// Burger recipes by dish id (ingredient ids as in ShopScript.ItemsName). Dish 0 is the
	/// tutorial's omelette burger: bun top, bun base, omelette (boxes 0 to 2).
	/// </summary>
	static readonly int[][] BurgerRecipes = new int[][] {
		new int[] { 0, 1, 2 },
		new int[] { 0, 1, 3 },
		new int[] { 0, 1, 4 },
		new int[] { 0, 1, 4, 5 },
		new int[] { 0, 1, 3, 6, 7 },
		new int[] { 0, 1, 2, 5 },
		new int[] { 0, 1, 4, 8, 9 },
		new int[] { 0, 1, 4, 5, 10 },
		new int[] { 0, 1, 4, 11 },
		new int[] { 0, 1, 3, 12 },
		new int[] { 0, 1, 6, 13 },
		new int[] { 0, 1, 14, 15 },
		new int[] { 0, 1, 3, 16 },
		new int[] { 0, 1, 2, 17 },
		new int[] { 0, 1, 5, 18 },
		new int[] { 0, 1, 7, 19, 20 }
	};

	static readonly string[] BurgerNames = new string[] {
		"Omelette Burger", "Chicken Burger", "Beef Burger", "Cheese Burger",
		"Chicken Salad Burger", "Egg Cheese Burger", "Classic Burger", "Bacon Cheese Burger",
		"Mushroom Burger", "Spicy Chicken Burger", "Fish Burger", "Hawaiian Burger",
		"Avocado Chicken Burger", "Breakfast Burger", "Sausage Burger", "Veggie Burger"
	};

	/// <summary>
	/// Sandwich recipes by dish id (ingredient ids as in ShopScript.ItemsName2).
	/// </summary>
	static readonly int[][] SandwichRecipes = new int[][] {
		new int[] { 0, 1, 2 },
		new int[] { 0, 1, 3, 5 },
		new int[] { 0, 1, 4, 6 },
		new int[] { 0, 1, 6, 7, 8 },
		new int[] { 0, 1, 3, 9 },
		new int[] { 0, 1, 2, 10 },
		new int[] { 0, 1, 5, 11 },
		new int[] { 0, 1, 12, 13 },
		new int[] { 0, 1, 7, 14, 15 },
		new int[] { 0, 1, 4, 16 },
		new int[] { 0, 1, 3, 17 },
		new int[] { 0, 1, 5, 11, 18 },
		new int[] { 0, 1, 19, 20 },
		new int[] { 0, 1, 4, 5, 10 },
		new int[] { 0, 1, 12, 17 },
		new int[] { 0, 1, 6, 16, 19 }
	};

	static readonly string[] SandwichNames = new string[] {
		"Egg Sandwich", "Chicken Cheese Sandwich", "Turkey Sandwich", "Salad Sandwich",
		"Crunchy Chicken Sandwich", "Egg Bacon Sandwich", "Salami Sandwich", "Tuna Sandwich",
		"Veggie Delight", "Turkey Spinach Sandwich", "Chicken Mayo Sandwich", "Spicy Salami Sandwich",
		"Salmon Avocado Sandwich", "Club Sandwich", "Tuna Mayo Sandwich", "Green Sandwich"
	};

	#endregion

	/// <summary>
	/// Seconds left until the next heart; only meaningful below 10 hearts.
	/// </summary>
	static double heartTimeLeft;

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
		// A new start: every static goes back to its stored value or its default, as in a fresh
		// process.
		SetDefaults ();
		LoadSavedValues ();
		// Several scripts read these keys without a default, so they are stored from the start.
		PlayerPrefs.SetInt ("Total_Cash", TotalCash);
		PlayerPrefs.SetInt ("HeartGiftedForFirstTime", HeartGiftedForFirstTime);
		SaveHeart ();
	}

	void Start ()
	{
		// The time spent away counts towards the hearts, once per start.
		PassHeartTime (TimeRewardSave.DifferenceSecondInt);
	}

	void Update ()
	{
		PassHeartTime (Time.unscaledDeltaTime);
	}

	void OnApplicationPause (bool pauseStatus)
	{
		if (pauseStatus) {
			SaveHeart ();
		}
	}

	void OnApplicationQuit ()
	{
		SaveHeart ();
	}

	#region Defaults and loading

	static void SetDefaults ()
	{
		LevelNo = 1;
		ModeNumber = 1;
		LevelArray = new int[TotalDays];
		LevelArray [0] = 1;
		LevelArray2 = new int[TotalDays];
		LevelArray2 [0] = 1;
		StarsObtained = new int[TotalDays];
		StarsObtained2 = new int[TotalDays];
		FoodItemsName = (string[])BurgerNames.Clone ();
		FoodItemsName2 = (string[])SandwichNames.Clone ();

		DayTargetCompleted = false;
		OnTimeCompleted = false;
		AllCustomerServed = false;
		customer_Served_Count = 0;
		ServeCustomerWithoutAnyLose = 0;
		level_collected_cash = 0;
		level_expenses_cash = 0;
		level_tip_price = 0;
		AnyActionPerformForEnergy = 0;
		WhichDeliveryPerform = -1;
		isFreeDeliveryInProgress = false;
		isOnceUpdateTransaction = false;

		// The level-0 shop tables are the starting prices and capacities.
		FoodPrice = CopyOf (ShopScript.FoodPrice_0, TotalIngredients);
		FoodPrice2 = CopyOf (ShopScript.FoodPrice_02, TotalIngredients);
		TotalFoodTextValue = CopyOf (ShopScript.GivenPrice_0_LevelQuantityName, TotalIngredients + 1);
		TotalFoodTextValue2 = CopyOf (ShopScript.GivenPrice_0_LevelQuantityName2, TotalIngredients + 1);
		FoodTextValue = CopyOf (TotalFoodTextValue, TotalIngredients);
		FoodTextValue2 = CopyOf (TotalFoodTextValue2, TotalIngredients);
		FoodLockValue = new int[TotalIngredients];
		FoodLockValue2 = new int[TotalIngredients];
		UpgradeLevelQuantityName = new int[TotalIngredients];
		UpgradeLevelQuantityName2 = new int[TotalIngredients];
		UpgradeLevelQuantityNameCopy = new int[TotalIngredients];
		UpgradeLevelQuantityNameCopy2 = new int[TotalIngredients];
		ItemReffiledNotWork = 0;
		ItemReffiledNotWork2 = 0;

		TotalCash = 100;
		heart = MaximumHeart;
		heartTimeLeft = 0;
		EnergyRefilledNotWork = 0;
		HeartGiftedForFirstTime = 0;

		TotalCandy = 5;
		TotalMaximumCandy = 25;
		CandyRefilledNotWork = 0;
		CandyUpgradeValue = 0;
		CandyValueArray = new int[] { 5, 6, 7, 8, 9, 10, 12 };
		CandyUpgradeArray = new int[] { 0, 100, 250, 500, 1000, 2000, 4000 };
		TimerOn = 0;

		ValueArray = new int[31];
		AchiMentValueArray = new int[31];
		TimerForOneHour = "01h00m00s";
		MsTowait = 3600f;
		RmTowait = 3600f;

		level_tutorial_value = 0;
		second_level_tutorial_value = 0;
		third_level_tutorial_value = 0;
		fourth_level_tutorial_value = 0;
		fifth_level_tutorial_value = 0;

		ShopPromptAllOpenOrClosed = false;
		HomePageDisplayOrLevelPage = 0;
		OpenModeTwoPage = 0;
		AutomaticallyShowRateUs = false;
		showGift = false;
		FileExistsWantToLoad = 0;

		// Day 1 of mode 1 until a day is chosen; its ingredients start unlocked in both modes.
		SetDay (1, 1);
		UnlockIngredients (FoodLockValue, BurgerRecipes, MakingProductId);
		UnlockIngredients (FoodLockValue2, SandwichRecipes, DishesOfDay (2, 1));
	}

	/// <summary>
	/// Reads every key the scripts write, under the key they use.
	/// </summary>
	static void LoadSavedValues ()
	{
		LevelArray = LoadIntArray ("LevelArray", LevelArray);
		LevelArray2 = LoadIntArray ("LevelArray2", LevelArray2);
		StarsObtained = LoadIntArray ("StarsObtained", StarsObtained);
		StarsObtained2 = LoadIntArray ("StarsObtained2", StarsObtained2);
		FoodTextValue = LoadIntArray ("FoodTextValue", FoodTextValue);
		FoodTextValue2 = LoadIntArray ("FoodTextValue2", FoodTextValue2);
		TotalFoodTextValue = LoadIntArray ("TotalFoodTextValue", TotalFoodTextValue);
		TotalFoodTextValue2 = LoadIntArray ("TotalFoodTextValue2", TotalFoodTextValue2);
		FoodLockValue = LoadIntArray ("FoodLockValue", FoodLockValue);
		FoodLockValue2 = LoadIntArray ("FoodLockValue2", FoodLockValue2);
		FoodPrice = LoadIntArray ("FoodPrice", FoodPrice);
		FoodPrice2 = LoadIntArray ("FoodPrice2", FoodPrice2);
		UpgradeLevelQuantityName = LoadIntArray ("UpgradeLevelQuantityName", UpgradeLevelQuantityName);
		UpgradeLevelQuantityName2 = LoadIntArray ("UpgradeLevelQuantityName2", UpgradeLevelQuantityName2);
		UpgradeLevelQuantityNameCopy = LoadIntArray ("UpgradeLevelQuantityNameCopy", UpgradeLevelQuantityNameCopy);
		UpgradeLevelQuantityNameCopy2 = LoadIntArray ("UpgradeLevelQuantityNameCopy2", UpgradeLevelQuantityNameCopy2);
		ValueArray = LoadIntArray ("AchievementValueArray", ValueArray);
		AchiMentValueArray = LoadIntArray ("AchiMentValueArray", AchiMentValueArray);

		TotalCash = PlayerPrefs.GetInt ("Total_Cash", TotalCash);
		heart = PlayerPrefs.GetInt ("heart", heart);
		heartTimeLeft = PlayerPrefs.GetInt ("HeartTimeLeft", 0);
		EnergyRefilledNotWork = PlayerPrefs.GetInt ("EnergyRefilledNotWork", EnergyRefilledNotWork);
		HeartGiftedForFirstTime = PlayerPrefs.GetInt ("HeartGiftedForFirstTime", HeartGiftedForFirstTime);
		ItemReffiledNotWork = PlayerPrefs.GetInt ("ItemReffiledNotWork", ItemReffiledNotWork);
		ItemReffiledNotWork2 = PlayerPrefs.GetInt ("ItemReffiledNotWork2", ItemReffiledNotWork2);
		TotalCandy = PlayerPrefs.GetInt ("TotalCandy", TotalCandy);
		CandyRefilledNotWork = PlayerPrefs.GetInt ("CandyRefilledNotWork", CandyRefilledNotWork);
		CandyUpgradeValue = PlayerPrefs.GetInt ("CandyUpgradeValue", CandyUpgradeValue);
		TimerOn = PlayerPrefs.GetInt ("TimerOn", TimerOn);
		level_tutorial_value = PlayerPrefs.GetInt ("level_tutorial_value", level_tutorial_value);
		second_level_tutorial_value = PlayerPrefs.GetInt ("second_level_tutorial_value", second_level_tutorial_value);
		third_level_tutorial_value = PlayerPrefs.GetInt ("third_level_tutorial_value", third_level_tutorial_value);
		fourth_level_tutorial_value = PlayerPrefs.GetInt ("fourth_level_tutorial_value", fourth_level_tutorial_value);
		fifth_level_tutorial_value = PlayerPrefs.GetInt ("fifth_level_tutorial_value", fifth_level_tutorial_value);
		if (PlayerPrefs.GetInt ("ModeTwoUnlocked") == 1) {
			OpenModeTwoPage = 1;
		}

		if (heart == 0 && HeartGiftedForFirstTime == 0) {
			HeartGiftedForFirstTime = 6;
		}
		if (heart < MaximumHeart && heartTimeLeft <= 0) {
			heartTimeLeft = HeartInterval;
		}
		UpdateLifeText ();

		// The saved game is offered only when it holds more progress than the current one.
		if (SavedProgress () > Progress (LevelArray, LevelArray2, StarsObtained, StarsObtained2)) {
			FileExistsWantToLoad = 1;
		}
	}

	/// <summary>
	/// The stored array when the key exists, else the defaults.
	/// </summary>
	static int[] LoadIntArray (string key, int[] defaults)
	{
		if (!PlayerPrefs.HasKey (key)) {
			return defaults;
		}
		return PlayerPrefsX.GetIntArray (key);
	}

	/// <summary>
	/// A copy of the first length entries, so the shop's tables are not changed through these arrays.
	/// </summary>
	static int[] CopyOf (int[] source, int length)
	{
		int[] copy = new int[length];
		Array.Copy (source, copy, length);
		return copy;
	}

	#endregion

	#region Day data

	public static void FetchLevelData (int levelNo)
	{
		SetDay (1, levelNo);
		if (UnlockIngredients (FoodLockValue, BurgerRecipes, MakingProductId) || !PlayerPrefs.HasKey ("FoodLockValue")) {
			PlayerPrefsX.SetIntArray ("FoodLockValue", FoodLockValue);
		}
	}

	public static void FetchLevelData2 (int levelNo)
	{
		SetDay (2, levelNo);
		if (UnlockIngredients (FoodLockValue2, SandwichRecipes, MakingProductId) || !PlayerPrefs.HasKey ("FoodLockValue2")) {
			PlayerPrefsX.SetIntArray ("FoodLockValue2", FoodLockValue2);
		}
	}

	/// <summary>
	/// Fills the day fields for day levelNo of a mode. The day brings more dishes and customers
	/// as it grows; the target is three fifths of what the customers pay when each orders the
	/// cheapest dish of the day, and the time gives every customer nine seconds plus the
	/// preparation time, after a minute to start.
	/// </summary>
	static void SetDay (int mode, int levelNo)
	{
		int day = Mathf.Clamp (levelNo, 1, TotalDays);
		int[][] recipes = (mode == 1) ? BurgerRecipes : SandwichRecipes;

		MenuMaterialProductId = recipes;
		MakingProductId = DishesOfDay (mode, day);
		level_Total_Customers = CustomersOfDay (mode, day);
		level_Introduce_Items = (day > 1 && DishCount (mode, day) > DishCount (mode, day - 1)) ? DishCount (mode, day) - 1 : -1;

		int cheapestDish = int.MaxValue;
		for (int i = 0; i < MakingProductId.Count; i++) {
			cheapestDish = Math.Min (cheapestDish, DishPay (mode, recipes [MakingProductId [i]]));
		}
		level_Target_Money = level_Total_Customers * cheapestDish * 3 / 5;

		int prepareTime = (mode == 1) ? ShopScript.GivenPrice_0_LevelQuantityName [TotalIngredients] : ShopScript.GivenPrice_0_LevelQuantityName2 [TotalIngredients];
		int seconds = 60 + level_Total_Customers * (9 + prepareTime);
		level_Time_Min = seconds / 60;
		level_Time_Sec = seconds % 60;
	}

	/// <summary>
	/// Mode 1 adds a dish every third day (day 3 brings the second), mode 2 starts with two; 16 at
	/// most.
	/// </summary>
	static int DishCount (int mode, int day)
	{
		if (mode == 1) {
			return Math.Min (BurgerRecipes.Length, 1 + day / 3);
		}
		return Math.Min (SandwichRecipes.Length, 2 + (day - 1) / 3);
	}

	static List<int> DishesOfDay (int mode, int day)
	{
		List<int> dishes = new List<int> ();
		for (int i = 0; i < DishCount (mode, day); i++) {
			dishes.Add (i);
		}
		return dishes;
	}

	/// <summary>
	/// Mode 1: 2 customers on the tutorial day, then 3 growing by one every third day (24 on day
	/// 66). Mode 2: 4 growing by one every third day (25 on day 66).
	/// </summary>
	static int CustomersOfDay (int mode, int day)
	{
		if (mode == 1) {
			return (day == 1) ? 2 : 3 + (day - 2) / 3;
		}
		return 4 + (day - 1) / 3;
	}

	/// <summary>
	/// What a customer pays for a dish at the mode's starting prices: the ingredients plus a
	/// quarter, rounded up.
	/// </summary>
	static int DishPay (int mode, int[] recipe)
	{
		int cost = 0;
		for (int i = 0; i < recipe.Length; i++) {
			cost += (mode == 2) ? ShopScript.FoodPrice_02 [recipe [i]] : ShopScript.FoodPrice_0 [recipe [i]];
		}
		return Mathf.CeilToInt (cost * 0.25f + cost);
	}

	/// <summary>
	/// Unlocks every ingredient the dishes need; true when something new was unlocked.
	/// </summary>
	static bool UnlockIngredients (int[] lockValue, int[][] recipes, List<int> dishes)
	{
		bool unlocked = false;
		for (int i = 0; i < dishes.Count; i++) {
			int[] recipe = recipes [dishes [i]];
			for (int j = 0; j < recipe.Length; j++) {
				if (lockValue [recipe [j]] != 1) {
					lockValue [recipe [j]] = 1;
					unlocked = true;
				}
			}
		}
		return unlocked;
	}

	#endregion

	#region Hearts

	public static void AddHeart (int delta)
	{
		int before = heart;
		heart = Mathf.Clamp (heart + delta, 0, MaximumHeart);
		if (heart >= MaximumHeart) {
			heartTimeLeft = 0;
		} else if (before >= MaximumHeart || heartTimeLeft <= 0) {
			heartTimeLeft = HeartInterval;
		}
		// The first time the hearts run out the one-time gift becomes due.
		if (heart == 0 && HeartGiftedForFirstTime == 0) {
			HeartGiftedForFirstTime = 6;
			PlayerPrefs.SetInt ("HeartGiftedForFirstTime", HeartGiftedForFirstTime);
		}
		SaveHeart ();
		UpdateLifeText ();
	}

	/// <summary>
	/// Runs the heart clock on by the given seconds: below 10 hearts one heart comes back every
	/// HeartInterval seconds.
	/// </summary>
	static void PassHeartTime (double seconds)
	{
		if (heart >= MaximumHeart) {
			heartTimeLeft = 0;
		} else {
			if (heartTimeLeft <= 0) {
				heartTimeLeft = HeartInterval;
			}
			heartTimeLeft -= seconds;
			bool gained = false;
			// A small margin keeps the fixed frame step from missing the interval by a rounding.
			while (heart < MaximumHeart && heartTimeLeft <= 0.0001) {
				heart++;
				heartTimeLeft += HeartInterval;
				gained = true;
			}
			if (heart >= MaximumHeart) {
				heartTimeLeft = 0;
			}
			if (gained) {
				SaveHeart ();
			}
		}
		UpdateLifeText ();
	}

	static void SaveHeart ()
	{
		PlayerPrefs.SetInt ("heart", heart);
		// Whole seconds, rounded up.
		PlayerPrefs.SetInt ("HeartTimeLeft", (int)Math.Ceiling (heartTimeLeft - 0.0001));
	}

	static void UpdateLifeText ()
	{
		if (heart >= MaximumHeart) {
			lbTimeLife = "Full";
		} else {
			int secondsLeft = Math.Max (0, (int)Math.Ceiling (heartTimeLeft - 0.0001));
			lbTimeLife = String.Format ("{0:00}:{1:00}", secondsLeft / 60, secondsLeft % 60);
		}
	}

	#endregion

	#region Saved game

	/// <summary>
	/// Keys of the progress snapshot: whole numbers, then int arrays.
	/// </summary>
	static readonly string[] SavedIntKeys = new string[] {
		"Total_Cash", "heart", "TotalCandy", "CandyUpgradeValue", "level_tutorial_value", "second_level_tutorial_value",
		"third_level_tutorial_value", "fourth_level_tutorial_value", "fifth_level_tutorial_value"
	};
	static readonly string[] SavedArrayKeys = new string[] {
		"LevelArray", "LevelArray2", "StarsObtained", "StarsObtained2", "FoodTextValue", "FoodTextValue2",
		"TotalFoodTextValue", "TotalFoodTextValue2", "FoodLockValue", "FoodLockValue2", "FoodPrice", "FoodPrice2",
		"UpgradeLevelQuantityName", "UpgradeLevelQuantityName2", "AchievementValueArray", "AchiMentValueArray"
	};

	/// <summary>
	/// Saves the progress snapshot (days, stars, coins, hearts, stock, upgrades, achievements and
	/// tutorial flags) to the saved game's file, one "key=n,n,..." line a key.
	/// </summary>
	public void SaveGameInPlaying ()
	{
		int[] ints = new int[] {
			TotalCash, heart, TotalCandy, CandyUpgradeValue, level_tutorial_value, second_level_tutorial_value,
			third_level_tutorial_value, fourth_level_tutorial_value, fifth_level_tutorial_value
		};
		int[][] arrays = new int[][] {
			LevelArray, LevelArray2, StarsObtained, StarsObtained2, FoodTextValue, FoodTextValue2,
			TotalFoodTextValue, TotalFoodTextValue2, FoodLockValue, FoodLockValue2, FoodPrice, FoodPrice2,
			UpgradeLevelQuantityName, UpgradeLevelQuantityName2, ValueArray, AchiMentValueArray
		};
		List<string> lines = new List<string> ();
		for (int i = 0; i < SavedIntKeys.Length; i++) {
			lines.Add (SavedIntKeys [i] + "=" + ints [i]);
		}
		for (int i = 0; i < SavedArrayKeys.Length; i++) {
			lines.Add (SavedArrayKeys [i] + "=" + String.Join (",", arrays [i]));
		}
		File.WriteAllLines (SavedGameFile (), lines);
	}

	/// <summary>
	/// Puts the saved game's progress back as the current progress and reloads it. Reached by message
	/// (SendMessage "LoadSavedGame" to "Engine") when the player accepts the saved-game offer.
	/// </summary>
	void LoadSavedGame ()
	{
		Dictionary<string, int[]> saved = ReadSavedGame ();
		if (saved == null) {
			return;
		}
		for (int i = 0; i < SavedIntKeys.Length; i++) {
			PlayerPrefs.SetInt (SavedIntKeys [i], saved [SavedIntKeys [i]] [0]);
		}
		for (int i = 0; i < SavedArrayKeys.Length; i++) {
			PlayerPrefsX.SetIntArray (SavedArrayKeys [i], saved [SavedArrayKeys [i]]);
		}
		PlayerPrefs.Save ();
		int offer = FileExistsWantToLoad;
		int mode = ModeNumber;
		double timeLeft = heartTimeLeft;
		SetDefaults ();
		LoadSavedValues ();
		ModeNumber = mode;
		FileExistsWantToLoad = offer;
		// The heart clock keeps running where it was.
		if (heart < MaximumHeart && timeLeft > 0) {
			heartTimeLeft = timeLeft;
		}
		SaveHeart ();
		UpdateLifeText ();
	}

	static string SavedGameFile ()
	{
		return Path.Combine (Application.persistentDataPath, SavedGameFileName);
	}

	/// <summary>
	/// The saved game's numbers by key, or null when there is no saved game.
	/// </summary>
	static Dictionary<string, int[]> ReadSavedGame ()
	{
		string file = SavedGameFile ();
		if (!File.Exists (file)) {
			return null;
		}
		Dictionary<string, int[]> saved = new Dictionary<string, int[]> ();
		foreach (string line in File.ReadAllLines (file)) {
			string[] parts = line.Split ('=');
			saved [parts [0]] = Array.ConvertAll (parts [1].Split (','), Int32.Parse);
		}
		return saved;
	}

	/// <summary>
	/// Days unlocked plus stars earned in both modes.
	/// </summary>
	static int Progress (params int[][] arrays)
	{
		int progress = 0;
		for (int i = 0; i < arrays.Length; i++) {
			for (int j = 0; j < arrays [i].Length; j++) {
				progress += arrays [i] [j];
			}
		}
		return progress;
	}

	/// <summary>
	/// The saved game's progress, 0 when there is none.
	/// </summary>
	static int SavedProgress ()
	{
		Dictionary<string, int[]> saved = ReadSavedGame ();
		if (saved == null) {
			return 0;
		}
		return Progress (saved ["LevelArray"], saved ["LevelArray2"], saved ["StarsObtained"], saved ["StarsObtained2"]);
	}

	#endregion
}
