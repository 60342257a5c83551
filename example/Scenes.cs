// The three scenes, built in code as Unity would load them: 0 splash, 1 menu, 2 game.
using System;
using System.Linq;
using System.Reflection;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Each builder makes its objects, sets the fields it needs and calls Wire last, so Wire only fills
/// fields that are still null after that.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.Register(0, Splash);
		Host.Register(1, Menu);
		Host.Register(2, Game);
	}

	public static void Splash()
	{
		// The IDs and switches below are set after Make, so they reach the script's Start but not
		// an Awake, which runs inside Make.
		var ads = Make("AdsManager", null, typeof(AdsManager)).GetComponent<AdsManager>();
		ads.AdmobAppId = "admob-app";
		ads.AdmobBannerId = "admob-banner";
		ads.AdmobInterstitialId = "admob-interstitial";
		ads.AdmobRewardedVideoId = "admob-rewarded";
		ads.UnityAdsId = "unity-game";
		ads.HeyzapId = "heyzap-publisher";
		ads.ChartboostAppId = "chartboost-app";
		ads.ChartbosstSignatureId = "chartboost-signature";
		// Chained assignment: all three switches become true.
		ads.UseSmartBannerAtBottom = ads.UseAdmobRewardedVideo = ads.UseChartBoostAds = true;
		Wire();
	}

	public static void Menu()
	{
		Make("Main Camera", null, typeof(Camera)).tag = "MainCamera";
		// Two AudioSource components; GetComponent<AudioSource> returns the first one added.
		var menu = Make("MainMenu", null, typeof(LevelUnlock), typeof(MainMenuGui), typeof(AudioSource), typeof(AudioSource));
		var buttons = Make("LevelButtons", null);
		// LevelButtons[0] is Level1 and LevelButtons[14] is Level15, each with a LockImage child.
		menu.GetComponent<LevelUnlock>().LevelButtons = Enumerable.Range(1, 15).Select(i =>
		{
			var level = Make("Level" + i, buttons);
			Make("LockImage", level);
			return level;
		}).ToArray();
		var goko = Make("Goko", null);
		var gui = menu.GetComponent<MainMenuGui>();
		// Here i == 1 picks the overload with an active flag: Goko1 starts active, Goko2 and Goko3
		// inactive.
		gui.Goko = Enumerable.Range(1, 3).Select(i => Make("Goko" + i, goko, i == 1)).ToArray();
		// Inactive from the start; GameObject.Find skips them, but Host.FindAny, and so Wire,
		// still finds them by name.
		foreach (var panel in new[] { "Quit", "LevelSelectionPanl", "NotEnoughCashPanl", "BuyButton", "PreviousButton" }) Make(panel, null, false);
		gui.RateUS = "https://play.google.com/store/apps/details?id=com.example.heroapp";
		gui.MoreGames = "https://play.google.com/store/apps/developer?id=Example";
		gui.OrignoLayerMask = -1;
		gui.PlayerHideLayerMask = ~(1 << 8);
		Make("AdsTest", null, typeof(AdsTest));
		Wire();
	}

	public static void Game()
	{
		var camera = Make("Main Camera", null, typeof(Camera), typeof(v3rdPersonCamera), typeof(ThirdPersonOrbitCam));
		camera.tag = "MainCamera";
		// Disabled before the first frame, so Frame neither starts nor updates it until something
		// enables it.
		camera.GetComponent<ThirdPersonOrbitCam>().enabled = false;
		Make("BGMusic", null, typeof(AudioSource)).tag = "AudioSource";

		var guy = Make("GUY_Fixed (1)", null, typeof(Animator), typeof(Rigidbody), typeof(AudioSource), typeof(CapsuleCollider), typeof(vThirdPersonController), typeof(PlayerMovement), typeof(CharacterSelect));
		guy.tag = "Player";
		guy.GetComponent<Animator>().SetBool("IsGrounded", true);
		var skin = Make("Guy1", guy);
		Make("Body", skin, typeof(SkinnedMeshRenderer));
		Make("Head", skin, typeof(SkinnedMeshRenderer));
		Make("RightHand", guy).transform.position = new Vector3(0.4f, 1.2f, 0.3f);
		Make("RightFist", guy, typeof(ParticleInisation), typeof(BoxCollider)).transform.position = new Vector3(0.4f, 1.2f, 0.5f);
		Make("FootL", guy, typeof(FootPrints), typeof(BoxCollider)).transform.position = new Vector3(-0.2f, 0.1f, 0f);
		Make("FootR", guy, typeof(FootPrints), typeof(BoxCollider)).transform.position = new Vector3(0.2f, 0.1f, 0f);
		var arm = guy;
		// Each bone becomes the child of the previous one, so arm ends as arm_wrist_right and the
		// inactive Bat sits at the end of that nine-name path below the player.
		foreach (var bone in "Armature/root_ground/root_hips/spine_lower/spine_upper/arm_shoulder_1_right/arm_shoulder_2_right/arm_elbow_right/arm_wrist_right".Split('/')) arm = Make(bone, arm);
		Make("Bat", arm, false, typeof(BatScript), typeof(BoxCollider));

		// Nothing under the inactive Prefabs object is awoken, started or updated; Instantiate
		// copies a child with its own active flag and no parent, so a copy starts active.
		var prefabs = Make("Prefabs", null, false);
		var fireBall = Make("FireBall", prefabs, typeof(ParticleCollision), typeof(AudioSource));
		Make("Particle Fireball", fireBall);
		Make("EnrmyFireBall", prefabs, typeof(EnemyGola));
		foreach (var effect in new[] { "AfterMoney", "Explosion", "FireEffect", "HitEffect" }) Make(effect, prefabs, typeof(DestroyParticle));
		foreach (var effect in new[] { "LeftFootPrint", "RightFootPrint", "CrackImage", "BloodFX" }) Make(effect, prefabs);
		Make("ShotText", prefabs, typeof(TextMesh));
		Make("ScoreText", prefabs, typeof(TextMesh));

		var player = guy.GetComponent<PlayerMovement>();
		player.FireParticle = fireBall;
		player.CrossHairImage = Make("CrossHair", null);
		// FindAny, unlike GameObject.Find, reaches HitEffect although Prefabs keeps it inactive.
		foreach (var fist in guy.GetComponentsInChildren<ParticleInisation>()) fist.Particle = Host.FindAny("HitEffect");
		foreach (var foot in guy.GetComponentsInChildren<FootPrints>())
		{
			// Each foot sets its side flags from its own name; both get the same two footprint
			// originals.
			foot.Leftfoot = foot.name == "FootL";
			foot.Rightfoot = foot.name == "FootR";
			foot.LeftFoot = Host.FindAny("LeftFootPrint");
			foot.RightFoot = Host.FindAny("RightFootPrint");
		}

		// Order matters: 0 KickPunchButton, 1 Tab, 2 FireButton, 3 CrossHair, 4 Jump; the first
		// two go to GameManager and the whole array to FlyControl.
		var buttons = new[] { Make("KickPunchButton", null, typeof(PointerClick)), Make("Tab", null), Make("FireButton", null), player.CrossHairImage, Make("Jump", null) };
		var manager = Make("GamePlayManager", null, typeof(GameManager), typeof(SceneManager1), typeof(AudioSource));
		var game = manager.GetComponent<GameManager>();
		game.PlayerScript = player;
		game.Punch = buttons[0];
		game.FireMode = buttons[1];
		manager.GetComponent<SceneManager1>().player = guy;
		foreach (var hidden in new[] { "LevelPassedPanel", "LevelFailedPanel", "PausePanel", "TutarialPanel", "TaturialPanel", "CashShow", "RateUSPanl",
			"LeftUpperArrow", "LeftBottomArrow", "RightBottomPunchArrow", "RightBottomJumpArrow", "RightBottomFireArrow", "RightUpperArrow", "LeftFlyArrow",
			"LeftCenterImage", "TouchImage", "Hand2Image", "RightstamnaImage", "HandImage" }) Make(hidden, null, false);

		var l1 = Make("L1", null, false, typeof(L1Complete));
		// Positions at (0,0,10), (10,0,10) and (10,0,20), each with a minimap item; only Position1
		// has its own flag on, and none is active in the hierarchy while L1 is inactive.
		l1.GetComponent<L1Complete>().Positions = new[] { (0, 10), (10, 10), (10, 20) }.Select((p, i) =>
		{
			var position = Make("Position" + (i + 1), l1, i == 0, typeof(bl_MiniMapItem));
			position.transform.position = new Vector3(p.Item1, 0f, p.Item2);
			return position;
		}).ToArray();
		for (int i = 2; i <= 15; i++) Make("L" + i, null, false);

		var hunter = Enemy("Hunter", new Vector3(50f, 0f, 0f), typeof(EnemyAI), typeof(Animator), typeof(NavMeshAgent), typeof(Rigidbody), typeof(AudioSource), typeof(CapsuleCollider), typeof(bl_MiniMapItem));
		hunter.GetComponent<EnemyAI>().Health = 3;
		hunter.GetComponent<EnemyAI>().RightHand = Make("HunterHand", hunter);
		hunter.GetComponent<EnemyAI>().FireParticle = Host.FindAny("EnrmyFireBall");
		Make("HunterHitBox", hunter, typeof(Playerdetection), typeof(BoxCollider));
		var dino = Enemy("Dino", new Vector3(-50f, 0f, 0f), typeof(AttackingAI), typeof(Animation), typeof(NavMeshAgent), typeof(AudioSource), typeof(BoxCollider), typeof(bl_MiniMapItem)).GetComponent<AttackingAI>();
		var spider = Enemy("Spider", new Vector3(0f, 0f, -50f), typeof(AttackingAI), typeof(Animation), typeof(NavMeshAgent), typeof(AudioSource), typeof(BoxCollider), typeof(bl_MiniMapItem)).GetComponent<AttackingAI>();
		// Chained assignment: only the dino gets Dino and only the spider gets Spider.
		dino.Dino = spider.Spider = true;
		dino.Health = 3;
		spider.Health = 2;
		// Rows of five: DinoPoint i lies at x = -50 + 3*(i % 5), z = 3*(i / 5) with integer
		// division, so DinoPoint1 is at (-47,0,0) and DinoPoint5 at (-50,0,3); SpiderPoint i uses
		// x = 3*(i % 5), z = -50 + 3*(i / 5).
		for (int i = 1; i <= 15; i++)
		{
			Make("DinoPoint" + i, null).transform.position = new Vector3(-50f + 3f * (i % 5), 0f, 3f * (i / 5));
			Make("SpiderPoint" + i, null).transform.position = new Vector3(3f * (i % 5), 0f, -50f + 3f * (i / 5));
		}
		// DinoPoint1 and SpiderPoint1 are active, so their DrawGizmos wakes inside AddComponent,
		// before num is set; Position1 sits under inactive L1 and waits for a frame that finds it
		// active.
		Host.FindAny("Position1").AddComponent<DrawGizmos>().num = 1;
		Host.FindAny("DinoPoint1").AddComponent<DrawGizmos>().num = 2;
		Host.FindAny("SpiderPoint1").AddComponent<DrawGizmos>().num = 3;

		var tree = Make("Tree", null, typeof(TreeHit), typeof(Rigidbody), typeof(AudioSource), typeof(BoxCollider), typeof(bl_MiniMapItem));
		tree.tag = "tree";
		tree.transform.position = new Vector3(-10f, 0f, -10f);
		tree.GetComponent<TreeHit>().Health = 3;
		tree.GetComponent<Rigidbody>().isKinematic = true;
		Make("teleporter", tree);
		Make("Money", null, typeof(MoneyPick), typeof(bl_MiniMapItem), typeof(BoxCollider)).transform.position = new Vector3(5f, 0f, -5f);
		Make("BatPickup", null, typeof(BatPick), typeof(bl_MiniMapItem), typeof(BoxCollider)).transform.position = new Vector3(-5f, 0f, -5f);

		var car = Make("Car", null, typeof(train2), typeof(CarStop), typeof(CarDestroy), typeof(AudioSource), typeof(BoxCollider));
		var train = car.GetComponent<train2>();
		train.startps = Make("CarStart", null);
		train.endps = Make("CarEnd", null);
		// Chained assignment: the car starts on CarStart, both at (20,0,-30), 40 units short of
		// CarEnd.
		train.startps.transform.position = car.transform.position = new Vector3(20f, 0f, -30f);
		train.endps.transform.position = new Vector3(60f, 0f, -30f);
		foreach (var wheel in new[] { "FRWheel", "FLWheel", "RRWheel", "RLWheel" }) Make(wheel, car);
		Make("CarTrigger", car, typeof(CarPlayerDetection), typeof(BoxCollider));
		player.tempenemy = car;
		var wall = Make("Wall", null, typeof(BoxCollider));
		wall.layer = 10;
		wall.transform.position = new Vector3(80f, 0f, -30f);
		Make("Ground", null, typeof(BoxCollider)).tag = "Terrain";

		var fly = Make("FlyControl", null, typeof(FlyControl), typeof(Animator)).GetComponent<FlyControl>();
		fly.WalkGoku = guy;
		// FlyGoku is inactive, so Frame neither starts nor updates its FlyBehaviour until it is
		// shown.
		fly._FlyBehaviour = Make("FlyGoku", null, false, typeof(FlyBehaviour)).GetComponent<FlyBehaviour>();
		fly._3rdPersoncam = camera.GetComponent<v3rdPersonCamera>();
		fly.FlyGokuCam = camera.GetComponent<ThirdPersonOrbitCam>();
		fly.Buttons = buttons;
		Wire();
	}

	static GameObject Enemy(string name, Vector3 position, params Type[] parts)
	{
		var enemy = Make(name, null, parts);
		enemy.tag = "Enemy";
		enemy.transform.position = position;
		return enemy;
	}

	static GameObject Make(string name, GameObject parent, params Type[] parts) => Make(name, parent, true, parts);

	/// <summary>
	/// Components are added while the new object is still active, so each one's Awake runs inside
	/// AddComponent whenever the parent chain is active, before callers set any field;
	/// SetActive(false) afterwards does not undo that, and under an inactive parent Awake waits for
	/// the first frame that finds the object active.
	/// </summary>
	static GameObject Make(string name, GameObject parent, bool active, params Type[] parts)
	{
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		foreach (var part in parts) g.AddComponent(part);
		g.SetActive(active);
		return g;
	}

	// Every public field still empty gets the scene object of its name, made when there is none, as the scene file sets it in Unity.
	static void Wire()
	{
		// ToList takes a snapshot, so objects that Wire itself creates are not scanned in this
		// pass; only the public instance fields declared on each script's own class are visited.
		foreach (var c in Host.Objects.ToList().SelectMany(g => g.GetComponents<MonoBehaviour>()))
		{
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				// Fields already set are kept; value-type fields such as int or bool box to
				// non-null values and are always skipped.
				if (f.GetValue(c) != null) continue;
				var t = f.FieldType;
				var part = typeof(Component).IsAssignableFrom(t);
				// For GameObject and component fields: the object named like the field, active
				// ones first, or else a new active root object of that name.
				var target = t == typeof(GameObject) || part ? Host.FindAny(f.Name) ?? new GameObject(f.Name) : null;
				// Example: a null AudioSource field named Hit, with no object Hit, gets a new
				// object Hit with an AudioSource added; arrays become empty, strings "", other
				// UnityEngine.Object types a new instance, anything else stays null.
				object value = t.IsArray ? Array.CreateInstance(t.GetElementType(), 0)
					: t == typeof(string) ? ""
					: t == typeof(GameObject) ? target
					: part ? target.GetComponents<Component>().FirstOrDefault(t.IsInstanceOfType) ?? target.AddComponent(t)
					: typeof(Object).IsAssignableFrom(t) ? Activator.CreateInstance(t) : null;
				// Instances made by Activator have no name yet, so they take the field's name.
				if (value is Object asset && asset.name == null) asset.name = f.Name;
				if (value != null) f.SetValue(c, value);
			}
		}
	}
}
