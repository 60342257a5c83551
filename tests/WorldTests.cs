/*
 * Checks the world's actors: the Hunter, the wandering Dino and Spider, a tree that falls, money,
 * a car going back and forth, fly mode, footprints and gizmos. Tests place the hero with move
 * commands to cross distance bands. They then read animator bools, Animation clip names,
 * NavMeshAgent speeds, positions and counts of cloned objects. Many checks bracket a time window
 * with two waits to pin down when something happens; for example, the Hunter is gone only between
 * 3.4 and 3.6 s after the kill.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class WorldTests : Play
{
	/// <summary>
	/// Formats with the invariant culture, so decimals print with a dot whatever the machine's
	/// locale.
	/// </summary>
	static string Move(string name, Vector3 p) => FormattableString.Invariant($"move {name} {p.x} {p.y} {p.z}");
	static Vector3 At(string name) => Find(name).transform.position;
	/// <summary>
	/// This order is the one that the arrays of shown buttons are compared against.
	/// </summary>
	static readonly string[] Buttons = { "KickPunchButton", "Tab", "FireButton", "CrossHair", "Jump" };
	static string Playing(string name) => Part<Animation>(name).playing;

	[Fact]
	public void HunterIdlesChasesFightsThrowsFireAndDiesOnce()
	{
		StartLevel(4);
		var hunter = Part<Animator>("Hunter");
		Run("wait 0.1");
		// Before the hero comes near, the Hunter stands at x 50 with zero speed.
		Assert.True(!hunter.GetBool("Run") && Part<NavMeshAgent>("Hunter").speed == 0f && At("Hunter").x == 50f);
		Run("call Hunter HasFireFnc", "wait 0.1");
		Assert.True(Shown("HunterHand/EnrmyFireBall(Clone)") && Shown("AlertImage"));
		Run("call Hunter releaseFirefnc", "wait 0.1");
		var ball = Find("EnrmyFireBall(Clone)");
		Assert.True(ball.transform.parent == null && ball.GetComponent<CapsuleCollider>().isTrigger && !Shown("AlertImage"));
		// The released ball leaves the hand, becomes a trigger and flies along −x at 1000.
		Assert.Equal(-1000f, ball.GetComponent<Rigidbody>().velocity.x, 2);
		Run("move " + Guy + " 30 0 0", "wait 0.1");
		// At 20 units away the Hunter runs at speed 3.
		Assert.True(hunter.GetBool("Run") && Part<NavMeshAgent>("Hunter").speed == 3f && At("Hunter").x < 50f);
		Run("wait 7");
		Assert.True(hunter.GetBool("KickPunch") && !hunter.GetBool("Run"));
		for (int i = 0; i < 3; i++) Run("press M", "touch RightFist Hunter", "wait 0.02");
		Assert.True(hunter.GetBool("Death") && Find("Hunter").tag == "Dead" && !Part<bl_MiniMapItem>("Hunter").enabled);
		// Hits after death change neither the kill count nor the health.
		Run("call Hunter gotHit", "call Hunter BatStrike", "wait 3.4");
		Assert.Equal((1, 0), (GameManager.EnemyKillCount, Part<EnemyAI>("Hunter").Health));
		Run("wait 0.2");
		Assert.Null(Find("Hunter"));
	}

	[Fact]
	public void HunterFireKillIsCountedOnceAndTheBodyTakesNoMoreHits()
	{
		StartLevel(4);
		Run("call " + Guy + " HasFirCeFnc", "wait 1.6", "call " + Guy + " IsFireFnc", "call " + Guy + " FireThrowFnc", "wait 0.1", "touch FireBall(Clone) Hunter", "wait 1");
		Assert.Equal(1, GameManager.EnemyKillCount);
		// After the fire kill, the fist touch on the body makes the harness print no contact.
		Assert.Contains("no contact", Run("press M", "touch RightFist Hunter", "wait 0.1"));
		Assert.Equal(1, GameManager.EnemyKillCount);
	}

	[Fact]
	public void DinoAndSpiderWanderChaseAttackEveryFourSecondsAndDie()
	{
		StartLevel(4);
		Run("wait 1");
		Assert.Contains(Playing("Dino"), new[] { "Walk", "Idle1" });
		Run(Move(Guy, At("Dino") + new Vector3(20f, 0f, 0f)), "wait 0.1");
		// At 20 units the Dino runs at speed 6.
		Assert.Equal(("Run", 6f), (Playing("Dino"), Part<NavMeshAgent>("Dino").speed));
		Run("wait 3");
		Assert.Equal(("Attack", 97), (Playing("Dino"), Player.PlayerHealth));
		Run("wait 4");
		// A second bite lands four seconds after the first and costs 3 more.
		Assert.Equal(94, Player.PlayerHealth);
		for (int i = 0; i < 3; i++) Run("press M", "touch RightFist Dino", "wait 0.02");
		// Death turns off the AI, its collider and its minimap icon.
		Assert.True(Playing("Dino") == "Death" && !Part<AttackingAI>("Dino").enabled && !Part<BoxCollider>("Dino").enabled && !Part<bl_MiniMapItem>("Dino").enabled);
		Assert.Equal(1, GameManager.EnemyKillCount);
		Run("call Spider HedDeath", "wait 0.02");
		Assert.Equal(("Head SHOT", "red"), (Part<TextMesh>("ShotText(Clone)").text, Part<TextMesh>("ShotText(Clone)").color.ToString()));
		// A head shot spawns red text and a green score of +40.
		Assert.Equal(("+40", "green"), (Part<TextMesh>("ScoreText(Clone)").text, Part<TextMesh>("ScoreText(Clone)").color.ToString()));
		Assert.True(Shown("BloodFX(Clone)") && Playing("Spider") == "Death");
		Run("wait 5");
		Assert.True(Find("Dino") == null && Find("Spider") == null);
	}

	[Fact]
	public void AttackingAiBandsAreThirtyToChaseAndFourToAttack()
	{
		StartLevel(4);
		Run("wait 0.1", Move(Guy, At("Spider") + new Vector3(30.5f, 0f, 0f)), "wait 0.02");
		// The chase starts inside 30 units: at 30.5 the Spider does not run, and at 29.5 it does.
		Assert.NotEqual("Run", Playing("Spider"));
		Run(Move(Guy, At("Spider") + new Vector3(29.5f, 0f, 0f)), "wait 0.02");
		Assert.Equal("Run", Playing("Spider"));
		Run(Move(Guy, At("Spider") + new Vector3(4.2f, 0f, 0f)), "wait 0.02");
		Assert.Equal("Run", Playing("Spider"));
		Run(Move(Guy, At("Spider") + new Vector3(3.9f, 0f, 0f)), "wait 0.04");
		// The attack starts inside 4 units and hurts at once.
		Assert.Equal(("Attack", 97), (Playing("Spider"), Player.PlayerHealth));
	}

	[Fact]
	public void ThreeHitsFellATreeOnce()
	{
		StartLevel(3);
		for (int i = 0; i < 2; i++) Run("press M", "touch RightFist Tree", "wait 0.02");
		// Two hits leave the tree standing.
		Assert.True(Part<Rigidbody>("Tree").isKinematic);
		for (int i = 0; i < 2; i++) Run("press M", "touch RightFist Tree", "wait 0.02");
		Assert.True(!Part<Rigidbody>("Tree").isKinematic && !Shown("Tree/teleporter") && !Part<bl_MiniMapItem>("Tree").enabled);
		Assert.True(Part<Rigidbody>("Tree").velocity.z > 0f);
		// The third hit fells it along +z, and the fourth adds no second kill.
		Assert.Equal(("Treefall", true, 1), (Part<AudioSource>("Tree").clip.name, Part<AudioSource>("Tree").isPlaying, GameManager.EnemyKillCount));
	}

	[Fact]
	public void MoneyLeavesItsEffectForOneAndAHalfSeconds()
	{
		StartLevel(2);
		Run("touch " + Guy + " Money", "wait 0.02");
		Assert.Null(Find("Money"));
		// The effect spawns at (5, 1, -5) and lives between 1.42 and 1.62 s.
		Assert.Equal("(5, 1, -5)", At("AfterMoney(Clone)").ToString());
		Assert.True(GameManager.CashText);
		Run("wait 1.4");
		Assert.NotNull(Find("AfterMoney(Clone)"));
		Run("wait 0.2");
		Assert.Null(Find("AfterMoney(Clone)"));
	}

	[Fact]
	public void CarDrivesStopsForThePlayerStopsForGoodWhenPickedAndExplodesOnAWall()
	{
		StartLevel(3);
		Run("wait 1");
		Assert.Equal(25f, At("Car").x, 1);
		Run("touch " + Guy + " CarTrigger", "wait 1");
		Assert.Equal(25f, At("Car").x, 1);
		Run("leave " + Guy + " CarTrigger", "wait 1");
		// The car stops while the hero is in its trigger. It then moves 5 units in one second.
		Assert.Equal(30f, At("Car").x, 1);
		Run("press U", "call " + Guy + " pickupobjectThrowFnc", "call " + Guy + " Throwcomplete", "leave " + Guy + " CarTrigger", "wait 1");
		// After a pickup and a throw, leaving the trigger no longer starts the car.
		Assert.InRange(At("Car").x, 30f, 30.3f);
		Assert.True(Player.ObjectThrow && !Player.PlayerAnimator.GetBool("PickUp"));
		Run("touch Car Ground", "touch Car Wall", "touch Car Wall");
		// The ground gives no explosion, but each wall touch gives one.
		Assert.Equal(2, Host.Objects.Count(g => g.name == "Explosion(Clone)"));
		Assert.False(Part<CarDestroy>("Car").oncesound);
	}

	[Fact]
	public void CarTurnsBackAtEachEnd()
	{
		StartLevel(3);
		Run("wait 7.5");
		Assert.False(Part<train2>("Car").car);
		Run("wait 0.2");
		// The car flag flips between 7.5 and 7.7 s. It flips back 7.3 s after that, and in between
		// the car reaches x 52.5–54.
		Assert.True(Part<train2>("Car").car);
		Run("wait 1");
		Assert.InRange(At("Car").x, 52.5f, 54f);
		Run("wait 6.3");
		Assert.False(Part<train2>("Car").car);
	}

	[Fact]
	public void FlyModeSwapsTheHeroAndBringsBackTheButtonsEachLevelAllows()
	{
		PlayerPrefs.SetInt("LevelNo", 3);
		PlayerPrefs.SetInt("MainButtonsTaturial", 2);
		StartLevel(1);
		// A Mouse X axis of 1 turns the camera in fly mode, so its rotation no longer matches the
		// identity check below.
		Run("axis \"Mouse X\" 1", "press I", "wait 0.1");
		Assert.True(!Shown("GUY_Fixed (1)") && Shown("FlyGoku") && Part<FlyBehaviour>("FlyGoku").fly);
		Assert.True(!Part<v3rdPersonCamera>("Main Camera").enabled && Part<ThirdPersonOrbitCam>("Main Camera").enabled);
		Assert.Equal(new[] { false, false, false, false, false }, Buttons.Select(Shown));
		Assert.NotEqual(Quaternion.identity.ToString(), Find("Main Camera").transform.rotation.ToString());
		Find("FlyGoku").transform.rotation = Quaternion.Euler(0, 90, 0);
		Run("move FlyGoku 5 0 5", "press I");
		// Leaving fly mode puts the hero at the flyer's position and rotation.
		Assert.Equal("(5, 0, 5)", At("GUY_Fixed (1)").ToString());
		Assert.Equal(Quaternion.Euler(0, 90, 0).ToString(), Find("GUY_Fixed (1)").transform.rotation.ToString());
		Assert.True(Shown("GUY_Fixed (1)") && !Shown("FlyGoku") && Part<v3rdPersonCamera>("Main Camera").enabled);
		// Level 1 brings back only Jump, and level 3 brings back everything except the fire
		// button.
		Assert.Equal(new[] { false, false, false, false, true }, Buttons.Select(Shown));
		Run("call GamePlayManager MainMenuButtonFnc", "wait 1.1", "call MainMenu LevelNoButton 3", "wait 1.1", "call GamePlayManager OkButonfnc", "press I", "press I");
		Assert.Equal(new[] { true, true, false, true, true }, Buttons.Select(Shown));
	}

	[Fact]
	public void FeetLeavePrintsOnTheGroundOnly()
	{
		StartLevel(2);
		Run("move " + Guy + " 2 0.5 3", "touch FootL Ground", "touch FootR Ground", "touch FootL Wall");
		Assert.Equal("(1.8, 0.5, 3)", At("LeftFootPrint(Clone)").ToString());
		Assert.Equal("(2.2, 0.5, 3)", At("RightFootPrint(Clone)").ToString());
		// Each foot leaves a print 0.2 units to its side of the hero's x, on the ground only. The
		// wall touch leaves none.
		Assert.Equal(2, Host.Objects.Count(g => g.name.EndsWith("FootPrint(Clone)")));
	}

	[Fact]
	public void GizmosDrawTheSphereTheirNumberPicks()
	{
		StartLevel(1);
		// The sphere's radius and colour depend on the kind of marker: a position uses 1 and
		// yellow, and the Dino and Spider points use 2 with red and cyan.
		Assert.Equal("gizmo sphere at (0, 0, 10) radius 1 yellow\ngizmo sphere at (-47, 0, 0) radius 2 red\ngizmo sphere at (3, 0, -50) radius 2 cyan\n",
			Run("call Position1 OnDrawGizmos", "call DinoPoint1 OnDrawGizmos", "call SpiderPoint1 OnDrawGizmos"));
	}
}
