/*
 * Drives a thrown fireball: any trigger contact ends the player's steering of it, and it then
 * kills enemies or trees, swaps its particle for a spawned fire effect, or removes itself on
 * scenery. The static FireballDestroy flag is raised by the player on a completed release and
 * makes a fireball destroy itself five seconds later.
 */
using UnityEngine;

public class ParticleCollision : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip blast;
    public GameObject FireEffect;
    /// <summary>
    /// Shared by every instance; the first instance whose Update sees it true consumes it, so later
    /// instances in that frame do not.
    /// </summary>
    public static bool FireballDestroy;

    // Use this for initialization
    void Start()
    {
        FireballDestroy = false;
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (FireballDestroy)
        {
            Destroy(gameObject, 5);
            FireballDestroy = false;
        }
    }

    private void OnTriggerEnter(Collider Other)
    {
        // Runs for any collider, so touching anything stops PlayerMovement moving the fireball
        // toward the crosshair point.
        PlayerMovement.FireGhola = false;
        if (Other.gameObject.tag == "Enemy")
        {
            if (Other.GetComponent<EnemyAI>())
            {
                Other.GetComponent<EnemyAI>().Health = 0;
            }
            if (Other.GetComponent<AttackingAI>())
            {
                Other.GetComponent<AttackingAI>().BodyDeath();
            }
            transform.Find("Particle Fireball").gameObject.SetActive(false);
            Instantiate(FireEffect, transform.position, transform.rotation);
            Destroy(gameObject, 2);
        }
        if (Other.gameObject.tag == "tree")
        {
            audioSource.PlayOneShot(blast, .5f);
            Other.GetComponent<TreeHit>().Health = 0;
            transform.Find("Particle Fireball").gameObject.SetActive(false);
            Instantiate(FireEffect, transform.position, transform.rotation);
            Destroy(gameObject, 2);
        }
        // Static scenery removes the fireball at once, with no effect spawned.
        if (Other.gameObject.tag == "B" || Other.gameObject.tag == "Untagged" || Other.gameObject.tag == "Terrain")
        {
            Destroy(gameObject);
        }
        if (Other.gameObject.tag == "Player")
        {
            Other.GetComponent<PlayerMovement>().PlayerHealth -= 33;
        }
    }
}
