/*
 * Drives a NavMesh enemy that patrols fifteen named waypoints, chases and strikes the player when
 * near, and dies once its Health is worn down by hits. Start finds the player and the manager by
 * object name and fills the waypoint array. Update then runs each frame as a distance-based state
 * machine, with AnimTime acting as a patrol timer. Hit only raises IsHit, and Update turns each
 * raised flag into one point of damage. BodyDeath runs once when Health reaches zero and disables
 * this component, which stops Update.
 */
using UnityEngine;
using UnityEngine.AI;

public class AttackingAI : MonoBehaviour
{
	public NavMeshAgent agent;
	
	
	public Animation Anim;
	public AudioSource Audio;

	public AudioClip DinoDeathSound;
	public AudioClip RunSound;
	public AudioClip Attacksound;
	public AudioClip IdleSound;
	public AudioClip SpiderDeathSound;

	public GameObject[] WayPoints ;

	public int index;
	public  int Health;

	public float AnimTime;

	public float PlayerDistance;

	public TextMesh ShotText , ScoreText;

	public  GameObject Player;
	public BoxCollider HeadCollider;
    public GameObject BloodFX;
    private GameManager _GameManager;

    public bool Dino;
	public bool Spider;
	public bool IsHit;
	public bool EAttack ;
	public bool Death;

	public Animator PlayerAnimator;	

	public static bool IsplayerInAir;



    // Use this for initialization
    void Start ()
    {
		Player = GameObject.Find ("GUY_Fixed (1)");

		PlayerAnimator = Player.GetComponent<Animator>();

        _GameManager = GameObject.Find("GamePlayManager").GetComponent<GameManager>();
        Anim = GetComponent<Animation> ();
		agent = GetComponent<NavMeshAgent> ();
		Audio = GetComponent<AudioSource> ();

		// This is the starting patrol timer. Values above 10 mean keep walking, so a fresh enemy
		// walks first, and its first idle lasts for the amount above 10 plus half its walking
		// time.
		AnimTime = Random.Range (10f, 20f);

		// Death true means the death sequence has not run yet, and EAttack true allows the next
		// strike.
		Death = EAttack = true;

		// Entry i is looked up by the name with suffix i+1, so objects DinoPoint1 to DinoPoint15
		// or SpiderPoint1 to SpiderPoint15 are expected. With neither flag set, every entry stays
		// null.
		WayPoints = new GameObject[15];

		if (Dino) {
			for (int i = 0; i < WayPoints.Length; i++) {
				WayPoints [i] = GameObject.Find ("DinoPoint" + (i + 1));
			}
		} else if (Spider) {

			for (int i = 0; i < WayPoints.Length; i++) {
				WayPoints [i] = GameObject.Find ("SpiderPoint" + (i + 1));
			}
		}

		// Integer Random.Range excludes its upper bound, so this gives 0 to 14.
		index = Random.Range (0, WayPoints.Length);
	
	}

