using UnityEngine;

public class BatScript : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Enemy")
        {
            // Contact only counts while the player's bat strike flag is set. EnemyAI is found on a
            // parent.
            if (PlayerMovement.IsBatStrike)
            {
                other.gameObject.GetComponentInParent<EnemyAI>().BatStrike();
            }
        }
    }
}
