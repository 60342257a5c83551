/*
 * Counts hits on a tree and, once its health reaches zero, lets it fall away from the player and
 * credits the kill a single time.
 */
using UnityEngine;

public class TreeHit : MonoBehaviour
{
	public int Health = 0;
	public bool IsHit;
	public bool once = true;
	public Transform Player;
	public AudioSource audiosource;
	public AudioClip Treefall;
	
	void Start ()
	{
		once = true;
		audiosource = GetComponent<AudioSource>();
		
		Player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void Update ()
	{
		if(IsHit &&  Health > 0)
		{
			// At most one hit is used per frame, so Health 3 falls after three frames with a hit,
			// and hits landing in the same frame merge.
			Health--;
			IsHit = false;
		}
		if(Health <= 0)
		{
			GetComponent<Rigidbody>().isKinematic = false;
			GetComponent<Rigidbody>().AddForce(Player.forward * 100);
			if(once)
			{
				audiosource.clip = Treefall;
				audiosource.PlayDelayed(0.5f); 
				GetComponent<bl_MiniMapItem>().HideItem();
				GameManager.EnemyKillCount++;
				transform.Find("teleporter").gameObject.SetActive(false);
				once = false;
			}
		}
	}
	public void Hit()
	{
		IsHit = true;
	}
}
