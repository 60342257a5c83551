/*
 * Sets up a gameplay scene for the level chosen in MainMenuGui.LevelNo and then watches each frame
 * for that level's completion. Start resets the static per-level counters, applies the stored
 * Music and Sound settings, and activates one level root, spawn point, mission text, enemy count
 * and timer. Update compares TotalCash, or a flag for level 1, against a fixed target, and on
 * success marks the game over, unlocks the next level in PlayerPrefs and may open a rate prompt
 * once. The remaining public methods are button handlers for audio, the rate panel and starting
 * the background music.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneManager1 : MonoBehaviour
{
	public GameObject L1;
	public GameObject L2;
	public GameObject L3;
	public GameObject L4;
	public GameObject L5;
	public GameObject L6;
	public GameObject L7;
	public GameObject L8;
	public GameObject L9;
	public GameObject L10;
	public GameObject L11;
	public GameObject L12;
	public GameObject L13;
	public GameObject L14;
	public GameObject L15;
	
	public GameObject MusicOn;
	public GameObject MusicOff;
	
	public GameObject SoundOn;
	public GameObject SoundOff;
	
	public GameObject bat;
	public GameObject Tutrialpanel; 
	public GameObject Ok;
	public GameObject batposition;
	
	public GameObject arrowimage;
	
	public Transform  P1Point;
	public Transform  P2Point;
	public Transform  P3Point;
	public Transform  P4Point;
	public Transform  P5Point;
	public Transform  P6Point;
	public Transform  P7Point;
	public Transform  P8Point;
	public Transform  P9Point;
	public Transform  P10Point;
	public Transform  P11Point;
	public Transform  P12Point;
	public Transform  P13Point;
	public Transform  P14Point;
	public Transform  P15Point;
	
	public GameObject player;
	
	private GameManager gameManager;
	
	public Text LevelDescriptionText;
	/// <summary>
	/// Static, so it outlives this component; Start overwrites it with the value for the chosen
	/// level, e.g. 6 for level 2.
	/// </summary>
	public static int TotalEnemies; 
	
	public Text TutrialText;
	/// <summary>
	/// Static total that Update compares with each level's target; Start sets it to 0 so cash from
	/// an earlier attempt does not count toward this one.
	/// </summary>
	public static int TotalCash;
	
	private AudioSource BGAudioSource;
	
	private bool once = true;
	private bool oncebat = true;
	public int Stagenum;
	public int Levelnum;
    public GameObject RateUSPanl;
	
	/// <summary>
	/// Static, so Start resets it to false each time a level scene loads.
	/// </summary>
	public static bool GameEnd = false;
	public static bool StickPick = false;
	
	 /// <summary>
	 /// Keeps the rate prompt from being scheduled again on later frames of the same completed
	 /// level; Start re-arms it.
	 /// </summary>
	 bool oncerate = true;
	
	
	void Start()
	{	
		GameEnd = false;
		 oncebat=oncerate=once=true;
		
		gameManager = GetComponent<GameManager>();
		// Finds the background music by its AudioSource tag; it starts disabled and only
		// OkButonfnc enables it.
		BGAudioSource = GameObject.FindGameObjectWithTag("AudioSource").GetComponent<AudioSource>();
		BGAudioSource.enabled = false;
		// Makes music ignore AudioListener.volume so the Sound setting below cannot mute it; music
		// loudness comes only from this source's volume.
		BGAudioSource.ignoreListenerVolume = true;
		// The stored music value is halved here, e.g. 1 gives 0.5, while MusicOnButtonFnc later
		// sets the full stored value.
		BGAudioSource.volume = PlayerPrefs.GetFloat("Music")/2;
		TotalCash = 0;
		// A missing Music or Sound key reads as 0, so both start silent until a button stores 1.
		AudioListener.volume = PlayerPrefs.GetFloat("Sound");
		
		// When music is on, the object that turns it off is shown, and the reverse when it is off.
		if(PlayerPrefs.GetFloat("Music")>0)
		{
			MusicOn.SetActive(false);
			MusicOff.SetActive(true);
		}
		else
		{
			MusicOn.SetActive(true);
			MusicOff.SetActive(false);
		}
		if(PlayerPrefs.GetFloat("Sound")>0)
		{
			SoundOn.SetActive(false);
			SoundOff.SetActive(true);
		}
		else
		{
			SoundOn.SetActive(true);
			SoundOff.SetActive(false);
		}
		
		// LevelNo picks one of fifteen setups; each activates its level root, moves the player to
		// that level's spawn point and sets the mission text, TotalEnemies and the timer (300 for
		// levels 1 to 9, 400 for 10 to 15). Any other LevelNo leaves every level root inactive,
		// the player where it was and TotalEnemies at its previous value.
		if(MainMenuGui.LevelNo == 1)
		{
			L1.SetActive(true);
			player.transform.position = P1Point.position;
			LevelDescriptionText.text = "Go to Location, Show in Map With Given ability";
			TotalEnemies = 3;
			gameManager.Timer = 300;
		}
		else if(MainMenuGui.LevelNo == 2)
		{
			L2.SetActive(true);
			player.transform.position = P2Point.position;
			LevelDescriptionText.text = "Kill 2 Dinosaurs With Given Ability";
			TotalEnemies = 6;
			gameManager.Timer = 300;
		}
		else if(MainMenuGui.LevelNo == 3)
		{
			L3.SetActive(true);
			LevelDescriptionText.text = "Destroy 3 Trees and 1 Spider with special Given ability";
			player.transform.position = P3Point.position;
			TotalEnemies = 6;
			gameManager.Timer = 300;
		}
		else if(MainMenuGui.LevelNo == 4)
		{
			L4.SetActive(true);
			LevelDescriptionText.text = "Kill 2 Dino, 2 Spider and 1 Hunter.";
			player.transform.position = P4Point.position;
			TotalEnemies = 9;
			gameManager.Timer = 300;
		}
		else if(MainMenuGui.LevelNo == 5)
		{
			L5.SetActive(true);
			LevelDescriptionText.text = "Kill 2 Dino and Destroy 1 Tree and 2 Hunter .";
			player.transform.position = P5Point.position;
			TotalEnemies = 6;
			gameManager.Timer = 300;
		}
		else if(MainMenuGui.LevelNo == 6)
		{
			L6.SetActive(true);
			LevelDescriptionText.text = "Kill 3 Hunter and 1 Spider.";
			player.transform.position = P6Point.position;
			TotalEnemies =5;
			gameManager.Timer = 300;
		}
		else if(MainMenuGui.LevelNo == 7)
		{
			L7.SetActive(true);
			LevelDescriptionText.text = "Kill 1 Dinosaur, 3 spiders and 2 Hunter.";
			player.transform.position = P7Point.position;
			TotalEnemies=6;
			gameManager.Timer = 300;
		}
		else if(MainMenuGui.LevelNo == 8)
		{
			L8.SetActive(true);
			LevelDescriptionText.text = "Kill 2 Dinosaur, 3 spiders, Destroy 3 Trees and 2 Hunter.";
			player.transform.position = P8Point.position;
			TotalEnemies=6;
			gameManager.Timer = 300;
		}
		if(MainMenuGui.LevelNo == 9)
		{
			L9.SetActive(true);
			LevelDescriptionText.text = "Fight with 2 hunters, Kill 2 Dinosaur and 3 spiders,Destroy 4 Trees";
			player.transform.position = P9Point.position;
			TotalEnemies=6;
			gameManager.Timer = 300;
		}
		else if(MainMenuGui.LevelNo == 10)
		{
			L10.SetActive(true);
			LevelDescriptionText.text = "Fight with 2 hunters, Kill 3 Dinosaur and 3 spiders,Destroy 3 Trees";
			player.transform.position = P10Point.position;
			TotalEnemies=7;
			gameManager.Timer = 400;
		}
		else if(MainMenuGui.LevelNo == 11)
		{
			L11.SetActive(true);
			LevelDescriptionText.text = "Fight with 2 hunters, Kill 2 Dinosaur and 3 spiders,Destroy 3 Trees";
			player.transform.position = P11Point.position;
			TotalEnemies=7;
			gameManager.Timer = 400;
		}
		else if(MainMenuGui.LevelNo == 12)
		{
			L12.SetActive(true);
			LevelDescriptionText.text = "Fight with 2 hunters, Kill 3 Dinosaur and 4 spiders,Destroy 3 Trees";
			player.transform.position = P12Point.position;
			TotalEnemies=7;
			gameManager.Timer = 400;
		}
		
		else if(MainMenuGui.LevelNo == 13)
		{
			L13.SetActive(true);
			LevelDescriptionText.text = "Fight with 2 hunters, Kill 3 Dinosaur and 4 spiders,Destroy 4 Trees";
			player.transform.position = P13Point.position;
			TotalEnemies=7;
			gameManager.Timer = 400;
		}
		else if(MainMenuGui.LevelNo == 14)
		{
			L14.SetActive(true);
			LevelDescriptionText.text = "Fight with 3 hunters, Kill 3 Dinosaur and 4 spiders,Destroy 5 Trees";
			player.transform.position = P14Point.position;
			TotalEnemies=7;
			gameManager.Timer = 400;
		}
		else if(MainMenuGui.LevelNo == 15)
		{
			L15.SetActive(true);
			LevelDescriptionText.text = "Fight with 5 hunters, Kill 3 Dinosaur and 5 spiders,Destroy 5 Trees";
			player.transform.position = P15Point.position;
			TotalEnemies=7;
			gameManager.Timer = 400;
		}
	}
	
	public void SoundOnButtonFnc()
	{
		// Writes the preference and reads it back so the listener volume always matches the stored
		// setting.
		PlayerPrefs.SetFloat("Sound",1);
		AudioListener.volume = PlayerPrefs.GetFloat("Sound");
	}
	
	public void SoundOffButtonFnc()
	{
		PlayerPrefs.SetFloat("Sound",0);
		AudioListener.volume = PlayerPrefs.GetFloat("Sound");
	}
	
	public void MusicOnButtonFnc()
	{
		// Sets full volume, unlike Start, which halves the stored value.
		PlayerPrefs.SetFloat("Music",1);
		BGAudioSource.volume =  PlayerPrefs.GetFloat("Music");
		
	}
	
	public void MusicOffButtonFnc()
	{
		PlayerPrefs.SetFloat("Music",0);
		BGAudioSource.volume=  PlayerPrefs.GetFloat("Music");
		
	}
	
	public void ActivePanel()
	{
	}
	
	void Update()
	{
	   // Runs every frame, so once a level's condition holds its branch repeats each frame;
	   // GameOver and MissionCompleteCount are simply rewritten, and only the rate prompt needs
	   // the oncerate guard.
	   if(MainMenuGui.LevelNo == 1 && L1Complete.Level1Complete)
		{
		     GameManager.GameOver = true;
			 GameManager.MissionCompleteCount = 100;
			 // Unlocking only moves forward: a stored LevelNo of 5 while replaying level 3 fails 5
			 // <= 3 and stays 5, while a stored 1 on level 1 becomes 2.
			 if(PlayerPrefs.GetInt("LevelNo") <= MainMenuGui.LevelNo)
				{
					PlayerPrefs.SetInt("LevelNo",2);
				}
		}
		
		else if(MainMenuGui.LevelNo == 2 && TotalCash == 60)
		{
			// Levels 2 to 15 complete only when TotalCash equals the target exactly, e.g. 60 for
			// level 2 or 330 for levels 9 to 11.
			GameManager.GameOver = true;
			 GameManager.MissionCompleteCount = 100;
			 // The rate prompt is scheduled only on even levels, once the level-passed panel is up
			 // and the player has not rated yet; Invoke delays it by 0.3 seconds, and clearing
			 // oncerate stops it being scheduled again on the next frame.
			 if(PlayerPrefs.GetInt("RateUS")==0 && GameManager.LevelPassedPanlOn && oncerate)
			 {
				 Invoke("RateUSFnc",0.3f);
		          oncerate = false;
			 }
			 if(PlayerPrefs.GetInt("LevelNo") <= MainMenuGui.LevelNo)
				{
					PlayerPrefs.SetInt("LevelNo",3);
				}
		}
		else if(MainMenuGui.LevelNo == 3 && TotalCash == 120)
		{
			GameManager.GameOver = true;
			 GameManager.MissionCompleteCount = 100;
			 if(PlayerPrefs.GetInt("LevelNo") <= MainMenuGui.LevelNo)
				{
					PlayerPrefs.SetInt("LevelNo",4);
				}
		}
		else if(MainMenuGui.LevelNo == 4 && TotalCash == 150)
		{
			GameManager.GameOver = true;
			 GameManager.MissionCompleteCount = 100;
			 if(PlayerPrefs.GetInt("LevelNo") <= MainMenuGui.LevelNo)
				{
					PlayerPrefs.SetInt("LevelNo",5);
				}
			 if(PlayerPrefs.GetInt("RateUS")==0 && GameManager.LevelPassedPanlOn && oncerate)
			 {
				 Invoke("RateUSFnc",0.3f);
		          oncerate = false;
			 }
		}
		else if(MainMenuGui.LevelNo == 5 && TotalCash == 150)
		{
			GameManager.GameOver = true;
			 GameManager.MissionCompleteCount = 100;
			 if(PlayerPrefs.GetInt("LevelNo") <= MainMenuGui.LevelNo)
				{
					PlayerPrefs.SetInt("LevelNo",6);
				}
		}
		else if(MainMenuGui.LevelNo == 6 && TotalCash ==120)
		{
			GameManager.GameOver = true;
			 GameManager.MissionCompleteCount = 100;
			 if(PlayerPrefs.GetInt("RateUS")==0 && GameManager.LevelPassedPanlOn && oncerate)
			 {
				 Invoke("RateUSFnc",0.3f);
		          oncerate = false;
			 }
			 if(PlayerPrefs.GetInt("LevelNo") <= MainMenuGui.LevelNo)
				{
					PlayerPrefs.SetInt("LevelNo",7);
				}
		}
		else if(MainMenuGui.LevelNo == 7 && TotalCash ==180)
		{
			GameManager.GameOver = true;
			 GameManager.MissionCompleteCount = 100;
			 if(PlayerPrefs.GetInt("LevelNo") <= MainMenuGui.LevelNo)
				{
					PlayerPrefs.SetInt("LevelNo",8);
				}
		}
		else if(MainMenuGui.LevelNo == 8 && TotalCash ==300)
		{
			GameManager.GameOver = true;
			 GameManager.MissionCompleteCount = 100;
			 if(PlayerPrefs.GetInt("RateUS")==0 && GameManager.LevelPassedPanlOn && oncerate)
			 {
				 Invoke("RateUSFnc",0.3f);
		          oncerate = false;
			 }
			 if(PlayerPrefs.GetInt("LevelNo") <= MainMenuGui.LevelNo)
				{
					PlayerPrefs.SetInt("LevelNo",9);
				}
		}
		else if(MainMenuGui.LevelNo == 9 && TotalCash ==330)
		{
			GameManager.GameOver = true;
			 GameManager.MissionCompleteCount = 100;
			 if(PlayerPrefs.GetInt("LevelNo") <= MainMenuGui.LevelNo)
				{
					PlayerPrefs.SetInt("LevelNo",10);
				}
		}
		else if(MainMenuGui.LevelNo == 10 && TotalCash ==330)
		{
			GameManager.GameOver = true;
			 GameManager.MissionCompleteCount = 100;
			 if(PlayerPrefs.GetInt("RateUS")==0 && GameManager.LevelPassedPanlOn && oncerate)
			 {
				 Invoke("RateUSFnc",0.3f);
		          oncerate = false;
			 }
			 if(PlayerPrefs.GetInt("LevelNo") <= MainMenuGui.LevelNo)
				{
					PlayerPrefs.SetInt("LevelNo",11);
				}
		}
		else if(MainMenuGui.LevelNo == 11 && TotalCash ==330)
		{
			GameManager.GameOver = true;
			 GameManager.MissionCompleteCount = 100;
			 if(PlayerPrefs.GetInt("LevelNo") <= MainMenuGui.LevelNo)
				{
					PlayerPrefs.SetInt("LevelNo",12);
				}
		}
				else if(MainMenuGui.LevelNo == 12 && TotalCash ==360)
		{
			GameManager.GameOver = true;
			 GameManager.MissionCompleteCount = 100;
			 if(PlayerPrefs.GetInt("LevelNo") <= MainMenuGui.LevelNo)
				{
					PlayerPrefs.SetInt("LevelNo",13);
				}
			 if(PlayerPrefs.GetInt("RateUS")==0 && GameManager.LevelPassedPanlOn && oncerate)
			 {
				 Invoke("RateUSFnc",0.3f);
		          oncerate = false;
			 }
		}
					else if(MainMenuGui.LevelNo == 13 && TotalCash ==390)
		{
			GameManager.GameOver = true;
			 GameManager.MissionCompleteCount = 100;
			 if(PlayerPrefs.GetInt("LevelNo") <= MainMenuGui.LevelNo)
				{
					PlayerPrefs.SetInt("LevelNo",14);
				}
		}
					else if(MainMenuGui.LevelNo == 14 && TotalCash ==450)
		{
			GameManager.GameOver = true;
			 GameManager.MissionCompleteCount = 100;
			 if(PlayerPrefs.GetInt("LevelNo") <= MainMenuGui.LevelNo)
				{
					PlayerPrefs.SetInt("LevelNo",15);
				}
			if(PlayerPrefs.GetInt("RateUS")==0 && GameManager.LevelPassedPanlOn && oncerate)
			 {
				 Invoke("RateUSFnc",0.3f);
		          oncerate = false;
			 }
		}
					else if(MainMenuGui.LevelNo == 15 && TotalCash ==540)
		{
			GameManager.GameOver = true;
			 GameManager.MissionCompleteCount = 100;
			// The last level stores a completion flag instead of unlocking a further level number.
			PlayerPrefs.SetString("GameLevelComplete", "true");
		}
	}
	
	public void OkButonfnc()
	{
		// Background music stays silent from Start until this runs.
		BGAudioSource.enabled = true;
	}
	
	/// <summary>
	/// Called by name through Invoke in Update, so renaming it silently breaks the delayed prompt.
	/// </summary>
	void RateUSFnc()
	{
		RateUSPanl.SetActive(true);
	}
	
	public void NowButtonFnc()
	{
		// Storing RateUS as 1 stops Update from ever showing the prompt again; RateUSLink opens
		// the same page without storing it.
		PlayerPrefs.SetInt("RateUS",1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.heroapp");
	}
	
	public void RateUSLink()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.heroapp");
	}
}
