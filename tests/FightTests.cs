/*
 * Drives fights through the Play command lines and checks the results on enemy health fields, the
 * hero's animator bools, stamina and spawned clones. Each test calls StartLevel, which runs the
 * splash, chooses a level and closes the mission panel. It then sends press, touch, call, param,
 * state and wait commands. The expected numbers are traced step by step inside each test, so
 * adding or removing a command shifts every later assertion. For example, one HunterHitBox blow
 * costs 3 health, one enemy fireball costs 34, and blows landing within two seconds of each other
 * count once.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests : Play
{
	/// <summary>
	/// Reads the public Health field by reflection, so one helper serves EnemyAI, AttackingAI and
	/// TreeHit, which share no type here. A type with no field named Health gets a null FieldInfo
	/// and throws.
	/// </summary>
	static int Health<T>(string name) => (int)typeof(T).GetField("Health").GetValue(Part<T>(name));
	/// <summary>
	/// Reads a bool on the hero's Animator, for example Kick, Punch, stamna, Attack, Death or
	/// BatStrike.
	/// </summary>
	static bool Param(string name) => Player.PlayerAnimator.GetBool(name);

	[Fact]
	public void PunchKickAndDoubleClickEachHitOneTargetOnce()
	{
		StartLevel(3);
		// A single M press is followed by two fist touches on the Hunter. The tuple below shows
		// the Hunter losing only as much as the Dino loses from its one kick, and only two
		// HitEffect clones appear, so the second touch does not land.
		Run("press M", "touch RightFist Hunter", "touch RightFist Hunter", "press L", "touch RightFist Dino", "wait 0.1");
		Assert.Equal((2, 2), (Health<EnemyAI>("Hunter"), Health<AttackingAI>("Dino")));
		Assert.Equal(2, Host.Objects.Count(g => g.name == "HitEffect(Clone)"));
		// Both bools are cleared first, so the assert shows what N alone sets: Kick, and not
		// Punch.
		Run("param " + Guy + " Kick false", "param " + Guy + " Punch false", "press N");
		Assert.True(Param("Kick") && !Param("Punch"));
		// After the call to ActionFnc, the Spider touch lands and leaves it at 1. The Dino,
		// untouched since, stays at 2.
		Run("press N", "call " + Guy + " ActionFnc", "touch RightFist Spider", "press M", "touch RightFist Tree", "wait 0.1");
		Assert.True(Param("Punch"));
		Assert.Equal((1, 2, 2), (Health<AttackingAI>("Spider"), Health<TreeHit>("Tree"), Health<AttackingAI>("Dino")));
		// Each PunchKick call alternates: the first sets Punch without Kick, and the next sets
		// Kick.
		Run("param " + Guy + " Kick false", "param " + Guy + " Punch false", "call KickPunchButton PunchKick");
		Assert.True(Param("Punch") && !Param("Kick"));
		Run("call KickPunchButton PunchKick");
		Assert.True(Param("Kick"));
	}

	[Fact]
	public void RunningAfterAFireDrainsStaminaAndTheButtonRefillsIt()
	{
		StartLevel(3);
		// The fire is charged for the full 1.6 s and then released. InputVertical 2 counts as
		// running, and one second of it lowers stamina into 95.4–97.6, a band wide enough for
		// frame timing.
		Run("call " + Guy + " HasFirCeFnc", "wait 1.6", "call " + Guy + " IsFireFnc", "param " + Guy + " InputVertical 2", "wait 1");
		Assert.InRange(Player.PlayerStamna, 95.4f, 97.6f);
		// The slider shows exactly the stamina value.
		Assert.Equal(Player.PlayerStamna, Part<Slider>("PlayerStamnaSlider").value);
		// Holding the button while walking brings stamina to exactly 100 within half a second. At
		// 100 the Particle effect has already turned off.
		Run("param " + Guy + " InputVertical 1", "call " + Guy + " StamnaFncPointerDown", "wait 0.5");
		Assert.Equal(100f, Player.PlayerStamna);
		Assert.False(Shown("Particle"));
		Run("call " + Guy + " StamnaFncPointerUp");
		Assert.False(Player.IsStamna);
	}

	[Fact]
	public void StaminaDropsToThirtyOnAJumpRefillsSlowlyWalkingAndStopsAtAHundred()
	{
		StartLevel(3);
		// Walking with IsGrounded false counts as a jump and sets stamina to exactly 30 within one
		// 0.02 s step.
		Run("call " + Guy + " HasFirCeFnc", "wait 1.6", "call " + Guy + " IsFireFnc", "param " + Guy + " InputVertical 1", "param " + Guy + " IsGrounded false", "wait 0.02");
		Assert.Equal(30f, Player.PlayerStamna);
		Run("param " + Guy + " IsGrounded true", "wait 1");
		// One grounded second adds roughly 2.4 to 5.1.
		Assert.InRange(Player.PlayerStamna, 32.4f, 35.1f);
		Run("call " + Guy + " StamnaFncPointerDown", "wait 0.02");
		// Holding the button turns on both the Particle effect and the stamna animator bool.
		Assert.True(Shown("Particle") && Param("stamna"));
		Run("wait 3");
		// Three seconds are enough to reach 100 from about 33. The refill stops at 100 and clears
		// both flags without a pointer-up.
		Assert.Equal(100f, Player.PlayerStamna);
		Assert.False(Shown("Particle") || Param("stamna"));
	}

	[Fact]
	public void FireballFormsAboveFiftyStaminaAndKillsWhatItTouches()
	{
		PlayerPrefs.SetInt("LevelNo", 4);
		PlayerPrefs.SetInt("MainButtonsTaturial", 1);
		StartLevel(4);
		// Half a second of charging already puts a fireball under the right hand.
		Run("call " + Guy + " HasFirCeFnc", "wait 0.5");
		Assert.NotNull(Find("RightHand/FireBall(Clone)"));
		// Releasing before the charge completes destroys the ball and shows the long-press hint,
		// so a throw needs the full 1.6 s.
		Run("call " + Guy + " IsFireFnc", "wait 0.1");
		Assert.Null(Find("FireBall(Clone)"));
		Assert.Equal("You Should Long Press Until Fire is Complete", Part<Text>("TautrialText").text);
		Run("call " + Guy + " HasFirCeFnc", "wait 1.6", "call " + Guy + " IsFireFnc", "call " + Guy + " FireThrowFnc", "wait 0.1");
		Assert.True(Find("FireBall(Clone)").transform.position.z > 1);
		// The ball touches the hero first, then the Hunter. The Hunter dies at once and the kill
		// count becomes 1.
		Run("touch FireBall(Clone) " + Guy, "touch FireBall(Clone) Hunter", "wait 0.1");
		Assert.Equal((0, 1, 67), (Health<EnemyAI>("Hunter"), GameManager.EnemyKillCount, Player.PlayerHealth));
		// The 2 s wait separates the throws. The tree the second ball hits falls (it is no longer
		// kinematic) and counts as a kill.
		Run("wait 2", "call " + Guy + " HasFirCeFnc", "wait 1.6", "call " + Guy + " IsFireFnc", "call " + Guy + " FireThrowFnc", "wait 0.1", "touch FireBall(Clone) Tree", "wait 0.1");
		Assert.False(Part<Rigidbody>("Tree").isKinematic);
		Assert.Equal(2, GameManager.EnemyKillCount);
		// A jump first drops stamina to 30, below the fifty needed to charge. The charge then
		// makes no ball and sets no Attack, and stamina only creeps up.
		Run("wait 2.1", "param " + Guy + " InputVertical 1", "param " + Guy + " IsGrounded false", "wait 0.02", "param " + Guy + " IsGrounded true", "call " + Guy + " HasFirCeFnc", "wait 0.1");
		Assert.InRange(Player.PlayerStamna, 30f, 31f);
		Assert.Null(Find("FireBall(Clone)"));
		Assert.False(Param("Attack"));
	}

	[Fact]
	public void BatIsPickedSwitchedAndStrikesTheHunter()
	{
		StartLevel(4);
		// The minimap item is fetched before the pickup, because BatPickup is destroyed when
		// touched.
		var mapItem = Part<bl_MiniMapItem>("BatPickup");
		Run("touch " + Guy + " BatPickup", "wait 0.02");
		Assert.True(Shown("Bat") && SceneManager1.StickPick && !mapItem.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("StickPick"));
		Assert.Null(Find("BatPickup"));
		// BatSwitchFnc toggles the weapon. The first call goes back to fists and the punch button,
		// the second returns to the bat, and B then raises BatStrike.
		Run("call " + Guy + " BatSwitchFnc");
		Assert.True(!Shown("Bat") && Shown("PunchButton") && !Shown("BatButton"));
		Run("call " + Guy + " BatSwitchFnc", "press B");
		Assert.True(Shown("Bat") && !Shown("PunchButton") && Shown("BatButton") && Param("BatStrike"));
		// The baseball_strike state is what makes the bat touch count: the Hunter goes from 3 to
		// 2.
		Run("state " + Guy + " baseball_strike", "call " + Guy + " BatStrike", "wait 0.02", "touch Bat Hunter", "wait 0.02");
		Assert.Equal(2, Health<EnemyAI>("Hunter"));
	}

	[Fact]
	public void BatStrikeCountsOnlyInAStrikeStateAndBIsIgnoredWhileHit()
	{
		StartLevel(4);
		// Outside a strike state the same touch does nothing, and the Hunter keeps 3.
		Run("touch " + Guy + " BatPickup", "call " + Guy + " BatStrike", "wait 0.02", "touch Bat Hunter", "wait 0.02");
		Assert.Equal(3, Health<EnemyAI>("Hunter"));
		// A state named strik, even with batstrikecomplete called, still gives no hit.
		Run("state " + Guy + " strik", "call " + Guy + " BatStrike", "call " + Guy + " batstrikecomplete", "touch Bat Hunter", "wait 0.02");
		Assert.Equal(3, Health<EnemyAI>("Hunter"));
		// In the Hit state the B key is ignored.
		Run("state " + Guy + " Hit", "press B");
		Assert.False(Param("BatStrike"));
	}

	[Fact]
	public void HunterBlowsAndFireballsHurtUntilThePlayerDies()
	{
		StartLevel(4);
		Run("touch HunterHitBox " + Guy, "wait 0.02");
		Assert.Equal(97, Player.PlayerHealth);
		// The 2 s wait clears the grace period. One enemy fireball then takes 97 to 63, a loss of
		// 34.
		Run(new[] { "wait 2" }.Concat(HunterFireball).Append("wait 2").ToArray());
		Assert.Equal(63, Player.PlayerHealth);
		Run(HunterFireball.Append("wait 2").Concat(HunterFireball).Append("wait 0.1").ToArray());
		// Two more fireballs give 63 − 34 − 34 = −5. Health is not clamped at zero.
		Assert.Equal(-5, Player.PlayerHealth);
		Assert.True(PlayerMovement.PlayerDaed && Param("Death"));
		Assert.True(Part<UnityEngine.AI.NavMeshAgent>("Hunter").isStopped);
		Assert.False(Part<Animator>("Hunter").GetBool("Run"));
	}

	[Fact]
	public void HitsGetTwoSecondsOfGraceAndNoneWhileHoldingFire()
	{
		StartLevel(4);
		// A second blow 1.9 s after the first is ignored, so health stays at 97.
		Run("touch HunterHitBox " + Guy, "wait 1.9", "touch HunterHitBox " + Guy, "wait 0.02");
		Assert.Equal(97, Player.PlayerHealth);
		// At about 2.1 s after the first blow, a blow lands again: 97 − 3 = 94.
		Run("wait 0.2", "touch HunterHitBox " + Guy, "wait 0.02");
		Assert.Equal(94, Player.PlayerHealth);
		// In the HasFire or AttackFire state no blow counts.
		Run("wait 2.1", "state " + Guy + " HasFire", "touch HunterHitBox " + Guy, "state " + Guy + " AttackFire", "touch HunterHitBox " + Guy, "wait 0.02");
		Assert.Equal(94, Player.PlayerHealth);
	}
}
