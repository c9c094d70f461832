/*
 * Checks LevelDataManager.AddHeart in one home run: the saved count clamps to 0..10, and after a
 * drop one heart returns once the countdown in lbTimeLife has run out.
 */
using Xunit;

/// <summary>
/// LevelDataManager's own rules: the hearts.
/// </summary>
public class LevelDataTests
{
	[Fact]
	public void HeartsStayWithinZeroToTenAreSavedAndOneComesBackAfterTheInterval ()
	{
		using (Play p = Play.Home (("heart", 10))) {
			// From 10, -20 clamps to 0, and +50 clamps to 10 with the label "Full".
			LevelDataManager.AddHeart (-20);
			Assert.Equal (0, p.Int ("heart"));
			LevelDataManager.AddHeart (50);
			Assert.Equal (10, p.Int ("heart"));
			Assert.Equal ("Full", LevelDataManager.lbTimeLife);

			LevelDataManager.AddHeart (-2);
			Assert.Equal (8, p.Int ("heart"));
			string[] countdown = LevelDataManager.lbTimeLife.Split (':');
			// The countdown reads "mm:ss", so "05:00" gives 300 seconds; waiting one second less
			// leaves the count at 8.
			int seconds = int.Parse (countdown [0]) * 60 + int.Parse (countdown [1]);
			p.Run ("wait " + (seconds - 1));
			Assert.Equal (8, p.Int ("heart"));
			p.Run ("wait 1.1");
			Assert.Equal (9, p.Int ("heart"));
			// At 9 hearts, still below 10, the countdown starts again at the same value.
			Assert.Equal (countdown [0] + ":" + countdown [1], LevelDataManager.lbTimeLife);
			p.AssertNoException ();
		}
	}
}
