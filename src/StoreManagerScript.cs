/*
 * Grants in-game rewards for Google Play in-app products and keeps them in step with the store's
 * ownership state, keeping everything in PlayerPrefs. Start builds parallel 20-entry tables of
 * product ids, reward amounts and display prices, initializes GoogleIAB, and starts a coroutine
 * that queries the store inventory after a delay. Each frame, Update runs a small queue:
 * CheckPurchasedID moves one id from a numbered "ProductID_…" key into the single "ProductID" key,
 * and on a later frame CheckResponse reads it and SetPurchaseID grants the matching reward,
 * guarded by a per-product marker key. A separate reconcile pass reads a 0/1/2 state stored under
 * each product id, grants owned items, and revokes non-consumables left at 0, with helpers that
 * raise all food upgrade levels to 3 or restore them from a saved snapshot. Results reach other
 * code through LevelDataManager fields and public static flags, and SetPurchaseID raises its
 * menu-update flags only when the loaded scene is not "Engine".
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Unity calls Start once and then Update every frame on this MonoBehaviour. The grants it makes
/// live in PlayerPrefs keys and in LevelDataManager, and the static fields below are shared by
/// every instance of the class.
/// </summary>
public class StoreManagerScript : MonoBehaviour
{
//Product ID With Custom Method Start

	private string PurchaseId = "NA";		

//Product ID With Custom Method End
//******************************************************UPDATING TRANSACTION METHOD ******************************************

	//FOR UPDATING MENU WHEN TRANSACTION HAPPEN FOR ONE TIME PAID ITEMS ONLY
	public static bool isEnergyUpdateValueOneTime = false;
	//FOR UPDATING MENU WHEN TRANSACTION HAPPEN FOR LIMITED TIME PAID ITEMS ONLY
	public static bool isEnergyUpdateValueLimitedTime = false;
	//FOR UPDATING MENU WHEN TRANSACTION HAPPEN FOR PERMANENT TIME PAID ITEMS ONLY
	public static bool isEnergyUpdateValuePermanently = false;
	/// <summary>
	/// Raised together with ClosePromptInHomeScript when the candy product is granted outside the
	/// "Engine" scene. Like the other menu-update flags around it, this class only ever sets it to
	/// true.
	/// </summary>
	public static bool isCandyUpdateValuePermanently = false;
	//FOR UPDATING MENU WHEN TRANSACTION HAPPEN FOR UPDATE ALL THE ITEMS TO THE MAXIMUM LEVEL ONLY
	public static bool isFoodUpdateValueMaxLevel = false;
	/// <summary>
	/// Mode-two counterpart of isFoodUpdateValueMaxLevel, raised after AllFoodUpgraded2 has run in
	/// SetPurchaseID.
	/// </summary>
	public static bool isFoodUpdateValueMaxLevel2 = false;
	//FOR UPDATING MENU WHEN TRANSACTION HAPPEN FOR UPDATE ALL THE FOOD ITEMS ENERGY FOR PERMANENT TIME ONLY
	public static bool isFoodUpdateValuePermanently = false;
	/// <summary>
	/// Mode-two counterpart of isFoodUpdateValuePermanently, raised after the mode-two unlimited
	/// food grant fills FoodTextValue2.
	/// </summary>
	public static bool isFoodUpdateValuePermanently2 = false;
	//FOR UPDATING MENU WHEN TRANSACTION HAPPEN FOR UPDATE ALL THE ITEMS ENERGY FOR PURCHASED TIME ONLY
	public static bool isFoodUpdateValueLimitedTime = false;
	/// <summary>
	/// Mode-two counterpart of isFoodUpdateValueLimitedTime, raised after the mode-two limited food
	/// grant fills FoodTextValue2.
	/// </summary>
	public static bool isFoodUpdateValueLimitedTime2 = false;
	//FOR FREEZING THE TIME
	public static bool isInstantFreezeTimerActive = false;
	public static bool isDoubleTipInAllLevelsActive = false;
	public static bool isTimeBoosterInAllLevelsActive = false;
	/// <summary>
	/// Set when the mode-two unlock is granted outside the "Engine" scene. This class only ever
	/// sets it to true.
	/// </summary>
	public static bool isModeUnlockUpdateValue = false;
//******************************************************FINISHING TRANSACTION METHOD *****************************************	

//******************************************************USED FOR AUTOMATIC VERIFICATION METHOD *******************************	
	public static bool isOnceUpdateValue = false;

	/// <summary>
	/// Product ids in a fixed order. Index i pairs with ItemsPrice[i], with the i-th branch of
	/// SetPurchaseID and of the reconcile pass, and with the default GoogleItems and GooglePrice
	/// entries. Reordering one table means reordering all of them.
	/// </summary>
	public string[] ItemsData;    //FOR PUSHING THE ALL PACKAGED NAMES
	/// <summary>
	/// Per-product amounts, 20 entries like ItemsData. For the first six products the amount is the
	/// number of coins added to "Total_Cash". For the rest it is only the value stored in the
	/// product's marker key, and the grant checks whether that key is present, not what it holds.
	/// </summary>
	public static int[] ItemsPrice;    //FOR PUSHING THE ALL PACKAGED PRICES NAMES
	public static int ActualCash;
	/// <summary>
	/// Filled by GettingPriceFromGooglePlay: entry i gets the store price whose id matches
	/// ItemsData[i]. The array then becomes GooglePrice.
	/// </summary>
	string[] PriceIndex;
	/// <summary>
	/// Display prices. Start fills fallback values in product order, and GettingPriceFromGooglePlay
	/// replaces them with prices read from the "PRICE_n" keys.
	/// </summary>
	public static string[] GooglePrice;
	/// <summary>
	/// Product ids paired by index with GooglePrice. Entries are overwritten with the id read from
	/// each "PRICE_n" value, which lets prices be matched to products by name rather than by
	/// position.
	/// </summary>
	string[] GoogleItems;
	/// <summary>
	/// Set alongside the permanent energy and candy grants when the scene is not "Engine".
	/// </summary>
	public static bool ClosePromptInHomeScript = false;
	/// <summary>
	/// Holds the last value passed to PurchaseCount.
	/// </summary>
	int val_pc;
		
//******************************************************FINISHING USED FOR AUTOMATIC VERIFICATION METHOD *********************
	void Start()
	{
		

		// Twenty product ids. The same ids in the same order appear again as the default
		// GoogleItems and as the inventory query in WaitForInit.
		ItemsData = new[]{

						  "cooking.express.my.restaurant.fivethousandcoins",
						  "cooking.express.my.restaurant.fourteenthousandcoins",
						  "cooking.express.my.restaurant.thirtyfivethousandcoins",
						  "cooking.express.my.restaurant.nintythousandcoins",

						  "cooking.express.my.restaurant.twolaccoins",
						  "cooking.express.my.restaurant.fivelaccoins",

						  "cooking.express.my.restaurant.energyunlimited",
						  "cooking.express.my.restaurant.getenergyforseven",

						  "cooking.express.my.restaurant.foodunlimited",

						  "cooking.express.my.restaurant.maximumfood",

						  "cooking.express.my.restaurant.instantrefillenergy",

						  "cooking.express.my.restaurant.fullupgrade",
						  "cooking.express.my.restaurant.instantfreez",
						  "cooking.express.my.restaurant.doubletip",
						  "cooking.express.my.restaurant.timebooster",


						  "cooking.express.my.restaurant.fullmode2upgrade",
						  "cooking.express.my.restaurant.maximummode2food",
						  "cooking.express.my.restaurant.foodmode2unlimited",

						  "cooking.express.my.restaurant.unlockmode2",

						  "cooking.express.my.restaurant.candyunlimited",
		};
		// Amounts in ItemsData order. For example, index 0 credits 5000 coins and index 5 credits
		// 500000.
		ItemsPrice = new int[]{ 5000,              14000,                        35000,                            90000,
							  200000,                       500000,
							  1000,                               7,
							  1000,
							  7,
							  10,
							  1000,                              1,         1,         30,
							  1000,
							  0,
							  0,
							  0,
							  1000,

		};

		// Gives PriceIndex one slot per product for the price mapping. The GooglePrice array made
		// on the next line is replaced by the literal further down.
		PriceIndex = new string[ItemsData.Length];
		GooglePrice = new string[ItemsData.Length];		
		// Default ids for price matching, the same in content and order as ItemsData. Until a
		// stored price is read, GooglePrice[i] is therefore the fallback price of ItemsData[i].
		GoogleItems = new[]{
						   "cooking.express.my.restaurant.fivethousandcoins",
						   "cooking.express.my.restaurant.fourteenthousandcoins", 
						   "cooking.express.my.restaurant.thirtyfivethousandcoins",
						   "cooking.express.my.restaurant.nintythousandcoins",		
						   
						   "cooking.express.my.restaurant.twolaccoins",
						   "cooking.express.my.restaurant.fivelaccoins",		
						   
						   "cooking.express.my.restaurant.energyunlimited",
						   "cooking.express.my.restaurant.getenergyforseven",	
						   
						   "cooking.express.my.restaurant.foodunlimited",
		
						   "cooking.express.my.restaurant.maximumfood",			
						   						   						   
						   "cooking.express.my.restaurant.instantrefillenergy",
						   
						   "cooking.express.my.restaurant.fullupgrade",
						   "cooking.express.my.restaurant.instantfreez", 
						    "cooking.express.my.restaurant.doubletip",
						"cooking.express.my.restaurant.timebooster",							   
						   
						   "cooking.express.my.restaurant.fullmode2upgrade",	
						   "cooking.express.my.restaurant.maximummode2food",
						   		
						   "cooking.express.my.restaurant.foodmode2unlimited",		
						   
						   "cooking.express.my.restaurant.unlockmode2",
						   
						   "cooking.express.my.restaurant.candyunlimited",
						   


		};


		// Fallback display prices in product order. They are used until GettingPriceFromGooglePlay
		// overwrites them from the stored "PRICE_n" values.
		GooglePrice = new[]{
						    "$ 0.99",
						    "$ 1.99",
							"$ 2.99",
						    "$ 4.99",	

						    "$ 9.99",
						    "$ 14.99",	

						    "$ 2.99",
						    "$ 0.99",	

						    "$ 4.99",								   
						    "$ 1.49",	
						    "$ 0.15",
						    "$ 9.99",
						    "$ 0.15",
						    "$ 1.99",		
						    "$ 1.99",
						    "$ 9.99",
						    "$ 1.99",
						    "$ 1.99",
						    "$ 1.99",		
						    "$ 5.99",


		};

		string key = "your public key from the Android developer portal here";
		key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";				   
		// Billing is initialized here, and the inventory query runs later in the WaitForInit
		// coroutine rather than directly after init.
		GoogleIAB.init(key);		
		StartCoroutine("WaitForInit");

		// The three booster flags are not stored as such. They are rebuilt from their marker keys
		// on every start, so a grant carries over restarts for as long as its marker key remains.
		if(PlayerPrefs.HasKey("InstantFreezeTimer"))
		{
			isInstantFreezeTimerActive = true;
		}
		if(PlayerPrefs.HasKey("DoubleTipEarning"))
		{
			isDoubleTipInAllLevelsActive = true;
		}
		if(PlayerPrefs.HasKey("TimeBoosterThirty"))
		{
			isTimeBoosterInAllLevelsActive = true;
		}
	}


	/// <summary>
	/// Started by Start. It waits three seconds, asks GoogleIAB for the inventory of the 20 product
	/// ids, waits one more second, and logs whether subscriptions are supported. It waits on timers
	/// only and does not check that init has finished.
	/// </summary>
	IEnumerator WaitForInit()
	{
		yield return new WaitForSeconds(3);
		// The same 20 ids as ItemsData, in the same order.
		var skus = new[] {
			"cooking.express.my.restaurant.fivethousandcoins",
			"cooking.express.my.restaurant.fourteenthousandcoins", 
			"cooking.express.my.restaurant.thirtyfivethousandcoins",
			"cooking.express.my.restaurant.nintythousandcoins",		
			
			"cooking.express.my.restaurant.twolaccoins",
			"cooking.express.my.restaurant.fivelaccoins",		
			
			"cooking.express.my.restaurant.energyunlimited",
			"cooking.express.my.restaurant.getenergyforseven",	
			
			"cooking.express.my.restaurant.foodunlimited",

			"cooking.express.my.restaurant.maximumfood",			
			   						   
			"cooking.express.my.restaurant.instantrefillenergy",
			
			"cooking.express.my.restaurant.fullupgrade",
			"cooking.express.my.restaurant.instantfreez", 
			"cooking.express.my.restaurant.doubletip",
			"cooking.express.my.restaurant.timebooster",							   
			
			"cooking.express.my.restaurant.fullmode2upgrade",	
			"cooking.express.my.restaurant.maximummode2food",
			   		
			"cooking.express.my.restaurant.foodmode2unlimited",		
			
			"cooking.express.my.restaurant.unlockmode2",
			
			"cooking.express.my.restaurant.candyunlimited",

		};
		

		GoogleIAB.queryInventory(skus);
		yield return new WaitForSeconds(1);
		// The subscription result is only logged and is not stored.
		LevelDataManager.Logger("subscriptions supported: " + GoogleIAB.areSubscriptionsSupported()); // return true or false to see if subscriptions are supported	

	}
	
	/// <summary>
	/// Runs the purchase queue once per frame. When no "ProductID" key is pending, CheckResponse
	/// returns false and is run a second time. CheckPurchasedID then moves the first occupied
	/// numbered slot into "ProductID", and on the next frame CheckResponse finds that key and
	/// grants it.
	/// </summary>
	void Update()
	{
//*****************************************CUSTOM PURCHASED CALL METHOD START**************

		if(!CheckResponse())
		{
			CheckResponse();
			// If the first slot holds the id in PurchaseId, the first call deletes it and returns
			// false. The second call then handles the next occupied slot, so up to two slots are
			// looked at in one frame.
			if (!CheckPurchasedID(PurchaseId))
			{
				CheckPurchasedID(PurchaseId);
			}
		}
//*****************************************CUSTOM PURCHASE CALL METHOD END *****************
	
	}	

//******************************************************CUSTOM METHOD START ***************
	
	bool CheckResponse()
	{
		// Returns true whenever a "ProductID" key exists, so Update skips the numbered slots on
		// that frame. PurchaseId starts as "NA" and is reset to "N.A." after a grant; neither
		// contains any product id, so SetPurchaseID matches nothing for them.
		if (PlayerPrefs.HasKey("ProductID"))
		{
			// The pending id is loaded into the PurchaseId field because SetPurchaseID reads the
			// field rather than taking an argument.
			PurchaseId = PlayerPrefs.GetString("ProductID");
			// When no product matches, the key is left as it is and the method still returns true
			// on every later frame while the key remains.
			if(SetPurchaseID())
			{
					LevelDataManager.Logger("hello..." + PurchaseId);
				
					// The key is deleted before CheckPurchasedID runs, so that method can write
					// the next queued id into "ProductID" without it being removed again.
					PlayerPrefs.DeleteKey("ProductID");
					// Passes the id just granted, so a slot holding the same id is dropped instead
					// of being queued for a second time.
					CheckPurchasedID(PurchaseId);
					
					// Resets to a value that matches no product, so the id just handled is not
					// compared as a live purchase again.
					PurchaseId = "N.A.";
					
					LevelDataManager.Logger("hello..." + PurchaseId);
			}	
			
			return true;
		}
		else
		{
			return false;		
		}	
	}


//********************USING FOR AUTO VERIFICATION ****************


	bool SetPurchaseID()
	{
		// Compares PurchaseId with ItemsData in index order and applies the first match. Contains
		// already covers Equals, so an incoming id with extra text around a product id still
		// matches. Each branch returns true even when the marker key already exists and nothing is
		// granted; false means no product matched. Example:
		// "cooking.express.my.restaurant.fivethousandcoins" with "Total_Cash" at 1200 and no "1K"
		// key sets "1K" to 5000, sets "Total_Cash" to 6200, and consumes the product.
		LevelDataManager.Logger("PurchaseId is...." + PurchaseId);
		if (PurchaseId.Contains(ItemsData[0]) || PurchaseId.Equals(ItemsData[0]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[0]..." + ItemsData[0]);
			// The marker key limits the credit to one time: while "1K" exists, a second delivery
			// of this id returns true without adding coins.
			if(!PlayerPrefs.HasKey("1K"))
			{
				PlayerPrefs.SetInt("1K",ItemsPrice[0]);
				// Coins go only into the stored "Total_Cash". LevelDataManager.TotalCash in memory
				// is not changed here, unlike in the reconcile pass.
				PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + PlayerPrefs.GetInt("1K"));				
				// Coin packs are consumed right after crediting, which lets the store offer the
				// same pack again.
				GoogleIAB.consumeProduct(ItemsData[0]);	
				// The refresh flag is raised only when the loaded scene is not the one named
				// "Engine"; the coins are credited in either case.
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}	
		else if (PurchaseId.Contains(ItemsData[1]) || PurchaseId.Equals(ItemsData[1]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[1]..." + ItemsData[1]);
			// Same pattern as index 0, with the marker key "2K" and 14000 coins.
			if(!PlayerPrefs.HasKey("2K"))
			{
				PlayerPrefs.SetInt("2K",ItemsPrice[1]);
				PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + PlayerPrefs.GetInt("2K"));
				GoogleIAB.consumeProduct(ItemsData[1]);
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}	
		else if (PurchaseId.Contains(ItemsData[2]) || PurchaseId.Equals(ItemsData[2]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[2]..." + ItemsData[2]);
			// Same pattern, with the marker key "3K" and 35000 coins.
			if(!PlayerPrefs.HasKey("3K"))
			{
				PlayerPrefs.SetInt("3K",ItemsPrice[2]);
				PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + PlayerPrefs.GetInt("3K"));
				GoogleIAB.consumeProduct(ItemsData[2]);
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}		
		
		else if (PurchaseId.Contains(ItemsData[3]) || PurchaseId.Equals(ItemsData[3]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[3]..." + ItemsData[3]);
			// Same pattern, with the marker key "4K" and 90000 coins.
			if(!PlayerPrefs.HasKey("4K"))
			{
				PlayerPrefs.SetInt("4K",ItemsPrice[3]);
				PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + PlayerPrefs.GetInt("4K"));
				GoogleIAB.consumeProduct(ItemsData[3]);
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}	
		
		else if (PurchaseId.Contains(ItemsData[4]) || PurchaseId.Equals(ItemsData[4]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[2]..." + ItemsData[2]);
			// The marker for this 200000-coin pack is "20K", and the next pack uses "50K". These
			// are only key names and are never read as amounts; the credit is always ItemsPrice[4]
			// or ItemsPrice[5].
			if(!PlayerPrefs.HasKey("20K"))
			{
				PlayerPrefs.SetInt("20K",ItemsPrice[4]);
				PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + PlayerPrefs.GetInt("20K"));
				GoogleIAB.consumeProduct(ItemsData[4]);
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}	
		
		else if (PurchaseId.Contains(ItemsData[5]) || PurchaseId.Equals(ItemsData[5]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[2]..." + ItemsData[2]);
			// Last coin pack. Like the others, it is credited to "Total_Cash" and consumed under
			// its own marker key.
			if(!PlayerPrefs.HasKey("50K"))
			{			
				PlayerPrefs.SetInt("50K",ItemsPrice[5]);
				PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + PlayerPrefs.GetInt("50K"));
				GoogleIAB.consumeProduct(ItemsData[5]);
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}
		
		else if (PurchaseId.Contains(ItemsData[6]) || PurchaseId.Equals(ItemsData[6]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[2]..." + ItemsData[2]);
			// Permanent energy sets its marker key, writes EnergyRefilledNotWork = 1 to
			// LevelDataManager and to PlayerPrefs, and adds ten hearts. Unlike the coin packs and
			// the instant refill, this product is not consumed.
			if(!PlayerPrefs.HasKey("EnergyUnlimited"))
			{
				PlayerPrefs.SetInt("EnergyUnlimited", ItemsPrice[6]);
				// In this class the value is 1 for this product, 2 for the limited energy product,
				// and 0 after the reconcile pass revokes either one.
				LevelDataManager.EnergyRefilledNotWork = 1;
				PlayerPrefs.SetInt("EnergyRefilledNotWork", LevelDataManager.EnergyRefilledNotWork);
				LevelDataManager.Logger("EnergyRefilledNotWork in purchase 6 " + LevelDataManager.EnergyRefilledNotWork);
				LevelDataManager.AddHeart(10);			
				#region USING UPDATE TRANSACTION
				if(Application.loadedLevelName != "Engine")
				{	
					// Also raises ClosePromptInHomeScript, as the candy grant does.
					isEnergyUpdateValuePermanently = true;
					ClosePromptInHomeScript = true;
				}
				#endregion
			}
			return true;
		}
		
		else if (PurchaseId.Contains(ItemsData[7]) || PurchaseId.Equals(ItemsData[7]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[2]..." + ItemsData[2]);
			if(!PlayerPrefs.HasKey("GetEnergyUnlimitedForSeven"))
			{					
				PlayerPrefs.SetInt("GetEnergyUnlimitedForSeven", ItemsPrice[7]);
				// The in-memory value is set to 2 every time, but the stored value is written only
				// when the key is missing or holds 0. Example: with a stored 1 from permanent
				// energy, the stored value stays 1 while LevelDataManager.EnergyRefilledNotWork
				// now holds 2.
				LevelDataManager.EnergyRefilledNotWork = 2;
				if(PlayerPrefs.HasKey("EnergyRefilledNotWork"))
				{
					if(PlayerPrefs.GetInt("EnergyRefilledNotWork") == 0)
					{
						PlayerPrefs.SetInt("EnergyRefilledNotWork", LevelDataManager.EnergyRefilledNotWork);
					}
				}
				else
				{	
				PlayerPrefs.SetInt("EnergyRefilledNotWork", LevelDataManager.EnergyRefilledNotWork);
				}
				LevelDataManager.Logger("EnergyRefilledNotWork in purchase 7 " + LevelDataManager.EnergyRefilledNotWork);
				// Ten hearts are added as in the permanent energy branch, whatever happened to the
				// stored mode value.
				LevelDataManager.AddHeart(10);
				#region USING UPDATE TRANSACTION
				if(Application.loadedLevelName != "Engine")
				{
					isEnergyUpdateValueLimitedTime = true;		
				}
				#endregion
			
			}
			return true;
		}
		
		
		
		else if (PurchaseId.Contains(ItemsData[8]) || PurchaseId.Equals(ItemsData[8]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[2]..." + ItemsData[2]);
			// Unlimited food stores ItemReffiledNotWork = 1, then fills every food counter to its
			// total.
			if(!PlayerPrefs.HasKey("FoodUnlimited"))
			{
				PlayerPrefs.SetInt("FoodUnlimited",ItemsPrice[8]);
				LevelDataManager.ItemReffiledNotWork = 1;
				PlayerPrefs.SetInt("ItemReffiledNotWork", LevelDataManager.ItemReffiledNotWork);
				LevelDataManager.Logger("ItemReffiledNotWork in purchase 8 " + LevelDataManager.ItemReffiledNotWork);						
				
				// Copies TotalFoodTextValue[i] into FoodTextValue[i] for each index of
				// FoodTextValue, so TotalFoodTextValue must be at least as long. The filled array
				// is then saved with PlayerPrefsX.
				for(int Index = 0; Index < LevelDataManager.FoodTextValue.Length; Index++)
				{
					LevelDataManager.FoodTextValue[Index] = LevelDataManager.TotalFoodTextValue[Index];
				}
				PlayerPrefsX.SetIntArray("FoodTextValue",LevelDataManager.FoodTextValue);
				#region USING UPDATE TRANSACTION
				if(Application.loadedLevelName != "Engine")
				{	
					isFoodUpdateValuePermanently = true;
					// Outside "Engine", LevelDataManager.isOnceUpdateTransaction is raised along
					// with this class's own flag.
					LevelDataManager.isOnceUpdateTransaction = true;
				}
				#endregion
				
			}
			return true;
		}
		
		
		else if (PurchaseId.Contains(ItemsData[9]) || PurchaseId.Equals(ItemsData[9]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[2]..." + ItemsData[2]);
			if(!PlayerPrefs.HasKey("MaximumFoodUnlimitedForSeven"))
			{	
				PlayerPrefs.SetInt("MaximumFoodUnlimitedForSeven",ItemsPrice[9]);
				// Stores 2 for this product. Unlike the limited energy branch, it writes the value
				// without checking it first, so a stored 1 from unlimited food is replaced.
				LevelDataManager.ItemReffiledNotWork = 2;
				PlayerPrefs.SetInt("ItemReffiledNotWork", LevelDataManager.ItemReffiledNotWork);
				LevelDataManager.Logger("ItemReffiledNotWork in purchase 9 " + LevelDataManager.ItemReffiledNotWork);
				
				// Fills the food counters in the same way as the unlimited food branch.
				for(int Index = 0; Index < LevelDataManager.FoodTextValue.Length; Index++)
				{
					LevelDataManager.FoodTextValue[Index] = LevelDataManager.TotalFoodTextValue[Index];
				}
				PlayerPrefsX.SetIntArray("FoodTextValue",LevelDataManager.FoodTextValue);
				#region USING UPDATE TRANSACTION
				if(Application.loadedLevelName != "Engine")
				{
					isFoodUpdateValueLimitedTime = true;		
					LevelDataManager.isOnceUpdateTransaction = true;
				}
				#endregion
			}
			return true;			
		}
		
		
		
		else if (PurchaseId.Contains(ItemsData[10]) || PurchaseId.Equals(ItemsData[10]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[2]..." + ItemsData[2]);
			// Instant refill adds ten hearts and consumes the product. The marker key is still set
			// as in the other branches, so while "InstantRefillEnergy" exists a later delivery of
			// this id adds no hearts.
			if(!PlayerPrefs.HasKey("InstantRefillEnergy"))
			{
				PlayerPrefs.SetInt("InstantRefillEnergy",ItemsPrice[10]);
				LevelDataManager.AddHeart(10);
				GoogleIAB.consumeProduct(ItemsData[10]);
				
				LevelDataManager.Logger("PurchsedId " + PurchaseId);
				#region USING UPDATE TRANSACTION
				if(Application.loadedLevelName != "Engine")
				{
					isEnergyUpdateValueOneTime = true;		
				}
				#endregion
			}
			return true;
		}
		
		else if (PurchaseId.Contains(ItemsData[11]) || PurchaseId.Equals(ItemsData[11]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[2]..." + ItemsData[2]);
			if(!PlayerPrefs.HasKey("MaximumUpgradeFood"))
			{
				// AllFoodUpgraded raises every mode-one food level to 3 and saves a snapshot of
				// the old levels. The reconcile pass can undo this with CancelAllFoodUpgraded.
				PlayerPrefs.SetInt("MaximumUpgradeFood",ItemsPrice[11]);
				AllFoodUpgraded();
				#region USING UPDATE TRANSACTION
				if(Application.loadedLevelName != "Engine")
				{
					isFoodUpdateValueMaxLevel = true;		
				}
				#endregion
			}
			return true;
		}
		
		
		else if (PurchaseId.Contains(ItemsData[12]) || PurchaseId.Equals(ItemsData[12]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[2]..." + ItemsData[2]);			
			// The freeze booster is consumed, and its flag is set in any scene with no "Engine"
			// check.
			if(!PlayerPrefs.HasKey("InstantFreezeTimer"))
			{
				PlayerPrefs.SetInt("InstantFreezeTimer",ItemsPrice[12]);
				GoogleIAB.consumeProduct(ItemsData[12]);
				isInstantFreezeTimerActive = true;
			}
			return true;			
		}
		else if (PurchaseId.Contains(ItemsData[13]) || PurchaseId.Equals(ItemsData[13]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[2]..." + ItemsData[2]);			
			// Double tip is not consumed. Its flag is set in any scene, and Start restores it from
			// "DoubleTipEarning" on later runs.
			if(!PlayerPrefs.HasKey("DoubleTipEarning"))
			{
				PlayerPrefs.SetInt("DoubleTipEarning",ItemsPrice[13]);
				isDoubleTipInAllLevelsActive = true;
			}
			return true;			
		}		
		else if (PurchaseId.Contains(ItemsData[14]) || PurchaseId.Equals(ItemsData[14]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[2]..." + ItemsData[2]);			
			// Time booster follows the same pattern as double tip, keyed by "TimeBoosterThirty".
			if(!PlayerPrefs.HasKey("TimeBoosterThirty"))
			{
				PlayerPrefs.SetInt("TimeBoosterThirty",ItemsPrice[14]);
				isTimeBoosterInAllLevelsActive = true;
			}
			return true;			
		}		

		else if (PurchaseId.Contains(ItemsData[15]) || PurchaseId.Equals(ItemsData[15]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[2]..." + ItemsData[2]);
			// Mode-two version of the full upgrade, using AllFoodUpgraded2 and the marker
			// "MaximumUpgradeFood2".
			if(!PlayerPrefs.HasKey("MaximumUpgradeFood2"))
			{
				PlayerPrefs.SetInt("MaximumUpgradeFood2",ItemsPrice[15]);
				AllFoodUpgraded2();
				#region USING UPDATE TRANSACTION
				if(Application.loadedLevelName != "Engine")
				{
					isFoodUpdateValueMaxLevel2 = true;		
				}
				#endregion
			}
			return true;
		}
		
		else if (PurchaseId.Contains(ItemsData[16]) || PurchaseId.Equals(ItemsData[16]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[2]..." + ItemsData[16]);
			// Mode-two limited food: stores ItemReffiledNotWork2 = 2 and fills FoodTextValue2 from
			// TotalFoodTextValue2, which must be at least as long.
			if(!PlayerPrefs.HasKey("MaximumFoodUnlimitedForSeven2"))
			{	
				PlayerPrefs.SetInt("MaximumFoodUnlimitedForSeven2",ItemsPrice[16]);
				LevelDataManager.ItemReffiledNotWork2 = 2;
				PlayerPrefs.SetInt("ItemReffiledNotWork2", LevelDataManager.ItemReffiledNotWork2);
				LevelDataManager.Logger("ItemReffiledNotWork2 in purchase 9 " + LevelDataManager.ItemReffiledNotWork2);
				
				for(int Index = 0; Index < LevelDataManager.FoodTextValue2.Length; Index++)
				{
					LevelDataManager.FoodTextValue2[Index] = LevelDataManager.TotalFoodTextValue2[Index];
				}
				PlayerPrefsX.SetIntArray("FoodTextValue2",LevelDataManager.FoodTextValue2);
				#region USING UPDATE TRANSACTION
				if(Application.loadedLevelName != "Engine")
				{
					isFoodUpdateValueLimitedTime2 = true;		
					LevelDataManager.isOnceUpdateTransaction = true;
				}
				#endregion
			}
			return true;			
		}
		
		else if (PurchaseId.Contains(ItemsData[17]) || PurchaseId.Equals(ItemsData[17]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[2]..." + ItemsData[17]);
			// Mode-two unlimited food: stores ItemReffiledNotWork2 = 1 and fills FoodTextValue2 in
			// the same way as the limited branch.
			if(!PlayerPrefs.HasKey("FoodUnlimited2"))
			{
				PlayerPrefs.SetInt("FoodUnlimited2",ItemsPrice[17]);
				LevelDataManager.ItemReffiledNotWork2 = 1;
				PlayerPrefs.SetInt("ItemReffiledNotWork2", LevelDataManager.ItemReffiledNotWork2);
				LevelDataManager.Logger("ItemReffiledNotWork2 in purchase 8 " + LevelDataManager.ItemReffiledNotWork2);						
				
				for(int Index = 0; Index < LevelDataManager.FoodTextValue2.Length; Index++)
				{
					LevelDataManager.FoodTextValue2[Index] = LevelDataManager.TotalFoodTextValue2[Index];
				}
				PlayerPrefsX.SetIntArray("FoodTextValue2",LevelDataManager.FoodTextValue2);
				#region USING UPDATE TRANSACTION
				if(Application.loadedLevelName != "Engine")
				{	
					isFoodUpdateValuePermanently2 = true;
					LevelDataManager.isOnceUpdateTransaction = true;
				}
				#endregion
			}
			return true;
		}		
		
		else if (PurchaseId.Contains(ItemsData[18]) || PurchaseId.Equals(ItemsData[18]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[18]..." + ItemsData[18]);
			// The mode-two unlock writes "ModeTwoUnlocked" = 1 to PlayerPrefs and sets
			// LevelDataManager.OpenModeTwoPage to 1.
			if(!PlayerPrefs.HasKey("UnlockModeTwo"))
			{
				PlayerPrefs.SetInt("UnlockModeTwo",ItemsPrice[18]);
				PlayerPrefs.SetInt("ModeTwoUnlocked", 1);
				LevelDataManager.OpenModeTwoPage = 1;
				#region USING UPDATE TRANSACTION
				if(Application.loadedLevelName != "Engine")
				{
					isModeUnlockUpdateValue = true;		
				}
				#endregion
			}
			return true;
		}
		
		else if (PurchaseId.Contains(ItemsData[19]) || PurchaseId.Equals(ItemsData[19]))
		{
			LevelDataManager.Logger("PurchaseId is going in item id....." + PurchaseId + " Items[19]..." + ItemsData[19]);
			// The candy product stores CandyRefilledNotWork = 1 in both places. It adds no hearts
			// or food and is not consumed.
			if(!PlayerPrefs.HasKey("CandyUnlimited"))
			{
				PlayerPrefs.SetInt("CandyUnlimited", ItemsPrice[19]);
				LevelDataManager.CandyRefilledNotWork = 1;
				PlayerPrefs.SetInt("CandyRefilledNotWork", LevelDataManager.CandyRefilledNotWork);
				LevelDataManager.Logger("CandyRefilledNotWork in purchase 6 " + LevelDataManager.CandyRefilledNotWork);
				#region USING UPDATE TRANSACTION
				if(Application.loadedLevelName != "Engine")
				{	
					isCandyUpdateValuePermanently = true;
					ClosePromptInHomeScript = true;
				}
				#endregion
			}
			return true;
		}
		
		
		
		
		else
		{
			// No product id was found in PurchaseId, so CheckResponse leaves "ProductID" in place.
			return false;
		}
	}	
	
//********************FINISHING USING FOR AUTO VERIFICATION ****************	
	
	
//*****************************************CUSTOM PURCHASED CALL METHOD TO PURCHASE************************
	
	#region CHECKING FOR FORGIVE PRICE ON RESTORE LIST ** ERROR CHECKING
	
	bool CheckPurchasedID(string PID)
	{								
		// Checks the numbered keys in a fixed order, "ProductID_11" to "ProductID_99", then
		// "ProductID_111" to "ProductID_999", then "ProductID_1111" and "ProductID_2222", and acts
		// only on the first one present. The test !Contains || !Equals is false only when PID
		// equals the stored id, since equality implies containment. Example: PID "N.A." with "_11"
		// absent and "_22" holding an id gives "ProductID" that id, removes "_22", and returns
		// true.
		if (PlayerPrefs.HasKey("ProductID_11"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_11")) || !PID.Equals(PlayerPrefs.GetString("ProductID_11")))
			{
				// Writing "ProductID" hands the id to CheckResponse on a later frame, and deleting
				// the slot stops it from being moved twice.
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_11"));
				PlayerPrefs.DeleteKey("ProductID_11");
				LevelDataManager.Logger("CheckPurchasedID.1.." + PlayerPrefs.GetString("ProductID_11"));
				return true;
			}
			else
			{
			// A slot holding the id just granted is dropped without queuing it again, and false
			// tells Update to try once more.
			PlayerPrefs.DeleteKey("ProductID_11");
			LevelDataManager.Logger("CheckPurchasedID.1");		
			return false;
			}
			
		}
		else if (PlayerPrefs.HasKey("ProductID_22"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_22")) || !PID.Equals(PlayerPrefs.GetString("ProductID_22")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_22"));
				PlayerPrefs.DeleteKey("ProductID_22");
				LevelDataManager.Logger("CheckPurchasedID.2.." + PlayerPrefs.GetString("ProductID_22"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_22");
			LevelDataManager.Logger("CheckPurchasedID.2");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_33"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_33")) || !PID.Equals(PlayerPrefs.GetString("ProductID_33")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_33"));
				PlayerPrefs.DeleteKey("ProductID_33");
				LevelDataManager.Logger("CheckPurchasedID.3.." + PlayerPrefs.GetString("ProductID_33"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_33");
			LevelDataManager.Logger("CheckPurchasedID.3");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_44"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_44")) || !PID.Equals(PlayerPrefs.GetString("ProductID_44")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_44"));
				PlayerPrefs.DeleteKey("ProductID_44");
				LevelDataManager.Logger("CheckPurchasedID.4.." + PlayerPrefs.GetString("ProductID_44"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_44");
			LevelDataManager.Logger("CheckPurchasedID.4");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_55"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_55")) || !PID.Equals(PlayerPrefs.GetString("ProductID_55")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_55"));
				PlayerPrefs.DeleteKey("ProductID_55");
				LevelDataManager.Logger("CheckPurchasedID.5.." + PlayerPrefs.GetString("ProductID_55"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_55");
			LevelDataManager.Logger("CheckPurchasedID.5");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_66"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_66")) || !PID.Equals(PlayerPrefs.GetString("ProductID_66")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_66"));
				PlayerPrefs.DeleteKey("ProductID_66");
				LevelDataManager.Logger("CheckPurchasedID.5.." + PlayerPrefs.GetString("ProductID_55"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_66");
			LevelDataManager.Logger("CheckPurchasedID.5");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_77"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_77")) || !PID.Equals(PlayerPrefs.GetString("ProductID_77")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_77"));
				PlayerPrefs.DeleteKey("ProductID_77");
				LevelDataManager.Logger("CheckPurchasedID.5.." + PlayerPrefs.GetString("ProductID_55"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_77");
			LevelDataManager.Logger("CheckPurchasedID.5");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_88"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_88")) || !PID.Equals(PlayerPrefs.GetString("ProductID_88")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_88"));
				PlayerPrefs.DeleteKey("ProductID_88");
				LevelDataManager.Logger("CheckPurchasedID.5.." + PlayerPrefs.GetString("ProductID_55"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_88");
			LevelDataManager.Logger("CheckPurchasedID.5");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_99"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_99")) || !PID.Equals(PlayerPrefs.GetString("ProductID_99")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_99"));
				PlayerPrefs.DeleteKey("ProductID_99");
				LevelDataManager.Logger("CheckPurchasedID.5.." + PlayerPrefs.GetString("ProductID_55"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_99");
			LevelDataManager.Logger("CheckPurchasedID.5");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_111"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_111")) || !PID.Equals(PlayerPrefs.GetString("ProductID_111")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_111"));
				PlayerPrefs.DeleteKey("ProductID_111");
				LevelDataManager.Logger("CheckPurchasedID.5.." + PlayerPrefs.GetString("ProductID_55"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_111");
			LevelDataManager.Logger("CheckPurchasedID.5");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_222"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_222")) || !PID.Equals(PlayerPrefs.GetString("ProductID_222")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_222"));
				PlayerPrefs.DeleteKey("ProductID_222");
				LevelDataManager.Logger("CheckPurchasedID.5.." + PlayerPrefs.GetString("ProductID_55"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_222");
			LevelDataManager.Logger("CheckPurchasedID.5");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_333"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_333")) || !PID.Equals(PlayerPrefs.GetString("ProductID_333")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_333"));
				PlayerPrefs.DeleteKey("ProductID_333");
				LevelDataManager.Logger("CheckPurchasedID.5.." + PlayerPrefs.GetString("ProductID_55"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_333");
			LevelDataManager.Logger("CheckPurchasedID.5");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_444"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_444")) || !PID.Equals(PlayerPrefs.GetString("ProductID_444")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_444"));
				PlayerPrefs.DeleteKey("ProductID_444");
				LevelDataManager.Logger("CheckPurchasedID.5.." + PlayerPrefs.GetString("ProductID_55"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_444");
			LevelDataManager.Logger("CheckPurchasedID.5");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_555"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_555")) || !PID.Equals(PlayerPrefs.GetString("ProductID_555")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_555"));
				PlayerPrefs.DeleteKey("ProductID_555");
				LevelDataManager.Logger("CheckPurchasedID.5.." + PlayerPrefs.GetString("ProductID_55"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_555");
			LevelDataManager.Logger("CheckPurchasedID.5");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_666"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_666")) || !PID.Equals(PlayerPrefs.GetString("ProductID_666")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_666"));
				PlayerPrefs.DeleteKey("ProductID_666");
				LevelDataManager.Logger("CheckPurchasedID.5.." + PlayerPrefs.GetString("ProductID_55"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_666");
			LevelDataManager.Logger("CheckPurchasedID.5");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_777"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_777")) || !PID.Equals(PlayerPrefs.GetString("ProductID_777")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_777"));
				PlayerPrefs.DeleteKey("ProductID_777");
				LevelDataManager.Logger("CheckPurchasedID.5.." + PlayerPrefs.GetString("ProductID_55"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_777");
			LevelDataManager.Logger("CheckPurchasedID.5");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_888"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_888")) || !PID.Equals(PlayerPrefs.GetString("ProductID_888")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_888"));
				PlayerPrefs.DeleteKey("ProductID_888");
				LevelDataManager.Logger("CheckPurchasedID.5.." + PlayerPrefs.GetString("ProductID_55"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_888");
			LevelDataManager.Logger("CheckPurchasedID.5");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_999"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_999")) || !PID.Equals(PlayerPrefs.GetString("ProductID_999")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_999"));
				PlayerPrefs.DeleteKey("ProductID_999");
				LevelDataManager.Logger("CheckPurchasedID.5.." + PlayerPrefs.GetString("ProductID_55"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_999");
			LevelDataManager.Logger("CheckPurchasedID.5");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_1111"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_1111")) || !PID.Equals(PlayerPrefs.GetString("ProductID_1111")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_1111"));
				PlayerPrefs.DeleteKey("ProductID_1111");
				LevelDataManager.Logger("CheckPurchasedID.5.." + PlayerPrefs.GetString("ProductID_55"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_1111");
			LevelDataManager.Logger("CheckPurchasedID.5");		
			return false;
			}
		}
		else if (PlayerPrefs.HasKey("ProductID_2222"))
		{
			if (!PID.Contains(PlayerPrefs.GetString("ProductID_2222")) || !PID.Equals(PlayerPrefs.GetString("ProductID_2222")))
			{
				PlayerPrefs.SetString("ProductID",PlayerPrefs.GetString("ProductID_2222"));
				PlayerPrefs.DeleteKey("ProductID_2222");
				LevelDataManager.Logger("CheckPurchasedID.5.." + PlayerPrefs.GetString("ProductID_55"));
				return true;
			}
			else
			{
			PlayerPrefs.DeleteKey("ProductID_2222");
			LevelDataManager.Logger("CheckPurchasedID.5");		
			return false;
			}
		}
		else
		{
			// No numbered slot exists; there is nothing to queue.
			return false;
		}
	}
	
	
	#endregion
	
	
	#region SETING THE SKUS PRODUCT ID WITH THE BOOL FOR REFUND CHECKING **
	/// <summary>
	/// Writes 0 under the key named by the product id, which the reconcile pass reads as not owned.
	/// If this runs for every product before the owned ones are marked, any product left unmarked
	/// ends at 0 and is revoked by the reconcile pass.
	/// </summary>
	public void SetSkusProductIDPurchasedState(string PRODUCTID)
	{
		// ToString on a string returns the same text, so the key is the product id itself.
		PlayerPrefs.SetInt(PRODUCTID.ToString(),0);
		LevelDataManager.Logger("SetSkusProductId.." + PRODUCTID);
	}
	#endregion
	
	#region SETTING THE PURCHASED PRODUCT BOOL WITH PRODUCTID CHECKING **
	/// <summary>
	/// Marks a product as owned: 1 if its key already existed, usually from
	/// SetSkusProductIDPurchasedState, and 2 if not. The reconcile pass treats 1 and 2 alike.
	/// Example: SetSkus(a) then SetPurchased(a) gives 1, while SetPurchased(b) alone gives 2.
	/// </summary>
	public void SetPurchasedProductIDPurchasedState(string PRODUCTID)
	{
		if(PlayerPrefs.HasKey(PRODUCTID.ToString()))
		{
			PlayerPrefs.SetInt(PRODUCTID.ToString(), 1);
		}
		else
		{
			PlayerPrefs.SetInt(PRODUCTID.ToString(), 2);
		}
		LevelDataManager.Logger("SetPurchasedProductId.." + PRODUCTID);
	}
	#endregion
	
	#region CHECKING THE PURCHASED PRODUCTID STATE FOR REFUNDING OR PURCHSING CHECKING **
	/// <summary>
	/// Logs pc, stores it in val_pc, refreshes the display prices, and returns pc unchanged.
	/// </summary>
	int PurchaseCount(int pc)
	{
		LevelDataManager.Logger("pc" + pc);
		val_pc = pc;
		GettingPriceFromGooglePlay();
		return pc;
	}
	
	/// <summary>
	/// Refreshes display prices in two passes: first it reads stored "price;id" pairs into
	/// GooglePrice and GoogleItems, then it reorders the prices to follow ItemsData by matching
	/// ids.
	/// </summary>
	void GettingPriceFromGooglePlay()
	{
		for(int Index = 0; Index < GooglePrice.Length; Index++)
		{
			// Keys run from "PRICE_1" to "PRICE_20" because of Index + 1. ";"[0] is the character
			// ';'. A value splitting into anything other than exactly two parts is ignored, and
			// that slot keeps its earlier price and id. Example: "PRICE_3" holding "$
			// 3.49;cooking.express.my.restaurant.thirtyfivethousandcoins" sets GooglePrice[2] to
			// "$ 3.49".
			if(PlayerPrefs.HasKey("PRICE_" + (Index + 1).ToString()))
			{
				string x = PlayerPrefs.GetString("PRICE_" + (Index + 1).ToString());
				string[] d = x.Split(";"[0]);
				if (d.Length == 2)
				{								
				GooglePrice[Index] = d[0];
				GoogleItems[Index] = d[1];
				}
			}
		}
		
		// Every ItemsData entry is compared with every GoogleItems entry. When several match, the
		// highest J wins because later matches overwrite. An entry with no match keeps what
		// PriceIndex held, which is null on the first call. The inner bound is ItemsData.Length,
		// so GoogleItems and GooglePrice must be at least that long.
		for(int Index = 0; Index < ItemsData.Length; Index++)
		{
			for(int J = 0; J < ItemsData.Length; J++)
			{
				if(ItemsData[Index].Contains(GoogleItems[J]) || ItemsData[Index].Equals(GoogleItems[J]))
				{
					PriceIndex[Index] = GooglePrice[J];
				}
			}
		}
		
		// After this line GooglePrice and PriceIndex refer to the same array.
		GooglePrice = PriceIndex;
		LevelDataManager.Logger("ItemData Length " + ItemsData.Length);
	}
	
	
	
	/// <summary>
	/// Reconciles stored ownership for all 20 products. For each product whose id key exists, state
	/// 1 or 2 grants it as SetPurchaseID would if the marker key is absent, without raising the
	/// menu-update flags. Any other value revokes a non-consumable by deleting its marker and
	/// undoing its effect. The state is then reset to 0, so the next pass counts the product as
	/// owned only if it is marked again.
	/// </summary>
	void GetPurchasedProductIDPurchasedState()
	{
		LevelDataManager.Logger("hello i m here to maintain purchased state or refund state ");
		if (PlayerPrefs.HasKey(ItemsData[0].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[0].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[0].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("1K"))
				{
				PlayerPrefs.SetInt("1K",ItemsPrice[0]);
				// Unlike SetPurchaseID, this path also adds the coins to
				// LevelDataManager.TotalCash. Example: with "1K" absent, state 2, and TotalCash at
				// 300, TotalCash becomes 5300 and the stored "Total_Cash" rises by 5000.
				LevelDataManager.TotalCash = LevelDataManager.TotalCash + PlayerPrefs.GetInt("1K");
				PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + PlayerPrefs.GetInt("1K"));
				GoogleIAB.consumeProduct(ItemsData[0]);							
				}
			}
			// The reset to 0 runs whether or not anything was granted. Coin packs 0 to 5 have no
			// revoke branch.
			PlayerPrefs.SetInt(ItemsData[0].ToString(), 0);
		}
		
		if (PlayerPrefs.HasKey(ItemsData[1].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[1].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[1].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("2K"))
				{
				PlayerPrefs.SetInt("2K",ItemsPrice[1]);
				LevelDataManager.TotalCash = LevelDataManager.TotalCash + PlayerPrefs.GetInt("2K");
				PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + PlayerPrefs.GetInt("2K"));
				GoogleIAB.consumeProduct(ItemsData[1]);							
				}
			}
			PlayerPrefs.SetInt(ItemsData[1].ToString(), 0);
		}
		
		if (PlayerPrefs.HasKey(ItemsData[2].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[2].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[2].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("3K"))
				{
				PlayerPrefs.SetInt("3K",ItemsPrice[2]);
				LevelDataManager.TotalCash = LevelDataManager.TotalCash + PlayerPrefs.GetInt("3K");
				PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + PlayerPrefs.GetInt("3K"));
				GoogleIAB.consumeProduct(ItemsData[2]);							
				}
			}
			PlayerPrefs.SetInt(ItemsData[2].ToString(), 0);
		}
		
		if (PlayerPrefs.HasKey(ItemsData[3].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[3].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[3].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("4K"))
				{
				PlayerPrefs.SetInt("4K",ItemsPrice[3]);
				LevelDataManager.TotalCash = LevelDataManager.TotalCash + PlayerPrefs.GetInt("4K");
				PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + PlayerPrefs.GetInt("4K"));
				GoogleIAB.consumeProduct(ItemsData[3]);							
				}
			}
			PlayerPrefs.SetInt(ItemsData[3].ToString(), 0);
		}
		
		if (PlayerPrefs.HasKey(ItemsData[4].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[4].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[4].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("20K"))
				{
				PlayerPrefs.SetInt("20K",ItemsPrice[4]);
				LevelDataManager.TotalCash = LevelDataManager.TotalCash + PlayerPrefs.GetInt("20K");
				PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + PlayerPrefs.GetInt("20K"));
				GoogleIAB.consumeProduct(ItemsData[4]);							
				}
			}
			PlayerPrefs.SetInt(ItemsData[4].ToString(), 0);
		}
		
		if (PlayerPrefs.HasKey(ItemsData[5].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[5].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[5].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("50K"))
				{
				PlayerPrefs.SetInt("50K",ItemsPrice[5]);
				LevelDataManager.TotalCash = LevelDataManager.TotalCash + PlayerPrefs.GetInt("50K");
				PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + PlayerPrefs.GetInt("50K"));
				GoogleIAB.consumeProduct(ItemsData[5]);							
			}
			}
			PlayerPrefs.SetInt(ItemsData[5].ToString(), 0);
		}
		
		if (PlayerPrefs.HasKey(ItemsData[6].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[6].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[6].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("EnergyUnlimited"))
				{
				PlayerPrefs.SetInt("EnergyUnlimited", ItemsPrice[6]);				
				LevelDataManager.EnergyRefilledNotWork = 1;
				PlayerPrefs.SetInt("EnergyRefilledNotWork", LevelDataManager.EnergyRefilledNotWork);
				LevelDataManager.AddHeart(10);
				LevelDataManager.Logger("EnergyRefilledNotWork in purchase state 6 " + LevelDataManager.EnergyRefilledNotWork);
				}
			}
			else
			{
				// Revoking permanent energy deletes the marker and writes EnergyRefilledNotWork =
				// 0 in both places. Hearts that were already added are not taken back.
				if(PlayerPrefs.HasKey("EnergyUnlimited"))
				{
					PlayerPrefs.DeleteKey("EnergyUnlimited");
					LevelDataManager.EnergyRefilledNotWork = 0;
					PlayerPrefs.SetInt("EnergyRefilledNotWork", LevelDataManager.EnergyRefilledNotWork);
					LevelDataManager.Logger("EnergyRefilledNotWork in purchase state refund " + LevelDataManager.EnergyRefilledNotWork);
				}
			}
			PlayerPrefs.SetInt(ItemsData[6].ToString(), 0);
		}
		
		
		
		if (PlayerPrefs.HasKey(ItemsData[7].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[7].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[7].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("GetEnergyUnlimitedForSeven"))
				{
				PlayerPrefs.SetInt("GetEnergyUnlimitedForSeven", ItemsPrice[7]);				
				LevelDataManager.EnergyRefilledNotWork = 2;
				// Uses the same rule as SetPurchaseID: a stored nonzero value is kept and only a
				// missing or 0 value is replaced by 2.
				if(PlayerPrefs.HasKey("EnergyRefilledNotWork"))
				{
					if(PlayerPrefs.GetInt("EnergyRefilledNotWork") == 0)
					{
						PlayerPrefs.SetInt("EnergyRefilledNotWork", LevelDataManager.EnergyRefilledNotWork);
					}
				}
				else
				{	
				PlayerPrefs.SetInt("EnergyRefilledNotWork", LevelDataManager.EnergyRefilledNotWork);
				}
				LevelDataManager.AddHeart(10);
				LevelDataManager.Logger("EnergyRefilledNotWork in purchase state 7 " + LevelDataManager.EnergyRefilledNotWork);
			}
			}
			else
			{
				if(PlayerPrefs.HasKey("GetEnergyUnlimitedForSeven"))
				{
					PlayerPrefs.DeleteKey("GetEnergyUnlimitedForSeven");
					LevelDataManager.EnergyRefilledNotWork = 0;
					PlayerPrefs.SetInt("EnergyRefilledNotWork", LevelDataManager.EnergyRefilledNotWork);
					LevelDataManager.Logger("EnergyRefilledNotWork in purchase state refund " + LevelDataManager.EnergyRefilledNotWork);
				}
			}
			PlayerPrefs.SetInt(ItemsData[7].ToString(), 0);
		}
		
		if (PlayerPrefs.HasKey(ItemsData[8].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[8].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[8].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("FoodUnlimited"))
				{
				PlayerPrefs.SetInt("FoodUnlimited",ItemsPrice[8]);
				LevelDataManager.ItemReffiledNotWork = 1;
				PlayerPrefs.SetInt("ItemReffiledNotWork", LevelDataManager.ItemReffiledNotWork);
				LevelDataManager.Logger("ItemReffiledNotWork in purchase state 8 " + LevelDataManager.ItemReffiledNotWork);						
				
				for(int Index = 0; Index < LevelDataManager.FoodTextValue.Length; Index++)
				{
					LevelDataManager.FoodTextValue[Index] = LevelDataManager.TotalFoodTextValue[Index];
				}
				PlayerPrefsX.SetIntArray("FoodTextValue",LevelDataManager.FoodTextValue);
				}
			}
			else
			{
				// Revoking unlimited food writes ItemReffiledNotWork = 0. The food counters filled
				// at purchase are left as they are.
				if(PlayerPrefs.HasKey("FoodUnlimited"))
				{
					PlayerPrefs.DeleteKey("FoodUnlimited");
					LevelDataManager.ItemReffiledNotWork = 0;
					PlayerPrefs.SetInt("ItemReffiledNotWork", LevelDataManager.ItemReffiledNotWork);
					LevelDataManager.Logger("ItemReffiledNotWork in purchase state refund " + LevelDataManager.ItemReffiledNotWork);
				}
			}
			PlayerPrefs.SetInt(ItemsData[8].ToString(), 0);
		}
		
		if (PlayerPrefs.HasKey(ItemsData[9].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[9].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[9].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("MaximumFoodUnlimitedForSeven"))
				{	
				PlayerPrefs.SetInt("MaximumFoodUnlimitedForSeven",ItemsPrice[9]);
				LevelDataManager.ItemReffiledNotWork = 2;
				PlayerPrefs.SetInt("ItemReffiledNotWork", LevelDataManager.ItemReffiledNotWork);
				for(int Index = 0; Index < LevelDataManager.FoodTextValue.Length; Index++)
				{
					LevelDataManager.FoodTextValue[Index] = LevelDataManager.TotalFoodTextValue[Index];
				}
				PlayerPrefsX.SetIntArray("FoodTextValue",LevelDataManager.FoodTextValue);
				LevelDataManager.Logger("ItemReffiledNotWork in purchase state 9 " + LevelDataManager.ItemReffiledNotWork);
				}
			}
			else
			{
				if(PlayerPrefs.HasKey("MaximumFoodUnlimitedForSeven"))
				{
					PlayerPrefs.DeleteKey("MaximumFoodUnlimitedForSeven");
					LevelDataManager.ItemReffiledNotWork = 0;
					PlayerPrefs.SetInt("ItemReffiledNotWork", LevelDataManager.ItemReffiledNotWork);
					LevelDataManager.Logger("ItemReffiledNotWork in purchase state refund " + LevelDataManager.ItemReffiledNotWork);
				}
			}
			PlayerPrefs.SetInt(ItemsData[9].ToString(), 0);
		}
		
		if (PlayerPrefs.HasKey(ItemsData[10].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[10].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[10].ToString()) == 2)
			{
				// The instant refill has no revoke branch, so a 0 state only resets the key.
				if(!PlayerPrefs.HasKey("InstantRefillEnergy"))
				{	
				PlayerPrefs.SetInt("InstantRefillEnergy",ItemsPrice[10]);
				LevelDataManager.AddHeart(10);
				GoogleIAB.consumeProduct(ItemsData[10]);
				}
			}
			PlayerPrefs.SetInt(ItemsData[10].ToString(), 0);
		}
		
		if (PlayerPrefs.HasKey(ItemsData[11].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[11].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[11].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("MaximumUpgradeFood"))
				{
				PlayerPrefs.SetInt("MaximumUpgradeFood",ItemsPrice[11]);
				AllFoodUpgraded();
				}
			}
				else
				{
				// Revoking the full upgrade deletes its marker and calls CancelAllFoodUpgraded,
				// which restores the levels saved before the upgrade.
				if(PlayerPrefs.HasKey("MaximumUpgradeFood"))
				{
				PlayerPrefs.DeleteKey("MaximumUpgradeFood");
				CancelAllFoodUpgraded();
				}
			}
			PlayerPrefs.SetInt(ItemsData[11].ToString(), 0);
		}
		
		
		if (PlayerPrefs.HasKey(ItemsData[12].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[12].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[12].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("InstantFreezeTimer"))
				{
				PlayerPrefs.SetInt("InstantFreezeTimer",ItemsPrice[12]);
				GoogleIAB.consumeProduct(ItemsData[12]);
				isInstantFreezeTimerActive = true;
				}
			}
				else
				{
					// Revoking the freeze booster deletes its marker and clears the flag, so Start
					// will not set it again on the next run.
					if(PlayerPrefs.HasKey("InstantFreezeTimer"))
					{
					PlayerPrefs.DeleteKey("InstantFreezeTimer");
					isInstantFreezeTimerActive = false;
					}
				}	
			PlayerPrefs.SetInt(ItemsData[12].ToString(), 0);
		}
		
		if (PlayerPrefs.HasKey(ItemsData[13].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[13].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[13].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("DoubleTipEarning"))
				{
					PlayerPrefs.SetInt("DoubleTipEarning",ItemsPrice[13]);
					isDoubleTipInAllLevelsActive = true;
				}
			}
				else
				{
					// Same revoke pattern for double tip.
					if(PlayerPrefs.HasKey("DoubleTipEarning"))
					{
						PlayerPrefs.DeleteKey("DoubleTipEarning");
						isDoubleTipInAllLevelsActive = false;
					}
				}	
			PlayerPrefs.SetInt(ItemsData[13].ToString(), 0);
		}
		if (PlayerPrefs.HasKey(ItemsData[14].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[14].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[14].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("TimeBoosterThirty"))
				{
					PlayerPrefs.SetInt("TimeBoosterThirty",ItemsPrice[14]);
					isTimeBoosterInAllLevelsActive = true;
				}
			}
				else
				{
					// Same revoke pattern for the time booster.
					if(PlayerPrefs.HasKey("TimeBoosterThirty"))
					{
						PlayerPrefs.DeleteKey("TimeBoosterThirty");
						isTimeBoosterInAllLevelsActive = false;
					}
				}	
			PlayerPrefs.SetInt(ItemsData[14].ToString(), 0);
		}
		
		if (PlayerPrefs.HasKey(ItemsData[15].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[15].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[15].ToString()) == 2)
			{
					if(!PlayerPrefs.HasKey("MaximumUpgradeFood2"))
				{
					PlayerPrefs.SetInt("MaximumUpgradeFood2",ItemsPrice[15]);
					AllFoodUpgraded2();
				}
			}
			else
			{
				// Mode-two version of the upgrade revoke, using CancelAllFoodUpgraded2.
				if(PlayerPrefs.HasKey("MaximumUpgradeFood2"))
				{
					PlayerPrefs.DeleteKey("MaximumUpgradeFood2");
					CancelAllFoodUpgraded2();
				}
			}
			PlayerPrefs.SetInt(ItemsData[15].ToString(), 0);
		}
		
		if (PlayerPrefs.HasKey(ItemsData[16].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[16].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[16].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("MaximumFoodUnlimitedForSeven2"))
				{	
				// The marker value comes from ItemsPrice[9]; since only the key's presence is
				// checked, the stored number does not change the grant.
				PlayerPrefs.SetInt("MaximumFoodUnlimitedForSeven2",ItemsPrice[9]);
				LevelDataManager.ItemReffiledNotWork2 = 2;
				PlayerPrefs.SetInt("ItemReffiledNotWork2", LevelDataManager.ItemReffiledNotWork2);
				for(int Index = 0; Index < LevelDataManager.FoodTextValue2.Length; Index++)
				{
					LevelDataManager.FoodTextValue2[Index] = LevelDataManager.TotalFoodTextValue2[Index];
				}
				PlayerPrefsX.SetIntArray("FoodTextValue2",LevelDataManager.FoodTextValue2);
				LevelDataManager.Logger("ItemReffiledNotWork2 in purchase state 9 " + LevelDataManager.ItemReffiledNotWork2);
				}
			}
			else
			{
				if(PlayerPrefs.HasKey("MaximumFoodUnlimitedForSeven2"))
				{
					PlayerPrefs.DeleteKey("MaximumFoodUnlimitedForSeven2");
					LevelDataManager.ItemReffiledNotWork2 = 0;
					PlayerPrefs.SetInt("ItemReffiledNotWork2", LevelDataManager.ItemReffiledNotWork2);
					LevelDataManager.Logger("ItemReffiledNotWork2 in purchase state refund " + LevelDataManager.ItemReffiledNotWork2);
				}
			}
			PlayerPrefs.SetInt(ItemsData[16].ToString(), 0);
		}
		
		
		
		if (PlayerPrefs.HasKey(ItemsData[17].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[17].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[17].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("FoodUnlimited2"))
				{
				PlayerPrefs.SetInt("FoodUnlimited2",ItemsPrice[17]);
				LevelDataManager.ItemReffiledNotWork2 = 1;
				PlayerPrefs.SetInt("ItemReffiledNotWork2", LevelDataManager.ItemReffiledNotWork2);
				LevelDataManager.Logger("ItemReffiledNotWork2 in purchase state 8 " + LevelDataManager.ItemReffiledNotWork2);						
				
				for(int Index = 0; Index < LevelDataManager.FoodTextValue2.Length; Index++)
				{
					LevelDataManager.FoodTextValue2[Index] = LevelDataManager.TotalFoodTextValue2[Index];
				}
				PlayerPrefsX.SetIntArray("FoodTextValue2",LevelDataManager.FoodTextValue2);
				}
			}
			else
			{
				// Revoking mode-two unlimited food writes ItemReffiledNotWork2 = 0 and leaves
				// FoodTextValue2 as it is.
				if(PlayerPrefs.HasKey("FoodUnlimited2"))
				{
					PlayerPrefs.DeleteKey("FoodUnlimited2");
					LevelDataManager.ItemReffiledNotWork2 = 0;
					PlayerPrefs.SetInt("ItemReffiledNotWork2", LevelDataManager.ItemReffiledNotWork2);
					LevelDataManager.Logger("ItemReffiledNotWork2 in purchase state refund " + LevelDataManager.ItemReffiledNotWork2);
				}
			}
			PlayerPrefs.SetInt(ItemsData[17].ToString(), 0);
		}
		
		
		
		
		
		if (PlayerPrefs.HasKey(ItemsData[18].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[18].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[18].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("UnlockModeTwo"))
				{
				PlayerPrefs.SetInt("UnlockModeTwo", ItemsPrice[18]);				
				LevelDataManager.OpenModeTwoPage = 1;
				PlayerPrefs.SetInt("ModeTwoUnlocked", 1);
				}
			}
			else
			{
				// Relocking writes "ModeTwoUnlocked" = 0 but does not change
				// LevelDataManager.OpenModeTwoPage.
				if(PlayerPrefs.HasKey("UnlockModeTwo"))
				{
					PlayerPrefs.DeleteKey("UnlockModeTwo");
					PlayerPrefs.SetInt("ModeTwoUnlocked", 0);
				}
			}
			PlayerPrefs.SetInt(ItemsData[18].ToString(), 0);
		}
		
		if (PlayerPrefs.HasKey(ItemsData[19].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[19].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[19].ToString()) == 2)
			{
				if(!PlayerPrefs.HasKey("CandyUnlimited"))
				{
					PlayerPrefs.SetInt("CandyUnlimited", ItemsPrice[19]);				
					LevelDataManager.CandyRefilledNotWork = 1;
					PlayerPrefs.SetInt("CandyRefilledNotWork", LevelDataManager.CandyRefilledNotWork);
					LevelDataManager.Logger("CandyRefilledNotWork in purchase state 6 " + LevelDataManager.CandyRefilledNotWork);
				}
			}
			else
			{
				// Revoking candy writes CandyRefilledNotWork = 0 in both places.
				if(PlayerPrefs.HasKey("CandyUnlimited"))
				{
					PlayerPrefs.DeleteKey("CandyUnlimited");
					LevelDataManager.CandyRefilledNotWork = 0;
					PlayerPrefs.SetInt("CandyRefilledNotWork", LevelDataManager.CandyRefilledNotWork);
					LevelDataManager.Logger("CandyRefilledNotWork in purchase state refund " + LevelDataManager.CandyRefilledNotWork);
				}
			}
			PlayerPrefs.SetInt(ItemsData[19].ToString(), 0);
		}		
	}
	#endregion
	//JUST MAINTANING THE DATA END


public void AllFoodUpgraded()
{
	// Reloads the stored mode-one levels if present, saves them under
	// "UpgradeLevelQuantityNameCopy", sets every level to 3, and replaces FoodPrice and
	// TotalFoodTextValue with ShopScript's level-3 tables, saving all three arrays. The saved
	// snapshot is what CancelAllFoodUpgraded restores.
	if(PlayerPrefs.HasKey("UpgradeLevelQuantityName"))
	{
		LevelDataManager.UpgradeLevelQuantityName = PlayerPrefsX.GetIntArray("UpgradeLevelQuantityName");
	}
	
	LevelDataManager.UpgradeLevelQuantityNameCopy = LevelDataManager.UpgradeLevelQuantityName;
	
	// The snapshot is written before the loop raises the levels, so the stored copy holds the old
	// levels. Example: levels [0,2,1] are stored as the copy [0,2,1], and the levels become
	// [3,3,3].
	PlayerPrefsX.SetIntArray("UpgradeLevelQuantityNameCopy",LevelDataManager.UpgradeLevelQuantityNameCopy);
	
	
	for(int Index = 0; Index < LevelDataManager.UpgradeLevelQuantityName.Length; Index++)
	{		
			LevelDataManager.UpgradeLevelQuantityName[Index] = 3;
	}
	
		// Whole arrays are assigned here, not copied element by element into the existing ones.
		LevelDataManager.FoodPrice = ShopScript.FoodPrice_3;
		LevelDataManager.TotalFoodTextValue = ShopScript.GivenPrice_3_LevelQuantityName;
	PlayerPrefsX.SetIntArray("TotalFoodTextValue",LevelDataManager.TotalFoodTextValue);
	PlayerPrefsX.SetIntArray("FoodPrice",LevelDataManager.FoodPrice);
	PlayerPrefsX.SetIntArray("UpgradeLevelQuantityName",LevelDataManager.UpgradeLevelQuantityName);

}


/// <summary>
/// If a snapshot exists, writes it back as the stored levels and then stores zeros over the
/// snapshot, so a later cancel restores all-zero levels. It then reloads the levels and sets each
/// food's price and total from the ShopScript table for its level.
/// </summary>
public void CancelAllFoodUpgraded()
{
	if(PlayerPrefs.HasKey("UpgradeLevelQuantityNameCopy"))
	{
		
		PlayerPrefsX.SetIntArray("UpgradeLevelQuantityName",PlayerPrefsX.GetIntArray("UpgradeLevelQuantityNameCopy"));
		
		for(int Index = 0; Index < LevelDataManager.UpgradeLevelQuantityName.Length; Index++)
		{		
			LevelDataManager.UpgradeLevelQuantityNameCopy[Index] = 0;
		}
		
		PlayerPrefsX.SetIntArray("UpgradeLevelQuantityNameCopy",LevelDataManager.UpgradeLevelQuantityNameCopy);
	}	
	
	if(PlayerPrefs.HasKey("UpgradeLevelQuantityName"))
	{
		// The reload is needed because the restore above only wrote PlayerPrefs, and the in-memory
		// levels still hold the raised values until this line.
		LevelDataManager.UpgradeLevelQuantityName = PlayerPrefsX.GetIntArray("UpgradeLevelQuantityName");
	}
	
	// Each level from 0 to 3 selects the matching ShopScript table; any other value leaves that
	// food's entries unchanged. Example: levels [0,2,1] give FoodPrice[1] = FoodPrice_2[1] and
	// FoodPrice[2] = FoodPrice_1[2].
	for (int Index = 0; Index < LevelDataManager.UpgradeLevelQuantityName.Length; Index++)
	{
		if(LevelDataManager.UpgradeLevelQuantityName[Index] == 0)
		{
			LevelDataManager.FoodPrice[Index] = ShopScript.FoodPrice_0[Index];
			LevelDataManager.TotalFoodTextValue[Index] = ShopScript.GivenPrice_0_LevelQuantityName[Index];
		}
		else if(LevelDataManager.UpgradeLevelQuantityName[Index] == 1)
		{
			LevelDataManager.FoodPrice[Index] = ShopScript.FoodPrice_1[Index];
			LevelDataManager.TotalFoodTextValue[Index] = ShopScript.GivenPrice_1_LevelQuantityName[Index];
		}
		else if(LevelDataManager.UpgradeLevelQuantityName[Index] == 2)
		{
			LevelDataManager.FoodPrice[Index] = ShopScript.FoodPrice_2[Index];
			LevelDataManager.TotalFoodTextValue[Index] = ShopScript.GivenPrice_2_LevelQuantityName[Index];
		}else if(LevelDataManager.UpgradeLevelQuantityName[Index] == 3)
		{
			LevelDataManager.FoodPrice[Index] = ShopScript.FoodPrice_3[Index];
			LevelDataManager.TotalFoodTextValue[Index] = ShopScript.GivenPrice_3_LevelQuantityName[Index];
		}
	}
	// Only prices and totals are saved here, because the levels were already written back from the
	// snapshot.
	PlayerPrefsX.SetIntArray("FoodPrice",LevelDataManager.FoodPrice);
	PlayerPrefsX.SetIntArray("TotalFoodTextValue",LevelDataManager.TotalFoodTextValue);
	
}
	
///FOR MODE 2
public void AllFoodUpgraded2()
{
	// Mode-two version of AllFoodUpgraded. It reads and writes the "…2" keys and LevelDataManager
	// fields, and takes the ShopScript level-3 tables FoodPrice_32 and
	// GivenPrice_3_LevelQuantityName2.
	if(PlayerPrefs.HasKey("UpgradeLevelQuantityName2"))
	{
	LevelDataManager.UpgradeLevelQuantityName2 = PlayerPrefsX.GetIntArray("UpgradeLevelQuantityName2");
	}
	
	LevelDataManager.UpgradeLevelQuantityNameCopy2 = LevelDataManager.UpgradeLevelQuantityName2;
	
	// As in mode one, the snapshot is saved before the levels are raised to 3, so
	// CancelAllFoodUpgraded2 can restore the old values.
	PlayerPrefsX.SetIntArray("UpgradeLevelQuantityNameCopy2",LevelDataManager.UpgradeLevelQuantityNameCopy2);
	
	
	for(int Index = 0; Index < LevelDataManager.UpgradeLevelQuantityName2.Length; Index++)
	{		
		LevelDataManager.UpgradeLevelQuantityName2[Index] = 3;
	}
	
	LevelDataManager.FoodPrice2 = ShopScript.FoodPrice_32;
	LevelDataManager.TotalFoodTextValue2 = ShopScript.GivenPrice_3_LevelQuantityName2;
	PlayerPrefsX.SetIntArray("TotalFoodTextValue2",LevelDataManager.TotalFoodTextValue2);
	PlayerPrefsX.SetIntArray("FoodPrice2",LevelDataManager.FoodPrice2);
	PlayerPrefsX.SetIntArray("UpgradeLevelQuantityName2",LevelDataManager.UpgradeLevelQuantityName2);
	
}


/// <summary>
/// Mode-two version of CancelAllFoodUpgraded. It restores "UpgradeLevelQuantityName2" from its
/// snapshot, stores zeros over the snapshot, reloads the levels, and rebuilds FoodPrice2 and
/// TotalFoodTextValue2 from the ShopScript mode-two tables.
/// </summary>
public void CancelAllFoodUpgraded2()
{
	if(PlayerPrefs.HasKey("UpgradeLevelQuantityNameCopy2"))
	{
		
		PlayerPrefsX.SetIntArray("UpgradeLevelQuantityName2",PlayerPrefsX.GetIntArray("UpgradeLevelQuantityNameCopy2"));
		
		for(int Index = 0; Index < LevelDataManager.UpgradeLevelQuantityName2.Length; Index++)
		{		
			LevelDataManager.UpgradeLevelQuantityNameCopy2[Index] = 0;
		}
		
		PlayerPrefsX.SetIntArray("UpgradeLevelQuantityNameCopy2",LevelDataManager.UpgradeLevelQuantityNameCopy2);
	}	
	
	if(PlayerPrefs.HasKey("UpgradeLevelQuantityName2"))
	{
		// The reload brings the in-memory mode-two levels in line with the values just written
		// back.
		LevelDataManager.UpgradeLevelQuantityName2 = PlayerPrefsX.GetIntArray("UpgradeLevelQuantityName2");
	}
	
	// Levels 0 to 3 map to FoodPrice_02, FoodPrice_12, FoodPrice_22 and FoodPrice_32 and their
	// matching totals; other values leave the entry unchanged.
	for (int Index = 0; Index < LevelDataManager.UpgradeLevelQuantityName2.Length; Index++)
	{
		if(LevelDataManager.UpgradeLevelQuantityName2[Index] == 0)
		{
			LevelDataManager.FoodPrice2[Index] = ShopScript.FoodPrice_02[Index];
			LevelDataManager.TotalFoodTextValue2[Index] = ShopScript.GivenPrice_0_LevelQuantityName2[Index];
		}
		else if(LevelDataManager.UpgradeLevelQuantityName2[Index] == 1)
		{
			LevelDataManager.FoodPrice2[Index] = ShopScript.FoodPrice_12[Index];
			LevelDataManager.TotalFoodTextValue2[Index] = ShopScript.GivenPrice_1_LevelQuantityName2[Index];
		}
		else if(LevelDataManager.UpgradeLevelQuantityName2[Index] == 2)
		{
			LevelDataManager.FoodPrice2[Index] = ShopScript.FoodPrice_22[Index];
			LevelDataManager.TotalFoodTextValue2[Index] = ShopScript.GivenPrice_2_LevelQuantityName2[Index];
		}else if(LevelDataManager.UpgradeLevelQuantityName2[Index] == 3)
		{
			LevelDataManager.FoodPrice2[Index] = ShopScript.FoodPrice_32[Index];
			LevelDataManager.TotalFoodTextValue2[Index] = ShopScript.GivenPrice_3_LevelQuantityName2[Index];
		}
	}
	PlayerPrefsX.SetIntArray("FoodPrice2",LevelDataManager.FoodPrice2);
	PlayerPrefsX.SetIntArray("TotalFoodTextValue2",LevelDataManager.TotalFoodTextValue2);
	
}


	
//******************************************************CUSTOM METHOD END ***************
}
