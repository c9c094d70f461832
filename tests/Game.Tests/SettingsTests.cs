/*
 * Drives the home screen through a Play session from Play.Home that each test disposes at the end
 * of its using block. Each test sends messages to scene objects or presses keys with Run, lets
 * game time pass with "wait" steps, then reads object activity, sprite names, saved ints, the
 * music source and the console output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The home screen's settings bar, help page, share/rate/feedback/privacy links, back key and quit
/// popup, run through the player's HomePlay scene.
/// </summary>
public class SettingsTests
{
	/// <summary>
	/// Path prefix of the settings bar, joined with child names for sprite lookups and passed as
	/// the sender argument of send commands.
	/// </summary>
	const string Bar = "UI Root/Panel_Homeplay/Bar";

	[Fact]
	public void SettingsBarTogglesMusicAndSoundAndSoundManagerFollows ()
	{
		using (Play p = Play.Home ()) {
			// lastPlayed names the clip the bar last played: "SettingBarScaleFront" after opening,
			// "SettingBarScale" after closing.
			Animation bar = p.Find (Bar).GetComponent<Animation> ();
			// The music source on "Engine"; its volume and isPlaying show whether music is on.
			AudioSource music = p.Find ("Engine").GetComponent<AudioSource> ();
			p.Run ("send UI Root OnSettingsButton");
			Assert.Equal ("SettingBarScaleFront", bar.lastPlayed);

			// Both start off. The music button's click sound is gated before it turns effects on,
			// the sound button's after, so one effect plays.
			int effects = AudioSource.clipsAtPointCount;
			p.Run ("send UI Root OnMusicButton", "send UI Root OnSoundButton");
			Assert.Equal (1, p.Int ("music_on"));
			Assert.Equal (1, p.Int ("sound_on"));
			Assert.Equal ("Music_On", p.Sprite (Bar + "/MusicButton"));
			Assert.Equal ("Sound_On", p.Sprite (Bar + "/SoundButton"));
			Assert.Equal (1f, music.volume);
			Assert.True (music.isPlaying);
			Assert.Equal (effects + 1, AudioSource.clipsAtPointCount);

			// The baseline is read again so the earlier effect is not counted twice.
			effects = AudioSource.clipsAtPointCount;
			// In reverse, the music button plays its sound while effects are still on and the
			// sound button turns them off before its gate, so again exactly one effect is
			// expected.
			p.Run ("send UI Root OnMusicButton", "send UI Root OnSoundButton", "send UI Root OnSettingsButton");
			Assert.Equal (0, p.Int ("music_on"));
			Assert.Equal (0, p.Int ("sound_on"));
			Assert.Equal ("Music_Off", p.Sprite (Bar + "/MusicButton"));
			Assert.Equal ("Sound_Off", p.Sprite (Bar + "/SoundButton"));
			// Music off shows as volume 0; whether the source keeps playing is not checked.
			Assert.Equal (0f, music.volume);
			Assert.Equal (effects + 1, AudioSource.clipsAtPointCount);
			Assert.Equal ("SettingBarScale", bar.lastPlayed);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void HelpPageOpensAndClosesToHome ()
	{
		using (Play p = Play.Home ()) {
			// The 0.6 s wait lets the opening scale reach Vector3.one before it is checked.
			p.Run ("send UI Root HelpButton", "wait 0.6");
			Assert.True (p.Find ("UI Root/Panel_HelpPage").activeSelf);
			Assert.Equal (Vector3.one, p.Find ("UI Root/Panel_HelpPage/HelpParent").transform.localScale);
			Assert.False (p.Find ("UI Root/Panel_Homeplay").activeSelf);

			p.Run ("send UI Root OnHelpCloseButton", "wait 0.6");
			Assert.False (p.Find ("UI Root/Panel_HelpPage").activeSelf);
			Assert.True (p.Find ("UI Root/Panel_Homeplay").activeSelf);
			// Returning to home replays the home panel's "HomePlay" animation.
			Assert.Equal ("HomePlay", p.Find ("UI Root/Panel_Homeplay").GetComponent<Animator> ().lastPlayed);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void ShareRateFeedbackAndPrivacyLinks ()
	{
		using (Play p = Play.Home ()) {
			// The last word of each send is the path of the button passed as the sender; the
			// rate-us button is first sent OnLeaderBoardButton.
			p.Run ("send UI Root ShareButton " + Bar + "/ShareButton",
				"send UI Root OnLeaderBoardButton " + Bar + "/RateUsButton",
				"send UI Root OnFeedbackButtonClick " + Bar + "/FeedbackButton",
				"send UI Root OnPrivacyPolicyButton " + Bar + "/PrivacyPolicyButton",
				"wait 0.3");
			// Share goes to the device and the leaderboard does nothing: only feedback and privacy
			// open an address.
			Assert.Equal (2, p.Output.ToString ().Split ('\n').Count (line => line.StartsWith ("OpenURL: ")));
			// OnLeaderBoardButton from the rate-us button does not open the rate-us panel;
			// OnRateUsButtonClick below does.
			Assert.False (p.Find ("ShopParent/Panel_RateUs").activeSelf);

			p.Run ("send UI Root OnRateUsButtonClick " + Bar + "/RateUsButton", "wait 0.3");
			Assert.True (p.Find ("ShopParent/Panel_RateUs").activeSelf);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void BackKeyClosesTheTopLayerFirst ()
	{
		using (Play p = Play.Home (("TimerOn", 1))) {
			// With the timer pref on, collect opens the candy page; Escape closes it without also
			// opening the quit popup.
			p.Run ("send UI Root OnCollectButtonClick", "key Escape", "wait 0.2");
			Assert.False (p.Find ("UI Root/CandyPage_1").activeSelf);
			Assert.False (p.Find ("UI Root/QuitPopup").activeSelf);

			// Mode page, its unlock prompt, the map and the target prompt.
			p.Run ("send UI Root OnPlayButton", "send UI Root OnMode_2_Button", "key Escape", "wait 0.2");
			// Escape closes only the unlock prompt and leaves the mode page open.
			Assert.False (p.Find ("UI Root/Panel_UnlockModePrompt").activeSelf);
			Assert.True (p.Find ("UI Root/Panel_ModePlay").activeSelf);
			p.Run ("send UI Root OnMode_1_Button",
				"send UI Root OnLevelClick UI Root/Panel_Levelplay/Levels/Page_1_Parent/Page1/Level_1", "key Escape");
			Assert.False (p.Find ("UI Root/Panel_TargetPrompt").activeSelf);
			Assert.True (p.Find ("UI Root/Panel_Levelplay").activeSelf);
			// Each further Escape steps back one layer: map to mode page, then mode page to home.
			p.Run ("key Escape");
			Assert.False (p.Find ("UI Root/Panel_Levelplay").activeSelf);
			Assert.True (p.Find ("UI Root/Panel_ModePlay").activeSelf);
			p.Run ("key Escape");
			Assert.False (p.Find ("UI Root/Panel_ModePlay").activeSelf);
			Assert.True (p.Find ("UI Root/Panel_Homeplay").activeSelf);

			// Help, a shop prompt and the achievement list.
			p.Run ("send UI Root HelpButton", "wait 0.6", "key Escape", "wait 0.6");
			Assert.False (p.Find ("UI Root/Panel_HelpPage").activeSelf);
			Assert.True (p.Find ("UI Root/Panel_Homeplay").activeSelf);
			// Escape closes the shop prompt opened from the home page.
			p.Run ("send UI Root OnShopButtonClick UI Root/Panel_Homeplay/Shop/ShopButton", "wait 0.2", "key Escape");
			Assert.False (p.Find ("ShopParent/Panel_Shop").activeSelf);
			p.Run ("send AchievementController OnAchievementButton UI Root/Panel_Homeplay/Achievement/AchievementButton",
				"wait 0.6", "key Escape");
			Assert.False (p.Find ("UI Root/Panel_AchievementPrompt").activeSelf);

			// The bare home page: the quit popup opens, and the next press closes it.
			p.Run ("key Escape");
			Assert.True (p.Find ("UI Root/QuitPopup").activeSelf);
			p.Run ("key Escape", "wait 0.2");
			Assert.False (p.Find ("UI Root/QuitPopup").activeSelf);
			p.AssertNoException ();
		}
	}

	[Fact]
	public void QuitPopupNoRateAndYes ()
	{
		using (Play p = Play.Home ()) {
			// No closes the popup with nothing else opened.
			p.Run ("key Escape", "send UI Root QuitPopupButtonNo", "wait 0.2");
			Assert.False (p.Find ("UI Root/QuitPopup").activeSelf);

			p.Run ("key Escape", "send UI Root QuitPopupButtonRate", "wait 0.2");
			Assert.False (p.Find ("UI Root/QuitPopup").activeSelf);
			// Rate closes the popup and opens the rate-us panel instead.
			Assert.True (p.Find ("ShopParent/Panel_RateUs").activeSelf);

			// The back key closes rate-us, opens the popup again, and Yes quits.
			p.Run ("key Escape", "key Escape", "send UI Root QuitPopupButtonYes");
			// Quit is not requested at the moment Yes is pressed, only once 0.2 s have passed.
			Assert.False (EngineHost.QuitRequested);
			p.Run ("wait 0.2");
			Assert.True (EngineHost.QuitRequested);
			p.AssertNoException ();
		}
	}
}
