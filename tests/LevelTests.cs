/*
 * Plays whole levels and checks their setup, tutorials, HUD, pass and fail screens, saved progress
 * and in-game buttons. Each test starts from the reset state that Play builds, then drives the
 * level with commands and waits. Pass and fail results are read from panels shown in the scene and
 * from PlayerPrefs. Cash follows one rule that these tests pin down: 30 per kill plus 100 for a
 * passed level, added to the saved total. For example, a level passed from 100 cash with 2 kills
 * ends at 100 + 60 + 100 = 260.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	static string Text(string name) => Part<Text>(name).text;

	[Theory]
	[InlineData(1, "Go to Location, Show in Map With Given ability", 3, 300f)]
	[InlineData(2, "Kill 2 Dinosaurs With Given Ability", 6, 300f)]
	[InlineData(10, "Fight with 2 hunters, Kill 3 Dinosaur and 3 spiders,Destroy 3 Trees", 7, 400f)]
	public void LevelSetupFollowsTheChosenLevel(int level, string description, int enemies, float timer)
	{
		// Registers a setup for scene 2 that builds the game scene and then moves that level's
		// P<n>Point spawn marker. The hero's position then shows that the hero spawns at the
		// chosen level's point.
		Host.Register(2, () =>
		{
			Scenes.Game();
			Find("P" + level + "Point").transform.position = new Vector3(3f, 0f, 4f);
		});
		StartLevel(level);
		Assert.True(Shown("L" + level));
		Assert.False(Shown(level == 1 ? "L2" : "L1"));
		Assert.Equal("(3, 0, 4)", Find("GUY_Fixed (1)").transform.position.ToString());
		// Each level has its own mission text, enemy total and timer; level 10, for example, has 7
		// enemies and 400 s.
		Assert.Equal((description, enemies, timer), (Text("LevelDescriptionText"), SceneManager1.TotalEnemies, Part<GameManager>("GamePlayManager").Timer));
	}

	[Fact]
	public void SkinFollowsTheSelectedCharacter()
	{
		// One NextButtonFnc moves from the first character to the second before selecting, so both
		// body parts get that character's material.
		Run("wait 3.1", "call MainMenu NextButtonFnc", "call MainMenu CharacterSelectButtonFnc", "call MainMenu LevelNoButton 1", "wait 1.1");
		Assert.Equal("material2", Part<SkinnedMeshRenderer>("Body").material.name);
		Assert.Equal("material2", Part<SkinnedMeshRenderer>("Head").material.name);
	}

	[Fact]
	public void MissionPanelWaitsForOkThenTutorialsRunOnLevelsOneAndThree()
	{
		Run("wait 3.1", "call MainMenu LevelNoButton 1", "wait 1.1");
		// Until OK is pressed, the mission panel stops time and the background music.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("TutarialPanel"));
		Assert.False(Part<AudioSource>("BGMusic").enabled);
		Run("call GamePlayManager OkButonfnc", "wait 1");
		Assert.True(Part<AudioSource>("BGMusic").enabled);
		Assert.Equal("This is map where you can see the enemy loaction.", Text("TaturialText"));
		Assert.True(Shown("TaturialPanel") && Shown("LeftUpperArrow") && !Shown("KickPunchButton"));
		// The level 1 tutorial advances by time: after 18.5 s it has reached the punch button
		// step.
		Run("wait 18.5");
		Assert.True(Shown("KickPunchButton") && Shown("RightBottomPunchArrow"));
		Run("wait 18");
		// The end of the level 1 tutorial saves MainButtonsTaturial as 1, which the level 3
		// tutorial then continues from.
		Assert.Equal((1, "Let's Demolish the Enemies !!"), (PlayerPrefs.GetInt("MainButtonsTaturial"), Text("TaturialText")));
		Assert.True(Shown("OkButton") && !Shown("KickPunchButton"));
		Run("call GamePlayManager MainMenuButtonFnc", "wait 1.1", "call MainMenu LevelNoButton 3", "wait 1.1", "call GamePlayManager OkButonfnc", "wait 1");
		Assert.Equal("From this Button You can enter into Fire Mode", Text("TaturialText"));
		Assert.True(Shown("LeftCenterImage") && !Shown("FlyButton"));
		Run("wait 11.5");
		// After 11.5 s the level 3 tutorial saves 2, brings back the fly button and closes the
		// panel.
		Assert.Equal(2, PlayerPrefs.GetInt("MainButtonsTaturial"));
		Assert.True(Shown("FlyButton") && !Shown("TaturialPanel"));
	}

	[Fact]
	public void HudShowsTimeScoreHealthAndHidesTheMapUnderAPanel()
	{
		StartLevel(2);
		Run("wait 1", "press M", "touch RightFist Spider", "press M", "touch RightFist Spider", "touch HunterHitBox " + Guy, "wait 0.1");
		// One second into the 300 s timer shows 4:59. The two spider punches kill once, for 30.
		// One blow sets the health slider to 97.
		Assert.Equal(("4:59", "$ 30", 97f), (Text("TimeText"), Text("GamePlayScore"), Part<Slider>("playerHealthBarSlider").value));
		Assert.True(Shown("Map"));
		Find("PausePanel").SetActive(true);
		Run("call GamePlayManager PauseButtonFnc", "wait 0.1");
		// With the pause panel active, the pause button also hides the map.
		Assert.False(Shown("Map"));
	}

	[Fact]
	public void LevelOneMissionWalksThreePositionsToLevelPassed()
	{
		StartLevel(1);
		// Going to Position3's spot first does not count: the positions must be reached in order.
		Run("move " + Guy + " 10 0 20", "wait 0.1");
		Assert.True(!L1Complete.Level1Complete && Shown("Position1") && !Shown("Position3"));
		Run("move " + Guy + " 0 0 10", "wait 0.1");
		Assert.True(!Shown("Position1") && Shown("Position2") && !Shown("Position3"));
		Assert.False(Part<bl_MiniMapItem>("Position1").enabled);
		// Position2 is reached at (10, 0, 10). The step back to (0, 0, 10) does not undo it.
		Run("move " + Guy + " 10 0 10", "wait 0.1", "move " + Guy + " 0 0 10", "wait 0.1");
		Assert.True(!Shown("Position2") && Shown("Position3"));
		Run("move " + Guy + " 10 0 20", "wait 2.4");
		Assert.True(L1Complete.Level1Complete && !Shown("Position3"));
		// Level1Complete is set between 2.4 and 2.6 s after the last position, and the passed
		// panel appears only once that window ends.
		Assert.False(Shown("LevelPassedPanel"));
		Run("wait 0.2");
		Assert.True(Shown("LevelPassedPanel") && !Shown("InGamePAnel") && !Shown("Map"));
		// Level 1 has no kills, so it earns 100, which with the default 100 makes a total of 200.
		Assert.Equal(("0", "$ 100", "$ 200"), (Text("LCEnemyKillTxt"), Text("LCCashText"), Text("LCTotalCash")));
		Run("wait 3");
		// The total cash and the next level are saved, and level 1 never asks for a rating.
		Assert.Equal((200, 2), (PlayerPrefs.GetInt("TotalCash"), PlayerPrefs.GetInt("LevelNo")));
		Assert.False(Shown("RateUSPanl"));
	}

	[Fact]
	public void LevelOnePlayedAgainInOneRunWaitsForItsThreePositions()
	{
		string[] walk = { "move " + Guy + " 0 0 10", "wait 0.1", "move " + Guy + " 10 0 10", "wait 0.1", "move " + Guy + " 10 0 20", "wait 3" };
		StartLevel(1);
		Run(walk);
		// Replaying level 1 in the same run starts with the positions undone. The level does not
		// pass before they are walked again, and it then adds 100 more.
		Run("call GamePlayManager MainMenuButtonFnc", "wait 1.1", "call MainMenu LevelNoButton 1", "wait 1.1", "call GamePlayManager OkButonfnc", "wait 3");
		Assert.False(Shown("LevelPassedPanel"));
		Assert.Equal(200, PlayerPrefs.GetInt("TotalCash"));
		Run(walk);
		Assert.True(Shown("LevelPassedPanel"));
		Assert.Equal(300, PlayerPrefs.GetInt("TotalCash"));
	}

	[Fact]
	public void LevelTwoPassesOnTwoKillsAndAsksForARating()
	{
		PlayerPrefs.SetInt("LevelNo", 2);
		PlayerPrefs.SetInt("TotalCash", 100);
		StartLevel(2);
		Run("press M", "touch RightFist Spider", "press M", "touch RightFist Spider");
		// The Dino takes three kicks to die, so the loop gives the second kill.
		for (int i = 0; i < 3; i++) Run("press L", "touch RightFist Dino");
		Run("wait 2.7");
		Assert.True(Shown("LevelPassedPanel"));
		Assert.False(Shown("RateUSPanl"));
		// The rating panel follows the passed panel 0.3 to 0.7 s later, and only from level 2 on.
		Run("wait 0.4");
		Assert.True(Shown("RateUSPanl"));
		// Reading the texts: 2 kills × 30 = 60, plus 100 makes 160 for the level, and with the 100
		// set before the level the total is 260.
		Assert.Equal(("2", "$ 60", "$ 160", "$ 260"), (Text("LCEnemyKillTxt"), Text("LCSwagTxt"), Text("LCCashText"), Text("LCTotalCash")));
		Assert.Equal((260, 3), (PlayerPrefs.GetInt("TotalCash"), PlayerPrefs.GetInt("LevelNo")));
	}

	[Theory]
	[InlineData(3, 4, true)]
	[InlineData(3, 5, false)]
	[InlineData(9, 11, true)]
	[InlineData(15, 18, true)]
	public void EachLevelPassesAtItsOwnCashTarget(int level, int kills, bool passes)
	{
		StartLevel(level);
		// The kill count is set directly. Level 3 passes at 4 kills but not at 5, so it passes
		// only at its own target.
		GameManager.EnemyKillCount = kills;
		Run("wait 3");
		Assert.Equal(passes, Shown("LevelPassedPanel"));
		// For example, level 9 with 11 kills ends at 100 + 330 + 100 = 530. A failed level leaves
		// the default 100.
		Assert.Equal(passes ? 100 + kills * 30 + 100 : 100, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(passes && level < 15 ? level + 1 : 1, PlayerPrefs.GetInt("LevelNo"));
		// Only passing level 15 sets GameLevelComplete to the string true. That level also sends
		// LevelNo back to 1.
		Assert.Equal(passes && level == 15 ? "true" : "false", (string)Host.Prefs["GameLevelComplete"]);
	}

	[Fact]
	public void TimerRunningOutFailsTheLevelOnce()
	{
		StartLevel(2);
		Run("wait 300");
		// At exactly 300 s the level has not failed yet. It fails by 301.6 s.
		Assert.False(Shown("LevelFailedPanel"));
		Run("wait 1.6");
		Assert.True(Shown("LevelFailedPanel"));
		Assert.Equal((0f, "$ 20", "$ 120"), (Time.timeScale, Text("LFCashText"), Text("LFTotalCash")));
		Run("call GamePlayManager ResumeButtonFnc", "wait 5");
		// Resuming and waiting five more seconds does not add the 20 again.
		Assert.Equal(120, PlayerPrefs.GetInt("TotalCash"));
	}

	[Fact]
	public void HealthRunningOutFailsTheLevel()
	{
		StartLevel(4);
		for (int i = 0; i < 3; i++) Run(HunterFireball.Append("wait 2.1").ToArray());
		// Three fireballs at 34 each take the hero from 100 to −2.
		Assert.Equal(-2, Player.PlayerHealth);
		Assert.True(Shown("LevelFailedPanel"));
		Assert.Equal((0f, 120), (Time.timeScale, PlayerPrefs.GetInt("TotalCash")));
	}

	[Fact]
	public void PauseResumeRestartMenuAndNextButtons()
	{
		StartLevel(2);
		Run("call GamePlayManager PauseButtonFnc");
		Assert.Equal(0f, Time.timeScale);
		Run("call GamePlayManager ResumeButtonFnc");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("scene 2\n", Run("call GamePlayManager PauseButtonFnc", "call GamePlayManager RestartLevelButtonFnc", "wait 1.1"));
		Assert.Equal("scene 1\n", Run("call GamePlayManager MainMenuButtonFnc", "wait 1.1"));
		Assert.False(Shown("LevelSelectionPanl"));
		// NextButtonFnc also returns to scene 1, but it leaves the level selection panel open,
		// which MainMenuButtonFnc does not.
		Assert.Equal("scene 2\nscene 1\n", Run("call MainMenu LevelNoButton 2", "wait 1.1", "call GamePlayManager NextButtonFnc", "wait 1.1"));
		Assert.True(Shown("LevelSelectionPanl"));
	}

	[Fact]
	public void InGameSoundMusicAndRateUsButtons()
	{
		StartLevel(2);
		Run("call GamePlayManager SoundOffButtonFnc", "call GamePlayManager MusicOffButtonFnc");
		// Sound off mutes the AudioListener, and music off silences the BGMusic source. Each
		// choice is saved.
		Assert.Equal((0f, 0f, 0f), (AudioListener.volume, Part<AudioSource>("BGMusic").volume, PlayerPrefs.GetFloat("Music")));
		Run("call GamePlayManager SoundOnButtonFnc", "call GamePlayManager MusicOnButtonFnc");
		Assert.Equal((1f, 1f, 1f), (AudioListener.volume, Part<AudioSource>("BGMusic").volume, PlayerPrefs.GetFloat("Sound")));
		var store = "open URL https://play.google.com/store/apps/details?id=com.example.heroapp\n";
		// Both rate-us buttons open the same store page once each, and the choice is saved in
		// RateUS.
		Assert.Equal(store + store, Run("call GamePlayManager RateUSLink", "call GamePlayManager NowButtonFnc"));
		Assert.Equal(1, PlayerPrefs.GetInt("RateUS"));
	}
}
