/*
 * Checks the splash, the first-run defaults, level locks, audio toggles, the character shop, level
 * loading, menu links and ad calls. Each test observes output lines that the example prints for
 * scenes, ads and links. The results come from that printed output or from PlayerPrefs. Timing
 * matters: the splash shows the banner at once and loads scene 1 between 2.9 and 3.1 s, so most
 * tests start with a wait of 3.1 s.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashStartsEveryNetworkThenLoadsTheMenu()
	{
		Assert.Equal("ad shown: admob banner bottom\n", Run("wait 2.9"));
		Assert.Equal("scene 1\n", Run("wait 0.2"));
		// Each AdsTest method, and the manager's rewarded call, shows exactly one ad of its own
		// format.
		Assert.Equal("ad shown: unity video\nad shown: heyzap video\nad shown: chartboost interstitial\nad shown: chartboost rewarded video\nad shown: admob interstitial\nad shown: admob rewarded video\n",
			Run("call AdsTest Unity", "call AdsTest Heyzap", "call AdsTest ChartboostInt", "call AdsTest ChartboostVideo", "call AdsTest AdmobInt", "call AdsManager ShowRewardedVideoAdmob"));
	}

	[Fact]
	public void FirstRunSavesDefaultsAndUnlocksLevelOne()
	{
		Run("wait 3.1");
		// The prefs are printed one per line in key order. On a first run only Player1 is owned,
		// level 1 is unlocked and cash starts at 100.
		Assert.Equal("GameLevelComplete = \"false\"\nLevelNo = 1\nMainButtonsTaturial = 0\nMusic = 1\nPickButton = 0\nPlayer1 = 1\nPlayer2 = 0\nPlayer3 = 0\nRateUS = 0\nSound = 1\nStickPick = 0\nTotalCash = 100\n", Run("prefs"));
		Assert.False(Shown("Level1/LockImage"));
		Assert.True(Shown("Level2/LockImage"));
	}

	[Fact]
	public void SavedLevelUnlocksEveryLevelUpToIt()
	{
		// A LevelNo saved beforehand unlocks every level up to it. It also skips the first-run
		// defaults, so TotalCash stays unset and reads 0.
		PlayerPrefs.SetInt("LevelNo", 3);
		Run("wait 3.1");
		Assert.False(Shown("Level3/LockImage"));
		Assert.True(Shown("Level4/LockImage"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
	}

	[Fact]
	public void SoundAndMusicButtonsSaveAndSetTheVolumes()
	{
		PlayerPrefs.SetInt("LevelNo", 1);
		PlayerPrefs.SetFloat("Music", 0f);
		PlayerPrefs.SetFloat("Sound", 1f);
		Run("wait 3.1");
		// Each toggle shows the button that switches its setting back. Music saved as 0 shows
		// MusicOn, and sound saved as 1 shows SoundOff.
		Assert.True(Shown("MusicOn") && !Shown("MusicOff") && !Shown("SoundOn") && Shown("SoundOff"));
		var sources = Find("MainMenu").GetComponents<AudioSource>();
		Run("call MainMenu MusicOnButtonFnc", "call MainMenu SoundOffButtonFnc");
		// The first AudioSource on MainMenu plays the music and the second plays the sounds.
		Assert.Equal((1f, 0f), (sources[0].volume, sources[1].volume));
		Assert.Equal((1f, 0f), (PlayerPrefs.GetFloat("Music"), PlayerPrefs.GetFloat("Sound")));
		Run("call MainMenu MusicOffButtonFnc", "call MainMenu SoundOnButtonFnc");
		Assert.Equal((0f, 1f), (sources[0].volume, sources[1].volume));
	}

	[Fact]
	public void ShopRefusesWithoutCashAndSellsWithIt()
	{
		Run("wait 3.1", "call MainMenu NextButtonFnc", "call MainMenu BuyButtonFnc");
		Assert.True(Shown("NotEnoughCashPanl"));
		// While the not-enough-cash panel is open, the camera culls layer 8 and draws all other
		// layers. Closing the panel restores all layers (−1).
		Assert.Equal(~(1 << 8), Camera.main.cullingMask);
		Run("call MainMenu NotenoughCloseButtonFnc");
		Assert.Equal(-1, Camera.main.cullingMask);
		PlayerPrefs.SetInt("TotalCash", 2300);
		Run("call MainMenu BuyButtonFnc", "call MainMenu NextButtonFnc", "call MainMenu BuyButtonFnc", "call MainMenu CharacterSelectButtonFnc");
		// 2300 cash buys both characters and leaves 100. The pair costs 2200, and since the third
		// costs 1200, the second costs 1000.
		Assert.Equal((1, 1, 100), (PlayerPrefs.GetInt("Player2"), PlayerPrefs.GetInt("Player3"), PlayerPrefs.GetInt("TotalCash")));
		Assert.True(Shown("Goko3") && Shown("SelectButtton") && !Shown("BuyButton"));
		Assert.Equal(3, LevelUnlock.PlayerNum);
	}

	[Fact]
	public void ShopCountsClicksAndPricesEachCharacter()
	{
		PlayerPrefs.SetInt("LevelNo", 1);
		PlayerPrefs.SetInt("Player2", 1);
		Run("wait 3.1", "call MainMenu NextButtonFnc");
		Assert.True(Shown("Goko2") && !Shown("Goko1") && Shown("SelectButtton") && !Shown("BuyButton") && Shown("PreviousButton"));
		Run("call MainMenu NextButtonFnc");
		var menu = Part<MainMenuGui>("MainMenu");
		Assert.Equal((0, 3, "1200"), (menu.ButtonClickCount, menu.PNum, menu.PriceText.text));
		// On the last character Next is hidden, and Buy shows because the character is not owned.
		Assert.True(Shown("BuyButton") && !Shown("NextButton"));
		Run("call MainMenu PreviousButtonFnc");
		Assert.True(Shown("Goko2") && !Shown("Goko3") && Shown("NextButton"));
		Run("call MainMenu PreviousButtonFnc");
		Assert.Equal((0, 1), (menu.ButtonClickCount, menu.PNum));
		// Back on the first character, Previous is hidden.
		Assert.True(Shown("Goko1") && !Shown("Goko2") && !Shown("PreviousButton"));
	}

	[Fact]
	public void LevelButtonSavesTheChoiceAndLoadsTheGameAfterASecond()
	{
		Run("wait 3.1");
		var bar = Part<Image>("LoadingImage");
		// Nothing loads before 0.9 s. Scene 2 loads by 1.1 s, with the loading bar at 0.9 when it
		// does.
		Assert.Equal("", Run("call MainMenu LevelNoButton 2", "wait 0.9"));
		Assert.Equal("scene 2\n", Run("wait 0.2"));
		// The chosen level and the default character (1) are saved.
		Assert.Equal((2, 1, 0.9f), (PlayerPrefs.GetInt("Level#"), PlayerPrefs.GetInt("PlayerUnlock"), bar.fillAmount));
		Assert.Equal(2, MainMenuGui.LevelNo);
	}

	[Fact]
	public void EscapeOpensQuitAndLinksOpenTheirPages()
	{
		Run("wait 3.1");
		// Escape shows an interstitial along with the quit panel.
		Assert.Equal("ad shown: admob interstitial\n", Run("press Escape"));
		Assert.True(Shown("Quit"));
		Assert.Equal("open URL https://play.google.com/store/apps/details?id=com.example.heroapp\nopen URL https://play.google.com/store/apps/developer?id=Example\nopen URL https://privacy-policy.example/policy.docx\n",
			Run("call MainMenu RateUsFnc", "call MainMenu MoreGamesButtonFnc", "call MainMenu PriacyButtonFnc"));
		PlayerPrefs.SetInt("TotalCash", 460);
		Run("wait 0.02");
		// The cash label reads its pref again within one frame.
		Assert.Equal("460", Part<Text>("TotalCashText").text);
		Run("call MainMenu QuitYesButtonFnc");
		Assert.True(Host.quit);
	}

	[Fact]
	public void GameAdButtonsCycleThePriorityAndRemoveAdsSilencesAll()
	{
		StartLevel(1);
		Assert.Equal("ad shown: unity video\nad shown: heyzap video\nad shown: admob interstitial\n",
			Run("call GamePlayManager UnityheyzapAdmobFnc", "call GamePlayManager UnityheyzapAdmobFnc", "call GamePlayManager UnityheyzapAdmobFnc"));
		// Each call shows the next of three networks in turn. The priority wraps back to 0, and
		// AdsTime counts one round.
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("AdsPriority"), PlayerPrefs.GetInt("AdsTime")));
		Assert.Equal("ad hidden: admob banner bottom\nad shown: admob banner bottom\n", Run("call AdsManager HideBanner", "call AdsManager ShowBanner"));
		// Only one interstitial appears over the two ten-second waits.
		Assert.Equal("ad shown: admob interstitial\n", Run("wait 10", "call GamePlayManager AddShow", "wait 10"));
		PlayerPrefs.SetInt("RemoveAds", 1);
		// With RemoveAds set to 1, none of these calls prints any ad, banners included.
		Assert.Equal("", Run("call GamePlayManager UnityheyzapAdmobFnc", "call GamePlayManager AddShow", "call GamePlayManager UntiyHeyzapAdFnc", "call AdsManager ShowBanner",
			"call AdsManager PauseAndExitNoFnWithChartBosst", "call AdsManager ShowChartboostInterstitial", "call AdsManager ShowHeyzapVideo"));
	}

	[Fact]
	public void ClearAdsWalkUnityHeyzapAdmobByAdsTime()
	{
		Run("wait 3.1");
		Assert.Equal("ad shown: unity video\nad shown: heyzap video\nad shown: admob interstitial\n",
			Run("call MainMenu heyzapunityadmob", "call MainMenu Unity", "call MainMenu heyzapunityadmob"));
		Assert.Equal(1, PlayerPrefs.GetInt("AdsTime"));
		// With AdsTime at 1 the call shows nothing and moves AdsTime to 2. At 2, after a
		// ten-second wait, it shows an interstitial. The next call leaves AdsTime at 0.
		Assert.Equal("", Run("call AdsManager LevelFailedAndClearAds"));
		Assert.Equal(2, PlayerPrefs.GetInt("AdsTime"));
		Assert.Equal("ad shown: admob interstitial\n", Run("wait 10", "call AdsManager LevelFailedAndClearAds"));
		Assert.Equal("", Run("call AdsManager LevelFailedAndClearAds"));
		Assert.Equal(0, PlayerPrefs.GetInt("AdsTime"));
		// The calls that include chartboost alternate between a rewarded video and an
		// interstitial. The variant without it shows one interstitial after the wait.
		Assert.Equal("ad shown: chartboost rewarded video\nad shown: chartboost interstitial\nad shown: admob interstitial\n",
			Run("call AdsManager PauseAndExitNoFnWithChartBosst", "call AdsManager PauseAndExitNoFnWithChartBosst", "wait 10", "call AdsManager PauseAndExitNoButtonFnWithoutChartboost"));
	}
}
