// Drives the example's scenes and commands the way a player at the example would, and reads what it prints.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share the static Host and Console, so parallel runs are disabled at assembly level.
/// </summary>
public abstract class Play : IDisposable
{
	protected Play()
	{
		// Static state outlives each test instance, so it is reset before the start commands run.
		Host.Reset();
		GameManager.NextBuutonClicked = false;
		LevelUnlock.PlayerNum = 0;
		Run(Program.Start);
	}

	/// <summary>
	/// Any error the host logged during a test fails that test at disposal.
	/// </summary>
	public void Dispose() => Assert.Empty(Host.errors);

	// Runs example commands, one a line, and returns what they printed.
	protected static string Run(params string[] lines) => Run(() =>
	{
		foreach (var line in lines) Program.Run(line);
	});

	protected static string Run(Action play)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try
		{
			play();
		}
		finally
		{
			// Restoring the console in finally keeps a failing command from capturing later
			// output.
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>
	/// Quoted because the name contains a space.
	/// </summary>
	protected const string Guy = "\"GUY_Fixed (1)\"";
	protected static readonly string[] HunterFireball = { "call Hunter HasFireFnc", "wait 0.1", "call Hunter releaseFirefnc", "wait 0.1", "touch EnrmyFireBall(Clone) " + Guy };
	protected static PlayerMovement Player => Part<PlayerMovement>("GUY_Fixed (1)");
	protected static bool Shown(string name) => Find(name).activeInHierarchy;
	protected static GameObject Find(string name) => Host.FindAny(name);
	protected static T Part<T>(string name) => Find(name).GetComponent<T>();

	// Splash, menu, level N chosen, mission panel closed with OK.
	protected static void StartLevel(int level) => Run("wait 3.1", "call MainMenu LevelNoButton " + level, "wait 1.1", "call GamePlayManager OkButonfnc");
}
