/*
 * Runs a single level: it resets the shared static counters, drives the timed first-play tutorials
 * from saved progress, turns kills and property damage into cash, and chooses between the failed
 * and passed end screens. The public static flags and counts are the channel between gameplay and
 * this HUD, and Update reads them every frame. The level starts paused and only runs once
 * OkButonfnc restores the time scale. End-of-level cash is added to the saved "TotalCash" at most
 * once per scene load. The navigation buttons unpause the game before loading a scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	public static int EnemyKillCount;

	public static int SimpleEnemyCount;

	public static int BomberEnemyCount;

	public static int TankenemyCount;

	public static int RocketEnemyCount;

	public static int HealthCount;

	public static int TimeCount;

	public static int MissionCompleteCount;

	public static int HeadShotCount;

	public static int PrpertyDemage;

	/// <summary>
	/// Update acts on this flag and clears it in the same frame.
	/// </summary>
	public static bool GameOver;

	/// <summary>
	/// Set by GameOverFnc. While it is true, neither the timer nor zero health can schedule the
	/// failed screen.
	/// </summary>
	public static bool LevelPassedPanlOn;

	public static bool PlayerHit;

	public static bool PlayerRun;

	/// <summary>
	/// MainMenuGui.Start reads this to reopen level selection after the player leaves a level.
	/// </summary>
	public static bool NextBuutonClicked;

	/// <summary>
	/// Raised by LevelFailedFnc. Update then shows the failed panel and clears the flag.
	/// </summary>
	public static bool levelfailed;

	public static bool AdmobCheck;

	public static bool PickUpButtonCheck;

	public static bool CashText;

	public static bool ActionButton;

	public static bool oncetext;

	/// <summary>
	/// Update clears this after handling it, so one press is acted on once.
	/// </summary>
	public static bool TabButtonClicked;

	public Slider playerHealthBarSlider;

	private GameObject Player;

	public Text TimeText;

	public Text LCEnemyKillTxt;

	public Text LCSwagTxt;

	public Text LCPDamageText;

	public Text LCCashText;

	public Text LCTotalCash;

	public Text LFEnemyKillTxt;

	public Text LFSwagTxt;

	public Text LFPDamageText;

	public Text LFCashText;

	public Text LFTotalCash;

	public Text TaturialText;

	public Text GamePlayScore;

	/// <summary>
	/// Remaining level time in seconds, counted down by TimerF. The level fails once it is no
	/// longer positive.
	/// </summary>
	public float Timer;

	public float minutes;

	public GameObject LevelPassedPanel;

	public GameObject LevelFailedPanel;

	public GameObject InGamePAnel;

	public GameObject CashShow;

	public GameObject PausePanel;

	public GameObject TutarialPanel;

	public GameObject PickUpBtton;

	public GameObject TaturialPanel;

	public GameObject OkButton;

	public GameObject JoyStick;

	public GameObject Fire;

	public GameObject Jump;

	public GameObject Punch;

	public GameObject Run;

	public GameObject Batbutton;

	public GameObject Bat;

	public GameObject LeftUpperArrow;

	public GameObject LeftBottomArrow;

	public GameObject RightBottomPunchArrow;

	public GameObject RightBottomJumpArrow;

	public GameObject RightBottomFireArrow;

	public GameObject RightUpperArrow;

	public GameObject LeftCenterImage;

	public GameObject TouchImage;

	public GameObject Hand2Image;

	public GameObject RightstamnaImage;

	public GameObject StamnaButton;

	public GameObject FlyButton;

	public GameObject LeftFlyArrow;

	public GameObject SwitchButton;

	public GameObject HandImage;

	public GameObject FireMode;

	/// <summary>
	/// Lets only one LevelFailedFnc be scheduled per level, whether the timer or health ran out
	/// first.
	/// </summary>
	private bool once;

	/// <summary>
	/// Lets end-of-level cash reach the saved total only once per scene load.
	/// </summary>
	private bool ScoreCountCheck;

	private bool OneTime;

	private int num;

	public Image LoadingImage;

	public int Score;

	public int killreward;

	public int headshotreward;

	public int MfKillReward;

	public int MFHeadShotReward;

	public AudioClip Hurrah;

	public AudioClip ButtonClickClip;

	private AudioSource audioSource;

	public GameObject mainpanl;

	public GameObject Map;

	public PlayerMovement PlayerScript;

	private AsyncOperation asyncOperation;

	private void Start()
	{
		// The level opens paused, and OkButonfnc sets the scale back to 1.
		Time.timeScale = 0f;
		audioSource = GetComponent<AudioSource>();
		oncetext = ActionButton = OneTime = ScoreCountCheck = once = true;
		levelfailed = GameOver = PlayerHit = AdmobCheck = PickUpButtonCheck = CashText = false;
		NextBuutonClicked = LevelPassedPanlOn = false;
		// Static fields keep their values across scene loads. Each counter is zeroed here so that
		// a restart does not carry over the last run's kills and damage.
		EnemyKillCount = MissionCompleteCount = TimeCount = HealthCount = RocketEnemyCount = TankenemyCount = BomberEnemyCount = SimpleEnemyCount = HeadShotCount = 0;
		PrpertyDemage = headshotreward = killreward = num = 0;
		Invoke("TuturialFnc", 0f);
		// "MainButtonsTaturial" is 0 until the level-1 tutorial finishes, then 1 until the level-3
		// fire-mode tutorial finishes, then 2. On a first level-1 run the action buttons start
		// hidden so Update can reveal them one at a time.
		if (PlayerPrefs.GetInt("MainButtonsTaturial") == 0)
		{
			if (MainMenuGui.LevelNo == 1)
			{
				Fire.SetActive(false);
				Jump.SetActive(false);
				Punch.SetActive(false);
				Run.SetActive(false);
				StamnaButton.SetActive(false);
				FlyButton.SetActive(false);
			}
		}
		else if (MainMenuGui.LevelNo == 1)
		{
			FireMode.SetActive(false);
			Punch.SetActive(false);
			Jump.SetActive(true);
		}
		else if (MainMenuGui.LevelNo == 2)
		{
			FireMode.SetActive(false);
			Punch.SetActive(true);
			Jump.SetActive(true);
		}
		else if (MainMenuGui.LevelNo >= 3)
		{
			Punch.SetActive(true);
			Jump.SetActive(true);
			FireMode.SetActive(true);
		}
	}

	/// <summary>
	/// Bound to the tutorial OK button; it unpauses the level that Start paused.
	/// </summary>
	public void OkButonfnc()
	{
		Time.timeScale = 1f;
	}

	private void TuturialFnc()
	{
		TutarialPanel.SetActive(true);
	}

	private void HideTaturiaPanel()
	{
		TaturialPanel.SetActive(false);
	}

	private void CashTFalse()
	{
		CashShow.SetActive(false);
	}

	private void Update()
	{
		// Level-1 tutorial: each step is a window of time since load with exclusive bounds, so a
		// frame landing exactly on a boundary such as 3.0 changes nothing. Each step reveals one
		// control, moves the pointing arrow and updates the hint text.
		if (PlayerPrefs.GetInt("MainButtonsTaturial") == 0 && MainMenuGui.LevelNo == 1)
		{
			if (Time.timeSinceLevelLoad > 0.7f && Time.timeSinceLevelLoad < 3f)
			{
				if (Time.timeSinceLevelLoad < 23f)
				{
					TaturialPanel.SetActive(true);
				}
				HandImage.SetActive(false);
				TaturialText.text = "This is map where you can see the enemy loaction.";
				LeftUpperArrow.SetActive(true);
			}
			if (Time.timeSinceLevelLoad > 3f && Time.timeSinceLevelLoad < 8f)
			{
				TaturialText.text = "You Can Turn Left Right and Move form here.";
				JoyStick.SetActive(true);
				LeftUpperArrow.SetActive(false);
				LeftBottomArrow.SetActive(true);
			}
			if (Time.timeSinceLevelLoad > 8f && Time.timeSinceLevelLoad < 13f)
			{
				TaturialText.text = "You Can rotate Camera from slide to this area";
				TouchImage.SetActive(true);
				Hand2Image.SetActive(true);
				LeftBottomArrow.SetActive(false);
			}
			if (Time.timeSinceLevelLoad > 13f && Time.timeSinceLevelLoad < 18f)
			{
				TaturialText.text = "You Can Run Fast from this Button.";
				Run.SetActive(true);
				TouchImage.SetActive(false);
				Hand2Image.SetActive(false);
				RightUpperArrow.SetActive(true);
			}
			if (Time.timeSinceLevelLoad > 18f && Time.timeSinceLevelLoad < 23f)
			{
				TaturialText.text = "You Can Punch and Kick to Enemy from this button.\n 1 click to Punch,\n 2 click to Kick";
				Punch.SetActive(true);
				RightBottomPunchArrow.SetActive(true);
				RightUpperArrow.SetActive(false);
			}
			if (Time.timeSinceLevelLoad > 23f && Time.timeSinceLevelLoad < 27f)
			{
				TaturialText.text = "You Can Jump from this button.";
				Jump.SetActive(true);
				Punch.SetActive(false);
				RightBottomPunchArrow.SetActive(false);
				RightBottomJumpArrow.SetActive(true);
			}
			if (Time.timeSinceLevelLoad > 27f && Time.timeSinceLevelLoad < 32f)
			{
				TaturialText.text = "You Can fill up ur stamna from this Button.";
				Jump.SetActive(false);
				StamnaButton.SetActive(true);
				RightstamnaImage.SetActive(true);
				RightBottomJumpArrow.SetActive(false);
			}
			if (Time.timeSinceLevelLoad > 32f && Time.timeSinceLevelLoad < 37f)
			{
				TaturialText.text = "You Can Enter or Exit in Fly mode from this Button";
				FlyButton.SetActive(true);
				StamnaButton.SetActive(false);
				RightstamnaImage.SetActive(false);
				LeftFlyArrow.SetActive(true);
			}
			// Past 37 seconds the flag is saved as 1. From the next frame this block stops
			// running, and the tutorial does not repeat in later sessions.
			if (Time.timeSinceLevelLoad > 37f)
			{
				TaturialText.text = "Let's Demolish the Enemies !!";
				HandImage.SetActive(false);
				Fire.SetActive(false);
				Punch.SetActive(false);
				OkButton.SetActive(true);
				Jump.SetActive(true);
				RightstamnaImage.SetActive(false);
				RightBottomJumpArrow.SetActive(false);
				LeftFlyArrow.SetActive(false);
				PlayerPrefs.SetInt("MainButtonsTaturial", 1);
			}
		}
		// Level-3 fire-mode tutorial, which runs only after the level-1 tutorial was saved as
		// done. It reacts to TabButtonClicked and PlayerMovement.EmptyHand, and clears each one
		// after handling it.
		if (PlayerPrefs.GetInt("MainButtonsTaturial") == 1 && MainMenuGui.LevelNo == 3)
		{
			if (Time.timeSinceLevelLoad > 0.7f && Time.timeSinceLevelLoad < 3f)
			{
				FlyButton.SetActive(false);
				TaturialPanel.SetActive(true);
				TaturialText.text = "From this Button You can enter into Fire Mode";
				LeftCenterImage.SetActive(true);
			}
			if (Time.timeSinceLevelLoad > 3f && TabButtonClicked)
			{
				if (oncetext)
				{
					TaturialText.text = "Now Click to this button To make Fire";
				}
				RightBottomFireArrow.SetActive(true);
				LeftCenterImage.SetActive(false);
				HandImage.SetActive(true);
				if (!oncetext)
				{
					HandImage.SetActive(false);
					RightBottomFireArrow.SetActive(false);
				}
				TabButtonClicked = false;
			}
			if (Time.timeSinceLevelLoad > 7f && PlayerMovement.EmptyHand)
			{
				print("Empty");
				TaturialText.text = "Click to this button you can also exit to Fire Mode";
				LeftCenterImage.SetActive(true);
				HandImage.SetActive(false);
				RightBottomFireArrow.SetActive(false);
				PlayerMovement.EmptyHand = false;
			}
			// After 12 seconds, if the hand is not empty, the tutorial closes and is saved as 2,
			// which stops both tutorial blocks for good.
			if (Time.timeSinceLevelLoad > 12f && !PlayerMovement.EmptyHand)
			{
				FlyButton.SetActive(true);
				TaturialPanel.SetActive(false);
				PlayerPrefs.SetInt("MainButtonsTaturial", 2);
			}
		}
		// Live cash is 30 per kill plus 150 per property damage. For example, 4 kills and 1 damage
		// give 120 + 150 = 270.
		SceneManager1.TotalCash = EnemyKillCount * 30 + PrpertyDemage * 150;
		GamePlayScore.text = "$ " + SceneManager1.TotalCash.ToString();
		playerHealthBarSlider.value = PlayerScript.PlayerHealth;
		// The minimap is hidden whenever an end panel or the pause panel is open.
		if (LevelFailedPanel.activeInHierarchy || LevelPassedPanel.activeInHierarchy || PausePanel.activeInHierarchy)
		{
			Map.SetActive(false);
		}
		else
		{
			Map.SetActive(true);
		}
		// While time remains the countdown runs. Once it reaches zero, the failed screen is
		// scheduled 1.5 seconds later unless the level was already passed.
		if (Timer > 0f)
		{
			TimerF();
		}
		else if (once && !LevelPassedPanlOn)
		{
			print(LevelPassedPanlOn);
			Invoke("LevelFailedFnc", 1.5f);
			once = false;
		}
		// Health at zero also fails the level, after 2 seconds. The shared once flag stops a
		// second schedule if the timer has also run out.
		if (playerHealthBarSlider.value <= 0f && once && !LevelPassedPanlOn)
		{
			print(LevelPassedPanlOn);
			Invoke("LevelFailedFnc", 2f);
			once = false;
		}
		// On failure, Score is a flat 20 plus the two reward fields. It is credited to the saved
		// total once, and the time scale is set to 0 behind the panel.
		if (levelfailed)
		{
			LevelFailedPanel.SetActive(true);
			LFEnemyKillTxt.text = EnemyKillCount.ToString();
			MfKillReward = EnemyKillCount * 0;
			LFSwagTxt.text = "$ " + killreward;
			Score = MfKillReward + MFHeadShotReward + 20;
			LFPDamageText.text = "$ " + PrpertyDemage * 50;
			LFCashText.text = "$ " + Score;
			Time.timeScale = 0f;
			if (ScoreCountCheck)
			{
				PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + Score);
				LFTotalCash.text = "$ " + PlayerPrefs.GetInt("TotalCash");
				ScoreCountCheck = false;
			}
			levelfailed = false;
		}
		// Win path: the passed panel appears 2.5 seconds later through GameOverFnc. The saved
		// total gets the kill reward, plus MissionCompleteCount, plus 150 per damage. For example,
		// 5 kills and 2 damage with no mission bonus add 150 + 300 = 450, while LCCashText shows
		// Score as 150.
		if (GameOver)
		{
			Invoke("GameOverFnc", 2.5f);
			LCEnemyKillTxt.text = EnemyKillCount.ToString();
			killreward = EnemyKillCount * 30;
			LCSwagTxt.text = "$ " + killreward;
			LCPDamageText.text = "$ " + PrpertyDemage * 150;
			Score = killreward + MissionCompleteCount;
			LCCashText.text = "$ " + Score;
			if (ScoreCountCheck)
			{
				PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + Score + PrpertyDemage * 150);
				LCTotalCash.text = "$ " + PlayerPrefs.GetInt("TotalCash");
				ScoreCountCheck = false;
			}
			// Clearing the flag here means GameOverFnc is scheduled once per raise of the flag.
			GameOver = false;
		}
	}

	private void LevelFailedFnc()
	{
		levelfailed = true;
	}

	/// <summary>
	/// Swaps the HUD for the passed panel and sets LevelPassedPanlOn, which blocks the failure
	/// checks in Update.
	/// </summary>
	private void GameOverFnc()
	{
		InGamePAnel.SetActive(false);
		LevelPassedPanel.SetActive(true);
		LevelPassedPanlOn = true;
	}

	/// <summary>
	/// Counts down in scaled time and shows whole minutes and rounded seconds without zero padding.
	/// For example, 125.4 seconds shows "2:5". The text stops updating once the level has ended.
	/// </summary>
	private void TimerF()
	{
		Timer -= Time.deltaTime;
		minutes = Mathf.Floor(Timer / 60f);
		float num = Mathf.RoundToInt(Timer % 60f);
		if (!GameOver && !levelfailed)
		{
			TimeText.text = minutes + ":" + num;
		}
	}

	public void PauseButtonFnc()
	{
		Time.timeScale = 0f;
	}

	public void ButtonClickSound()
	{
		audioSource.PlayOneShot(ButtonClickClip);
	}

	/// <summary>
	/// The time scale is set back to 1 first because WaitForSeconds in Levelload runs on scaled
	/// time and would never finish while the game is paused.
	/// </summary>
	public void MainMenuButtonFnc()
	{
		Time.timeScale = 1f;
		StartCoroutine(Levelload());
	}

	/// <summary>
	/// Setting NextBuutonClicked makes the menu scene open its level selection panel.
	/// </summary>
	public void NextButtonFnc()
	{
		Time.timeScale = 1f;
		NextBuutonClicked = true;
		StartCoroutine(Levelload());
	}

	/// <summary>
	/// Waits one second, then loads the scene at build index 1.
	/// </summary>
	private IEnumerator Levelload()
	{
		yield return new WaitForSeconds(1f);
		asyncOperation = Application.LoadLevelAsync(1);
	}

	public void ResumeButtonFnc()
	{
		Time.timeScale = 1f;
	}

	public void RestartLevelButtonFnc()
	{
		Time.timeScale = 1f;
		StartCoroutine(LevelRestartLoad());
	}

	/// <summary>
	/// Reloads the current scene after one second. The loop only keeps the coroutine alive until
	/// loading is done.
	/// </summary>
	private IEnumerator LevelRestartLoad()
	{
		yield return new WaitForSeconds(1f);
		asyncOperation = Application.LoadLevelAsync(Application.loadedLevel);
		while (!asyncOperation.isDone)
		{
			yield return null;
		}
	}

	public void AddShow()
	{
		AdsManager.Instance.ShowAdmobInterstitial();
	}

	/// <summary>
	/// Unless ads were removed, each call shows the same ad and cycles the saved "AdsPriority"
	/// value 0, 1, 2 and back to 0.
	/// </summary>
	public void UnityheyzapAdmobFnc()
	{
		if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
		{
			if (PlayerPrefs.GetInt("AdsPriority", 0) == 0)
			{
				AdsManager.Instance.LevelFailedAndClearAds();
				PlayerPrefs.SetInt("AdsPriority", 1);
			}
			else if (PlayerPrefs.GetInt("AdsPriority") == 1)
			{
				AdsManager.Instance.LevelFailedAndClearAds();
				PlayerPrefs.SetInt("AdsPriority", 2);
			}
			else if (PlayerPrefs.GetInt("AdsPriority") == 2)
			{
				AdsManager.Instance.LevelFailedAndClearAds();
				PlayerPrefs.SetInt("AdsPriority", 0);
			}
		}
	}

	public void UntiyHeyzapAdFnc()
	{
		if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
		{
			AdsManager.Instance.LevelFailedAndClearAds();
		}
	}
}
