/*
 * Controls an enemy that chases the player on the NavMesh and either kicks or throws a fireball.
 * Each frame, Update reads the squared distance to the player and chooses to stand, run, kick or
 * throw. The public methods gotHit, BatStrike, HasFireFnc and releaseFirefnc only set flags, which
 * Update handles on the following frame. A fireball is spawned in RightHand when HasFire is
 * raised, launched when IsFire is raised, and removed when the enemy closes to melee range. At
 * zero Health the enemy counts a kill, loses its agent and collider, and is destroyed.
 */
using UnityEngine;
using UnityEngine.AI;


public class EnemyAI : MonoBehaviour {

	public Transform Player;
	public Animator EnemyAnimator;
	public NavMeshAgent agent;
	public Rigidbody[] ChildernRb;
	public Rigidbody EnemyRigdbody;
	public float SqrMag;

	public bool IsHit;
	public bool once;
	public bool Death;
	public bool follow;
	public bool IsBat;
    public bool onetime;

	public int Health;

	public int random;

	public AudioClip HitSound;

	public AudioSource  HitAudioSource;

	public bool audiocheck;

    public GameObject Money;

    public GameObject RightHand; 
	public GameObject FireParticle;

	private bool HasFire;
	private bool IsFire;
	public GameObject Temp;

	public GameObject AlertImage;

	public float timer;
	private bool FireBegun;


    // Use this for initialization
    void Start ()
    {
		// Every Rigidbody on this object and its children is made kinematic, so none of them is
		// moved by forces or gravity.
		ChildernRb = GetComponentsInChildren<Rigidbody> ();

		foreach (Rigidbody r in ChildernRb)
		{
			r.isKinematic = true;
		}
       
		Player = GameObject.Find("GUY_Fixed (1)").transform;
		EnemyAnimator = GetComponent<Animator> ();

		agent = GetComponent<NavMeshAgent> ();

		EnemyRigdbody = GetComponent<Rigidbody> ();

		IsBat = follow = IsHit = Death = false;

        // onetime true allows one random pick of attack style per approach, and audiocheck true
        // lets the first hit sound play.
        onetime = audiocheck = true;

        HitAudioSource = GetComponent<AudioSource>();

		FireBegun = HasFire = IsFire = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // While the static PlayerDaed flag is set, this enemy clears its animation flags and halts
        // its agent.
        if (PlayerMovement.PlayerDaed)
        {
            EnemyAnimator.SetBool("Run", false);
            EnemyAnimator.SetBool("KickPunch", false);
            EnemyAnimator.SetBool("Attack", false);

            agent.speed = 0;
            agent.Stop();

        }
        else
        {
            // The Hit trigger is set on each frame IsHit is seen, but once limits the damage to
            // one Health per gotHit or BatStrike call.
            if (IsHit && !Death)
            {


                EnemyAnimator.SetTrigger("Hit");

                if (once)
                {
                    Health--;

                    once = false;

                }

                IsHit = false;
            }



            if (Health > 0 && !Death && Player.gameObject.activeInHierarchy)
            {
                transform.LookAt(Player.position);

                agent.SetDestination(Player.position);

                SqrMag = (Player.position - transform.position).sqrMagnitude;

                // SqrMag is a squared distance: 500 is about 22.4 units, 15 about 3.9 units and
                // 1.5 about 1.22 units. Beyond about 22.4 units the enemy stands still, though it
                // still faces the player and keeps its destination.
                if (SqrMag >= 500)
                {
                    EnemyAnimator.SetBool("Run", false);
                    EnemyAnimator.SetBool("KickPunch", false);
                    agent.speed = 0;
                }
                else if (SqrMag > 15 && SqrMag < 500)
                {

                    agent.speed = 3;

                    if (!IsHit)
                    {
                        EnemyAnimator.SetBool("Run", true);
                        EnemyAnimator.SetBool("KickPunch", false);
                    }
                    else
                    {
                        EnemyAnimator.SetBool("Run", false);
                        EnemyAnimator.SetBool("KickPunch", false);
                    }

                    // One attack style is picked per approach. Value 0 stops the enemy when SqrMag
                    // is between 14 and 16 (about 3.74 to 4 units) and sets Attack; value 1 closes
                    // in to melee range.
                    if (onetime)
                    {
                        random = Random.Range(0, 2);
                        onetime = false;
                    }
                }
                else if (SqrMag < 1.5f && SqrMag < 15)
                {
                    agent.speed = 0;

                    EnemyAnimator.SetBool("Run", false);
                    EnemyAnimator.SetBool("KickPunch", true);
                    EnemyAnimator.SetBool("Attack", false);

					// In melee range the alert is hidden. Unless the animator is in a HasFire or
					// AttackFire state, a fireball held in RightHand is removed, or failing that
					// the first one found in the scene by name.
					AlertImage.SetActive (false);
					if (!EnemyAnimator.GetCurrentAnimatorStateInfo(0).IsName("HasFire"))
					{
						if (!EnemyAnimator.GetCurrentAnimatorStateInfo (0).IsName ("AttackFire"))
						{
							if (RightHand.transform.Find ("EnrmyFireBall(Clone)"))
							{
								Destroy (RightHand.transform.Find ("EnrmyFireBall(Clone)").gameObject);
							}
							else if (GameObject.Find ("EnrmyFireBall(Clone)"))
							{
								Destroy (GameObject.Find ("EnrmyFireBall(Clone)").gameObject);
							}
						}
					}
                }

                if (random == 0)
                {
                    // Raising onetime again lets the next approach re-roll random.
                    if (SqrMag < 16 && SqrMag > 14)
                    {
                        onetime = true;

                        agent.speed = 0;

                        EnemyAnimator.SetBool("Run", false);
                        EnemyAnimator.SetBool("KickPunch", false);
                        EnemyAnimator.SetBool("Attack", true);
                    }
                }
                else
                {
                    if (SqrMag < 1.5f)
                    {
                        onetime = true;

                        agent.speed = 0;

                        EnemyAnimator.SetBool("Run", false);
                        EnemyAnimator.SetBool("KickPunch", true);
                        EnemyAnimator.SetBool("Attack", false);
                    }
                }
            } //check for is Health >0
            else
            {
                // The agent is disabled once death is processed, so this check avoids stopping a
                // disabled agent.
                if (agent.enabled)
                {
                    agent.isStopped = true;
                }

                EnemyAnimator.SetBool("Run", false);
                EnemyAnimator.SetBool("KickPunch", false);
                EnemyAnimator.SetBool("Attack", false);

            }


			// If RightHand is empty, a fireball is spawned as its child; if a fireball is already
			// held, it is destroyed instead. HasFire is cleared either way, so this runs once per
			// HasFireFnc call.
			if (HasFire) 
			{
				if (RightHand.transform.childCount == 0) 
				{
					Temp = Instantiate (FireParticle, RightHand.transform.position, RightHand.transform.rotation);
					Temp.transform.parent = RightHand.transform;
				} 
				else if (RightHand.transform.childCount>0 && RightHand.transform.Find ("EnrmyFireBall(Clone)")) 
				{
					Destroy (RightHand.transform.Find ("EnrmyFireBall(Clone)").gameObject);
				}

				HasFire = false;
			}

			if (FireBegun) 
			{
				timer += Time.deltaTime;	
			}

			// About 1.5 seconds after HasFireFnc, the Attack flag is cleared and
			// ParticleCollision.FireballDestroy is set, then the timer restarts from 0.
			if (timer > 1.5) 
			{
				EnemyAnimator.SetBool("Attack", false);

				FireBegun = false;
				ParticleCollision.FireballDestroy = true;


				timer = 0;
			}
            
			// For the launch, the held fireball gets a 0.22 trigger capsule and a gravity-free
			// Rigidbody, is detached from the hand, and is pushed along the enemy's forward
			// direction with force 1000.
			if (IsFire) 
			{
				
				if(Temp)
				{
					Temp.AddComponent<CapsuleCollider> ().isTrigger = true;

					Temp.GetComponent<CapsuleCollider> ().radius = 0.22f;
					Temp.GetComponent<CapsuleCollider> ().height = 0.22f;

					Temp.AddComponent<Rigidbody> ().useGravity = false;

					Temp.transform.parent = null;

					Temp.GetComponent<Rigidbody>().AddForce(transform.forward * 1000);

				}
				IsFire = false;
			}

            else if (Health <= 0 && !IsHit && !Death)
            {

				// This branch is the else of the IsFire check, so death handling waits a frame
				// while a launch is pending, and it also waits until no hit is pending. Setting
				// Death makes it run once.
				GetComponent<bl_MiniMapItem>().HideItem();

                EnemyAnimator.SetBool("Run", false);
                EnemyAnimator.SetBool("KickPunch", false);
                EnemyAnimator.SetBool("Death", true);
                Death = true;

                agent.enabled = false;

                GameManager.EnemyKillCount++;

                GetComponent<CapsuleCollider>().enabled = false;

                gameObject.tag = "Dead";

             	// Destruction waits 3.5 seconds, leaving time for the Death animation.
             	Destroy(gameObject, 3.5f);


            }


        }

		
	}

