using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// LevelDataManager's own rules that the jobs rest on: the hearts, and the day tables of both modes.
/// </summary>
public class LevelDataTests
{
	[Fact]
	public void HeartsStayWithinZeroToTenAreSavedAndOneComesBackAfterTheInterval ()
	{
		using (Play p = Play.Home (("heart", 10))) {
			LevelDataManager.AddHeart (-20);
			Assert.Equal (0, p.Int ("heart"));
			LevelDataManager.AddHeart (50);
			Assert.Equal (10, p.Int ("heart"));
			Assert.Equal ("Full", LevelDataManager.lbTimeLife);

			LevelDataManager.AddHeart (-2);
			Assert.Equal (8, p.Int ("heart"));
			string[] countdown = LevelDataManager.lbTimeLife.Split (':');
			int seconds = int.Parse (countdown [0]) * 60 + int.Parse (countdown [1]);
			p.Run ("wait " + (seconds - 1));
			Assert.Equal (8, p.Int ("heart"));
			p.Run ("wait 1.1");
			Assert.Equal (9, p.Int ("heart"));
			Assert.Equal (countdown [0] + ":" + countdown [1], LevelDataManager.lbTimeLife);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void EveryDayOfBothModesHasKnownDishesUnlockedIngredientsAndAReachableTarget ()
	{
		using (Play p = Play.Home ()) {
			for (int mode = 1; mode <= 2; mode++) {
				for (int day = 1; day <= 66; day++) {
					if (mode == 1) {
						LevelDataManager.FetchLevelData (day);
					} else {
						LevelDataManager.FetchLevelData2 (day);
					}
					int[] locks = mode == 1 ? LevelDataManager.FoodLockValue : LevelDataManager.FoodLockValue2;
					int[] prices = mode == 1 ? LevelDataManager.FoodPrice : LevelDataManager.FoodPrice2;
					string[] names = mode == 1 ? LevelDataManager.FoodItemsName : LevelDataManager.FoodItemsName2;
					Assert.NotEmpty (LevelDataManager.MakingProductId);
					int cheapest = int.MaxValue;
					foreach (int dish in LevelDataManager.MakingProductId) {
						Assert.InRange (dish, 0, Math.Min (names.Length, LevelDataManager.MenuMaterialProductId.Length) - 1);
						int[] recipe = LevelDataManager.MenuMaterialProductId [dish];
						Assert.All (recipe, i => Assert.Equal (1, locks [i]));
						cheapest = Math.Min (cheapest, Mathf.CeilToInt (1.25f * recipe.Sum (i => prices [i])));
					}
					Assert.True (LevelDataManager.level_Target_Money <= LevelDataManager.level_Total_Customers * cheapest, "mode " + mode + " day " + day);
					Assert.True (LevelDataManager.level_Time_Min * 60 + LevelDataManager.level_Time_Sec > 0);
				}
			}
			Assert.Equal (1, PlayerPrefsX.GetIntArray ("FoodLockValue2") [20]);
			p.AssertNoException ();
		}
	}
}
