/*
 * Hit volume for the player's punches and kicks: while the static PlayerAttack flag is raised,
 * touching an enemy or a tree spawns a hit particle, calls that target's hit handler, plays the
 * hit clip, then lowers the flag.
 */
using UnityEngine;

public class ParticleInisation : MonoBehaviour
{
    public GameObject Particle;
    public AudioClip Hit;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy" && PlayerMovement.PlayerAttack)
        {
            Instantiate(Particle, transform.position, transform.rotation);
            if (other.gameObject.GetComponent<EnemyAI>())
            {
                other.gameObject.GetComponentInParent<EnemyAI>().gotHit();
            }
            if (other.gameObject.GetComponent<AttackingAI>())
            {
                other.gameObject.GetComponent<AttackingAI>().Hit();
                other.gameObject.GetComponent<AttackingAI>().Audio.PlayOneShot(Hit);
            }

            // Clearing the flag here means one swing registers on only the first target it
            // touches.
            PlayerMovement.PlayerAttack = false;
        }
        if (other.gameObject.tag == "tree" && PlayerMovement.PlayerAttack)
        {
            Instantiate(Particle, transform.position, transform.rotation);
            other.gameObject.GetComponent<TreeHit>().Hit();
            other.GetComponent<TreeHit>().audiosource.PlayOneShot(Hit);
            PlayerMovement.PlayerAttack = false;

        }
    }
}
