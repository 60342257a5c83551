/*
 * Runs the splash, chooses level 1, and checks that the show command prints level 1's mission text
 * and 300 s timer after scene 2 loads.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void SplashMenuAndLevelOneStart()
	{
		var output = Run("wait 3.1", "call MainMenu LevelNoButton 1", "wait 1.1", "show LevelDescriptionText", "show GamePlayManager");
		Assert.Matches("scene 1\n(.|\n)*scene 2\n", output);
		Assert.Contains("  Text.text = \"Go to Location, Show in Map With Given ability\"\n", output);
		Assert.Contains("  GameManager.Timer = 300\n", output);
	}
}
