/*
 * Guides the player through three waypoints in order, with only one active at a time. Coming
 * within 2 units of a waypoint hides it and its minimap marker and activates the next. Reaching
 * the third sets the static Level1Complete flag.
 */
using UnityEngine;

public class L1Complete : MonoBehaviour
{
	public Transform Player;

	public static bool Level1Complete;

	public GameObject[] Positions;

	private void Start()
	{
		Level1Complete = false;
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		Positions[0].SetActive(true);
	}

	/// <summary>
	/// The else-if chain advances at most one waypoint per frame, and Positions needs at least
	/// three entries.
	/// </summary>
	private void Update()
	{
		if (Positions[0].activeSelf && Vector3.Distance(Player.position, Positions[0].transform.position) <= 2f)
		{
			Positions[0].SetActive(false);
			Positions[0].GetComponent<bl_MiniMapItem>().HideItem();
			Positions[1].SetActive(true);
		}
		else if (Positions[1].activeSelf && Vector3.Distance(Player.position, Positions[1].transform.position) <= 2f)
		{
			Positions[1].SetActive(false);
			Positions[1].GetComponent<bl_MiniMapItem>().HideItem();
			Positions[2].SetActive(true);
		}
		else if (Positions[2].activeSelf && Vector3.Distance(Player.position, Positions[2].transform.position) <= 2f)
		{
			Positions[2].SetActive(false);
			Positions[2].GetComponent<bl_MiniMapItem>().HideItem();
			Level1Complete = true;
		}
	}
}