	/// <summary>
	/// Raises HasFire so Update spawns the fireball, starts the 1.5-second timer, and shows
	/// AlertImage.
	/// </summary>
	public void HasFireFnc()
	{
		HasFire = true;
		FireBegun = true;
		AlertImage.SetActive (true);
	}

	/// <summary>
	/// Raises IsFire so Update launches the held fireball, and sets EnemyGola.FireballDestroy.
	/// Attack is set again only while the player is within the running band.
	/// </summary>
	public void releaseFirefnc()
	{
		IsFire = true;

		EnemyGola.FireballDestroy = true;
		
		AlertImage.SetActive (false);
		if (SqrMag > 15 && SqrMag < 500)
		{
			EnemyAnimator.SetBool("Attack", true);
		}
	
	}


    /// <summary>
    /// Hits are ignored at zero Health or while the animator is in a HasFire or AttackFire state.
    /// The hit sound plays at most once per 2 seconds: audiocheck is cleared when it plays and
    /// HitSoundPlay restores it 2 seconds later.
    /// </summary>
    public void gotHit()
    {
        if (Health > 0)
        {
			if (!EnemyAnimator.GetCurrentAnimatorStateInfo (0).IsName ("HasFire"))
			{
				if (!EnemyAnimator.GetCurrentAnimatorStateInfo (0).IsName ("AttackFire"))
				{
					IsHit = true;

					once = true;

					if (audiocheck)
					{
						HitAudioSource.PlayOneShot (HitSound);

						audiocheck = false;
					}

					Invoke ("HitSoundPlay", 2f);
				}

			}
        }
    }

    /// <summary>
    /// Works like gotHit but skips the animator state check and also sets IsBat.
    /// </summary>
    public void BatStrike()
    {
        if (Health > 0)
        {
            IsBat = IsHit = once = true;

            if (audiocheck)
            {
                HitAudioSource.PlayOneShot(HitSound);

                audiocheck = false;
            }

            Invoke("HitSoundPlay", 2f);
        }
    }

    public void HitSoundPlay()
    {
        audiocheck = true;
    }
}
