/*
 * On the first launch, seeds every saved setting with a default. Then it removes the lock image
 * from the button of each level unlocked so far.
 */
using UnityEngine;

public class LevelUnlock : MonoBehaviour
{
	private int starsount;

	public GameObject[] LevelButtons;

	public int LevelCheck;

	public Sprite CurrentLevelSprite;

	public static int PlayerNum;

	private void Start()
	{
		// A missing "LevelNo" reads as 0, which marks a first launch. The player starts with 100
		// cash and owns only the first character.
		if (PlayerPrefs.GetInt("LevelNo", 0) == 0)
		{
			PlayerPrefs.SetInt("LevelNo", 1);
			PlayerPrefs.SetFloat("Sound", 1f);
			PlayerPrefs.SetFloat("Music", 1f);
			PlayerPrefs.SetInt("MainButtonsTaturial", 0);
			PlayerPrefs.SetInt("PickButton", 0);
			PlayerPrefs.SetInt("StickPick", 0);
			PlayerPrefs.SetInt("TotalCash", 100);
			PlayerPrefs.SetString("GameLevelComplete", "false");
			PlayerPrefs.SetInt("RateUS", 0);
			PlayerPrefs.SetInt("Player1", 1);
			PlayerPrefs.SetInt("Player2", 0);
			PlayerPrefs.SetInt("Player3", 0);
			PlayerNum = 1;
		}
		// Unlocks the first LevelNo buttons; for example, 3 clears buttons 0 to 2. Each button
		// needs a child named "LockImage".
		for (int i = 0; i < PlayerPrefs.GetInt("LevelNo"); i++)
		{
			LevelButtons[i].transform.Find("LockImage").gameObject.SetActive(false);
		}
	}

	private void Update()
	{
	}
}