	// Update is called once per frame
	void Update ()
    {
		PlayerDistance = Vector3.Distance (transform.position, Player.transform.position);

		// A hidden player and a player farther than 30 units both lead to the same patrol logic.
		if (Player.activeInHierarchy == false) 
		{
				// Walking adds half the elapsed time to AnimTime and idling near the waypoint
				// subtracts the full time. For example, a 6-second walk raises AnimTime by 3, so
				// the next idle lasts about 3 seconds before AnimTime drops below 10.
				if (Vector3.Distance (transform.position, WayPoints [index].transform.position) > 5 && AnimTime > 10) 
			{
				agent.SetDestination (WayPoints [index].transform.position);


				walk ();

				AnimTime += Time.deltaTime * 0.5f;
			} 
				else if (Vector3.Distance (transform.position, WayPoints [index].transform.position) < 5 && AnimTime > 10) 
			{
				agent.SetDestination (transform.position);

				AnimTime -= Time.deltaTime;

				Idle1 ();

			} 
			else if (Vector3.Distance (transform.position, WayPoints [index].transform.position) < 5 && AnimTime < 10) 
			{
				// While AnimTime is below 10, a new random waypoint is picked every frame as the
				// timer climbs back. The last one picked before it passes 10 becomes the walk
				// target.
				AnimTime += Time.deltaTime * 0.5f;
				index = Random.Range (0, WayPoints.Length);


				walk ();

				agent.SetDestination (WayPoints [index].transform.position);
			} 
			else if (Vector3.Distance (transform.position, WayPoints [index].transform.position) > 5 && AnimTime < 10) 
			{
				AnimTime += Time.deltaTime * 0.5f;
				index = Random.Range (0, WayPoints.Length);


				walk ();

				agent.SetDestination (WayPoints [index].transform.position);
			}



		} 
		else if (PlayerDistance > 30) 
		{

			if (Vector3.Distance (transform.position, WayPoints [index].transform.position) > 5 && AnimTime > 10) 
			{
				agent.SetDestination (WayPoints [index].transform.position);


				walk ();

				AnimTime += Time.deltaTime * 0.5f;
			} 
			else if (Vector3.Distance (transform.position, WayPoints [index].transform.position) < 5 && AnimTime > 10) 
			{
				agent.SetDestination (transform.position);

				AnimTime -= Time.deltaTime;

				Idle1 ();

			} 
			else if (Vector3.Distance (transform.position, WayPoints [index].transform.position) < 5 && AnimTime < 10) 
			{
				AnimTime += Time.deltaTime * 0.5f;
				index = Random.Range (0, WayPoints.Length);


				walk ();

				agent.SetDestination (WayPoints [index].transform.position);
			} 
			else if (Vector3.Distance (transform.position, WayPoints [index].transform.position) > 5 && AnimTime < 10) 
			{
				AnimTime += Time.deltaTime * 0.5f;
				index = Random.Range (0, WayPoints.Length);


				walk ();

				agent.SetDestination (WayPoints [index].transform.position);
			}
		}
		else if (PlayerDistance < 30) 
		{
				// Within 30 units the enemy chases: it runs while more than 4 units away, and
				// otherwise keeps tracking the player and strikes.
				if (Vector3.Distance (transform.position, Player.transform.position) > 4) {

				agent.SetDestination (Player.transform.position);



					Run ();

			} else if (Vector3.Distance (transform.position, Player.transform.position) <= 4) 
			{
				agent.SetDestination (Player.transform.position);
			
					// EAttack gates strikes so at most one is made every 4 seconds, and
					// AttackAgain reopens the gate through Invoke.
					if (EAttack) 
					{
						Attack ();

						Invoke ("AttackAgain", 4f);

						EAttack = false; 
					}
				}

        }

      	// Each raised IsHit costs exactly one Health, and this path never takes Health below zero.
      	if (IsHit && Health >0) 
		{
			Health--;

			IsHit = false;
		}

		// Death is cleared right after BodyDeath so the death sequence runs only once.
		if (Health <= 0 && Death) 
		{

			BodyDeath ();

			Death = false;


		}

    }
	public void AttackAgain()
	{
		EAttack = true;
	}
	/// <summary>
	/// Stops the agent and sets IdleSound, starting playback only when nothing is already playing.
	/// </summary>
	public void Idle1()
	{
		Anim.Play ("Idle1");
		agent.speed = 0;
		Audio.clip = IdleSound;
		if (!Audio.isPlaying)
		{
			Audio.Play ();
		}
	}
	/// <summary>
	/// Unlike Idle1, this replaces the clip only when the source is silent, so a sound already
	/// playing is left untouched.
	/// </summary>
	public void Idle2()
	{
		Anim.Play ("Idle2");
		agent.speed = 0;
		if (!Audio.isPlaying)
		{
		Audio.clip = IdleSound;
		Audio.Play ();
		}
	}

	/// <summary>
	/// Walk speed 3 is half of Run's 6. Walking starts no sound, and when the source is silent its
	/// clip is cleared.
	/// </summary>
	public void walk()
	{
		Anim.Play ("Walk");
		agent.speed = 3;

		if (!Audio.isPlaying) 
		{
			Audio.clip = null;

		}
	}

	public void Run()
	{
		Anim.Play ("Run");
		// The Run animation plays at 1.5 times its normal rate while the agent moves at 6.
		Anim ["Run"].speed = 1.5f;
		agent.speed = 6;
		Audio.clip = RunSound;
		if (!Audio.isPlaying) {
			Audio.Play ();
		}
	}

	public void Attack()
	{
		Audio.clip = Attacksound;
		if (!Audio.isPlaying) {
			Audio.Play ();
		}
		Anim.Play ("Attack");
		agent.speed = 0;

		// Turns to face the player before the damage call.
		transform.LookAt (Player.transform.position);

		// Damage is passed on only while the player's PlayerHealth is above zero.
		if(Player.GetComponent<PlayerMovement>().PlayerHealth>0)
		Player.GetComponent<PlayerMovement>().gotHit ();

	}

	/// <summary>
	/// Only raises the flag; the Health loss happens in the next Update.
	/// </summary>
	public void Hit()
	{

		IsHit = true;
	}

	public void BodyDeath()
	{
		Audio.clip = null;
		Anim.Play ("Death");
		agent.speed = 0;

		if(Dino)
		Audio.PlayOneShot (DinoDeathSound, 1f);

		if(Spider)
		Audio.PlayOneShot (SpiderDeathSound, 1f);


		// Disabling this component stops Update, so chasing and damage handling end. The object
		// itself is removed 5 seconds later, after the death animation and sound have had time to
		// play.
		GetComponent<AttackingAI>().enabled = false;
        GetComponent<BoxCollider>().enabled = false;
		GetComponent<bl_MiniMapItem>().HideItem();

        GameManager.EnemyKillCount++;
        Destroy (gameObject,5f);

	}

	/// <summary>
	/// Sets the text and colour on ShotText and ScoreText, then instantiates copies of them at the
	/// enemy's position with the player's rotation, along with BloodFX.
	/// </summary>
	public void HedDeath()
	{
		Audio.clip = null;
		Anim.Play ("Death");

		ShotText.color = Color.red;
		ShotText.text = "Head SHOT";

		Instantiate (ShotText,transform.position,Player.transform.rotation);

		Instantiate (BloodFX, transform.position, transform.rotation);

		ScoreText.color = Color.green;
		ScoreText.text = "+40";
		
		Instantiate (ScoreText,transform.position,Player.transform.rotation);
		agent.speed = 0;
		GetComponent<AttackingAI>().enabled = false;
        GetComponent<BoxCollider>().enabled = false;

        Destroy (gameObject,5f);
	}
}
