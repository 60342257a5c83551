/*
 * When the fireball touches the player, it sets FireHit, calls gotHit, spawns FireEffect and
 * removes itself. The static FireballDestroy flag is consumed by the first instance whose Update
 * sees it, which schedules its own removal after 5 seconds.
 */
using UnityEngine;

public class EnemyGola : MonoBehaviour
{

	public GameObject FireEffect;

	public static bool FireballDestroy;

	// Use this for initialization
	void Start ()
	{
		FireballDestroy = false;
	}

	// Update is called once per frame
	void Update ()
	{
		if (FireballDestroy)
		{
			Destroy (gameObject, 5f);
			FireballDestroy = false;
		}
	}

	void OnTriggerEnter(Collider Other)
	{
		if (Other.gameObject.tag == "Player")
		{
			Other.GetComponent<PlayerMovement> ().FireHit = true;

			Other.GetComponent<PlayerMovement> ().gotHit ();
			Instantiate (FireEffect, transform.position, transform.rotation);
			Destroy (gameObject);


		}
	}

}
