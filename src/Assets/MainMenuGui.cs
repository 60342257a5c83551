/*
 * Runs the main menu: it restores saved music and sound volumes, lets the player browse three
 * characters and buy locked ones with saved cash, and loads the gameplay scene for the chosen
 * level. The chosen level and character go out through static fields and saved settings. The
 * "TotalCash" shown here is the same saved value that GameManager credits at the end of a level.
 * The object needs two AudioSource components: the first for music, the second for effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuGui : MonoBehaviour
{
	public static int LevelNo;

	public static int StageNo;

	public static int PlayerNo;

	public static int GunNum;

	public GameObject Quit;

	public GameObject LevelSelectionPanl;

	public GameObject NotEnoughCashPanl;

	public GameObject Rewarded;

	public GameObject MusicOn;

	public GameObject MusicOff;

	public GameObject SoundOn;

	public GameObject SoundOff;

	public GameObject BuyButton;

	public GameObject SelectButtton;

	public GameObject removebuton;

	public GameObject NextButton;

	public GameObject PreviousButton;

	public GameObject Player;

	public string RateUS;

	public string MoreGames;

	private AudioSource[] audioSources;

	private AudioSource MusicAudioSource;

	private AudioSource SoundAudioSource;

	public AudioClip ButtonClickClip;

	public AudioClip OtherSoundClip;

	public Text TotalCashText;

	public Text LoadingText;

	public Text PriceText;

	public static int TotalEnemies;

	private AsyncOperation asyncOperation;

	public Image LoadingImage;

	public Button FreeCash_Btn;

	public GameObject[] Goko;

	public int ButtonClickCount;

	public int PNum;

	public int PlayerPrice;

	public LayerMask OrignoLayerMask;

	public LayerMask PlayerHideLayerMask;

	private void Start()
	{
		ButtonClickCount = 0;
		TotalCashText.text = PlayerPrefs.GetInt("TotalCash").ToString();
		Time.timeScale = 1f;
		audioSources = GetComponents<AudioSource>();
		MusicAudioSource = audioSources[0];
		SoundAudioSource = audioSources[1];
		MusicAudioSource.ignoreListenerVolume = true;
		SoundAudioSource.ignoreListenerVolume = true;
		Debug.Log(PlayerPrefs.GetFloat("Music"));
		// Each toggle shows the button for the opposite state, so while music is audible the Off
		// button is visible.
		if (PlayerPrefs.GetFloat("Music") > 0f)
		{
			MusicAudioSource.volume = PlayerPrefs.GetFloat("Music");
			MusicOn.SetActive(false);
			MusicOff.SetActive(true);
		}
		else
		{
			MusicAudioSource.volume = PlayerPrefs.GetFloat("Music");
			MusicOn.SetActive(true);
			MusicOff.SetActive(false);
		}
		if (PlayerPrefs.GetFloat("Sound") > 0f)
		{
			SoundAudioSource.volume = PlayerPrefs.GetFloat("Sound");
			SoundOn.SetActive(false);
			SoundOff.SetActive(true);
		}
		else
		{
			SoundAudioSource.volume = PlayerPrefs.GetFloat("Sound");
			SoundOn.SetActive(true);
			SoundOff.SetActive(false);
		}
		// When the player leaves a level through its Next button, the menu opens level selection
		// directly.
		if (GameManager.NextBuutonClicked)
		{
			LevelSelectionPanl.SetActive(true);
		}
	}

	private void Update()
	{
		// Escape shows an interstitial unless ads were removed, then opens the quit panel.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			AddShow();
			Quit.SetActive(true);
		}
		// Refreshed every frame so that purchases and end-of-level credits show at once.
		TotalCashText.text = PlayerPrefs.GetInt("TotalCash").ToString();
	}

	/// <summary>
	/// ButtonClickCount is a cursor shared with PreviousButtonFnc: 1 shows character 2, and 2 shows
	/// character 3 and wraps the count to 0. A locked character shows its price in PriceText, which
	/// BuyButtonFnc later reads back.
	/// </summary>
	public void NextButtonFnc()
	{
		ButtonClickCount++;
		if (ButtonClickCount == 1)
		{
			Goko[0].SetActive(false);
			Goko[1].SetActive(true);
			PreviousButton.SetActive(true);
			NextButton.SetActive(true);
			PNum = 2;
			if (PlayerPrefs.GetInt("Player2") != 1)
			{
				SelectButtton.SetActive(false);
				BuyButton.SetActive(true);
				PriceText.text = "1000";
			}
			else
			{
				SelectButtton.SetActive(true);
				BuyButton.SetActive(false);
			}
		}
		if (ButtonClickCount == 2)
		{
			Goko[1].SetActive(false);
			Goko[2].SetActive(true);
			NextButton.SetActive(false);
			PNum = 3;
			ButtonClickCount = 0;
			if (PlayerPrefs.GetInt("Player3") != 1)
			{
				SelectButtton.SetActive(false);
				BuyButton.SetActive(true);
				PriceText.text = "1200";
			}
			else
			{
				SelectButtton.SetActive(true);
				BuyButton.SetActive(false);
			}
		}
	}

	/// <summary>
	/// This also counts up. From character 3 (count 0), one press gives 1 and shows character 2; a
	/// second press gives 2, shows character 1 and resets the count to 0. The == 2 check runs
	/// first, so its reset stops the == 1 branch from firing in the same call.
	/// </summary>
	public void PreviousButtonFnc()
	{
		ButtonClickCount++;
		if (ButtonClickCount == 2)
		{
			Goko[0].SetActive(true);
			Goko[1].SetActive(false);
			PreviousButton.SetActive(false);
			NextButton.SetActive(true);
			PNum = 1;
			ButtonClickCount = 0;
			SelectButtton.SetActive(true);
			BuyButton.SetActive(false);
		}
		if (ButtonClickCount == 1)
		{
			Goko[1].SetActive(true);
			Goko[2].SetActive(false);
			PreviousButton.SetActive(true);
			NextButton.SetActive(true);
			PNum = 2;
			if (PlayerPrefs.GetInt("Player2") != 1)
			{
				SelectButtton.SetActive(false);
				BuyButton.SetActive(true);
				PriceText.text = "1000";
			}
			else
			{
				SelectButtton.SetActive(true);
				BuyButton.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The price parsed from the label decides which character is bought: 1000 for the second, 1200
	/// for the third. Text that cannot be parsed leaves the price at 0, and nothing happens.
	/// Without enough cash, the camera switches to PlayerHideLayerMask until
	/// NotenoughCloseButtonFnc restores the original mask.
	/// </summary>
	public void BuyButtonFnc()
	{
		int.TryParse(PriceText.text, out PlayerPrice);
		if (PlayerPrice == 1000)
		{
			if (PlayerPrefs.GetInt("TotalCash") >= 1000)
			{
				SelectButtton.SetActive(true);
				BuyButton.SetActive(false);
				PlayerPrefs.SetInt("Player2", 1);
				PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - PlayerPrice);
			}
			else
			{
				NotEnoughCashPanl.SetActive(true);
				Camera.main.cullingMask = PlayerHideLayerMask;
			}
		}
		if (PlayerPrice == 1200)
		{
			if (PlayerPrefs.GetInt("TotalCash") >= 1200)
			{
				SelectButtton.SetActive(true);
				BuyButton.SetActive(false);
				PlayerPrefs.SetInt("Player3", 1);
				PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - PlayerPrice);
			}
			else
			{
				NotEnoughCashPanl.SetActive(true);
				Camera.main.cullingMask = PlayerHideLayerMask;
			}
		}
	}

	public void NotenoughCloseButtonFnc()
	{
		Camera.main.cullingMask = OrignoLayerMask;
	}

	public void CharacterButtonFnc()
	{
		PNum = 1;
	}

	/// <summary>
	/// Copies the browsed character into the static value that LevelNoButton saves as
	/// "PlayerUnlock".
	/// </summary>
	public void CharacterSelectButtonFnc()
	{
		LevelUnlock.PlayerNum = PNum;
	}

	public void buttoncountrestfnc()
	{
		ButtonClickCount = 0;
	}

	public void StartMissionButtonFnc()
	{
		StartCoroutine(Levelload());
	}

	/// <summary>
	/// Stores the chosen level in the static LevelNo that GameManager reads, saves it along with
	/// the character, and starts loading.
	/// </summary>
	public void LevelNoButton(int LevelNum)
	{
		LevelNo = LevelNum;
		PlayerPrefs.SetInt("PlayerUnlock", LevelUnlock.PlayerNum);
		PlayerPrefs.SetInt("Level#", LevelNo);
		StartMissionButtonFnc();
	}

	/// <summary>
	/// After one second, loads the scene at build index 2 and fills LoadingImage with the load
	/// progress each frame.
	/// </summary>
	private IEnumerator Levelload()
	{
		yield return new WaitForSeconds(1f);
		asyncOperation = Application.LoadLevelAsync(2);
		while (!asyncOperation.isDone)
		{
			LoadingImage.fillAmount = asyncOperation.progress;
			yield return null;
		}
	}

	public void QuitYesButtonFnc()
	{
		Application.Quit();
	}

	public void RateUsFnc()
	{
		Application.OpenURL(RateUS);
	}

	public void MoreGamesButtonFnc()
	{
		Application.OpenURL(MoreGames);
	}

	public void PriacyButtonFnc()
	{
		Application.OpenURL("https://privacy-policy.example/policy.docx");
	}

	public void ButtonClickSound()
	{
		SoundAudioSource.PlayOneShot(ButtonClickClip);
	}

	/// <summary>
	/// Sound and music are only on or off, stored as 1 or 0 and applied to the matching source at
	/// once.
	/// </summary>
	public void SoundOnButtonFnc()
	{
		PlayerPrefs.SetFloat("Sound", 1f);
		SoundAudioSource.volume = PlayerPrefs.GetFloat("Sound");
	}

	public void SoundOffButtonFnc()
	{
		PlayerPrefs.SetFloat("Sound", 0f);
		SoundAudioSource.volume = PlayerPrefs.GetFloat("Sound");
	}

	public void MusicOnButtonFnc()
	{
		PlayerPrefs.SetFloat("Music", 1f);
		MusicAudioSource.volume = PlayerPrefs.GetFloat("Music");
	}

	public void MusicOffButtonFnc()
	{
		PlayerPrefs.SetFloat("Music", 0f);
		MusicAudioSource.volume = PlayerPrefs.GetFloat("Music");
	}

	public void AddShow()
	{
		if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
		{
			AdsManager.Instance.ShowAdmobInterstitial();
		}
	}

	public void heyzapunityadmob()
	{
		if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
		{
			AdsManager.Instance.LevelFailedAndClearAds();
		}
	}

	/// <summary>
	/// Same as heyzapunityadmob: the ad-removal flag is checked before each ad.
	/// </summary>
	public void Unity()
	{
		if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
		{
			AdsManager.Instance.LevelFailedAndClearAds();
		}
	}

	public void startappad()
	{
	}
}
