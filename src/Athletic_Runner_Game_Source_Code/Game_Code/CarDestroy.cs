/*
 * Spawns Explosion at this object's position on every collision with a layer-10 object. HitSound
 * plays only on the first such collision, because oncesound is cleared after it plays.
 */
using UnityEngine;

public class CarDestroy : MonoBehaviour {


    public GameObject Explosion;

    public AudioClip HitSound;

    public AudioSource HitAudioSource;

    public bool oncesound;

    // Use this for initialization
    void Start ()
    {
        HitAudioSource = GetComponent<AudioSource>();

        oncesound = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.layer == 10)
        {
            Instantiate(Explosion, transform.position, Quaternion.identity);

            if (oncesound)
            {
                HitAudioSource.PlayOneShot(HitSound);

                oncesound = false;
            }
           
        }
    }
}
