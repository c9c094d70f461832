using Xunit;

/// <summary>
/// The shop on "ShopParent": ingredient upgrades bought for coins, and what they change in play.
/// </summary>
public class ShopTests
{
	const string Rows = "ShopParent/Panel_Shop/ShopPrompt/";

	[Fact]
	public void AnUpgradeCostsItsPriceRaisesCapacityAndPriceInTheNextDayAndCountsForAchievements ()
	{
		using (Play p = Play.Returning (("Total_Cash", 500))) {
			const string Achievements = "send AchievementController OnAchievementButton AchievementButton";
			p.Run (Achievements, "wait 1", "send AchievementController OnAchievementCloseButton", "wait 0.5");
			p.Run ("send UI Root OnShopButtonClick UI Root/Panel_Homeplay/Shop/ShopButton", "wait 0.3");
			Assert.True (p.Find ("ShopParent/Panel_Shop").activeSelf);
			string cost = p.Label (Rows + "Mode1/Item_1/UpgradeLabel").Split ('\n') [1];

			p.Run ("send ShopParent OnUpgradeButton " + Rows + "Mode1/Item_1");
			Assert.Equal (500 - int.Parse (cost), p.Int ("Total_Cash"));
			Assert.Equal (1, p.Saved ("UpgradeLevelQuantityName") [0]);
			Assert.Equal (ShopScript.FoodPrice_1 [0], p.Saved ("FoodPrice") [0]);
			Assert.Equal (int.Parse (cost), p.Saved ("AchievementValueArray") [10]);
			Assert.Equal (int.Parse (cost), p.Saved ("AchievementValueArray") [12]);

			// Too few coins for the next level: the more-coins prompt, and nothing is charged.
			p.Run ("send ShopParent OnUpgradeButton " + Rows + "Mode1/Item_1");
			Assert.True (p.Find ("ShopParent/MoreCoinsPopUp").activeSelf);
			Assert.Equal (500 - int.Parse (cost), p.Int ("Total_Cash"));
			Assert.Equal (1, p.Saved ("UpgradeLevelQuantityName") [0]);

			// The achievements, opened again, show the coins spent.
			p.Run ("key Escape", "send ShopParent OnShopCloseButton", "wait 0.5", Achievements, "wait 1");
			Assert.Equal (cost + "/1000", p.Label ("AchievementSet_11/Basebg/ItemBox/BarBase/BaseLabel"));
			p.Run ("send AchievementController OnAchievementCloseButton", "wait 0.5");

			// The next day starts with the bigger box, still holding the old stock.
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_1_Button", "send UI Root OnLevelClick Level_1",
				"send UI Root OnContinueButton", "wait 6");
			Assert.Equal (ShopScript.GivenPrice_1_LevelQuantityName [0], LevelDataManager.TotalFoodTextValue [0]);
			Assert.Equal (ShopScript.GivenPrice_0_LevelQuantityName [0].ToString (), p.Label ("UI Root/FoodShelf/FoodBox_1/TextValue"));
			p.AssertNoException ();
		}
	}
}
