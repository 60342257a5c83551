/*
 * Player controller that reads CF2Input buttons and Animator state each frame to drive attacks,
 * stamina, health, landing effects and a charged fireball. Button handlers and public callbacks
 * mostly only set flags, which Update acts on and clears. The fireball goes through stages:
 * HasFirCeFnc has it spawned in the right hand, Update aims a camera ray while the button is held,
 * IsFireFnc releases or cancels it, FireThrowFnc gives it a collider and steering, and
 * ParticleCollision ends the flight. Several flags are static so ParticleCollision and
 * ParticleInisation can read and reset them.
 */
using UnityEngine;
using Invector.CharacterController;
using ControlFreak2;
using UnityEngine.UI;

public class PlayerMovement : MonoBehaviour
{

    public Animator PlayerAnimator;
    [HideInInspector]
    public bool IsKick, IsPunch, PlayerHit;
    [HideInInspector]
    public static bool PlayerAttack;
    [HideInInspector]
    public bool ObjectMove;
    [HideInInspector]
    public bool ObjectThrow;
    [HideInInspector]
    public bool CameraPosition;
    [HideInInspector]
    public bool IsHit;
    [HideInInspector]
    public static bool IsBatStrike;
    [HideInInspector]
    public bool DeathCheck;
    [HideInInspector]
    public bool audiocheck;
    [HideInInspector]
    public bool InAir;
    [HideInInspector]
    public bool IsCrack;
    [HideInInspector]
    public bool IsPunchSound, IsKickSound;
    [HideInInspector]
    public bool IsJumpMark;
    [HideInInspector]
    public bool IsBatSound;
    [HideInInspector]
    public static bool EmptyHand;
    [HideInInspector]
    public bool HasFire;
    [HideInInspector]
    public bool IsFire;
    [HideInInspector]
    public static bool PlayerStamnaReduce;
    [HideInInspector]
    public bool buttoncheck, batcheck;
    [HideInInspector]
    public static bool FireGhola;
    [HideInInspector]
    public bool IsStamna;
    [HideInInspector]
    public bool FireHit;
    [HideInInspector]
    public static bool PlayerDaed;
    public Rigidbody PlayeRigidbody;
    public v3rdPersonCamera Camerascript;
    public int RunSpeed;
    public int RotateSpeed;
    public int WalkSpeed;
    public int jumpforceY;
    public int PlayerHealth;
    public int ButtonClickCount;
    private int count;
    public GameObject PickUpPoint;
    public GameObject PickUpLocation;
    public GameObject tempenemy;
    public GameObject CrackImage;
    public GameObject Money;
    public GameObject CrackEffectLocation;
    public GameObject Bat;
    public GameObject PunchButton, BatButton, FireParticle, RightHand, Temp, Player, FireButton, CrossHairImage;
    public GameObject EndPos;
    public GameObject Particle;
    public float PickUpRange;
    public float Thrust;
    public float CrackRange;
    public float Jumpforce;
    public float timer;
    public float PlayerStamna;
    public Collider[] Enemies;
    public Collider[] CrackEffectThings;
    /// <summary>
    /// Aim point for the thrown fireball, refreshed every frame the fire button is held.
    /// </summary>
    private RaycastHit Hit;
    public AudioClip HitSound, AfterJumpSound, PunchSound, KickSound, PickSound, BatClip, FireMake, FireRelease, Stamna;
    public AudioSource HitAudioSource;
    public vThirdPersonController VThirdPersonController;
    public Text TautrialText;
    public Slider PlayerStamnaSlider;
    public vThirdPersonController cc;
    /// <summary>
    /// Blocks repeated hit reactions; gotHit clears it and HitcheckFnc restores it two seconds
    /// later.
    /// </summary>
    private bool HitCheck = true;
    // Use this for initialization
    void Start()
    {
        // Static fields belong to the class and outlive any one player object, so they are reset
        // here along with the per-instance state.
        timer = ButtonClickCount = count = 0;
        PlayerStamna = PlayerHealth = 100;
        PlayerHit = IsPunch = IsKick = PlayerAttack = ObjectMove = buttoncheck = batcheck = IsCrack = InAir = IsHit = CameraPosition = ObjectThrow = EmptyHand = PlayerStamnaReduce = IsStamna = PlayerDaed = false;
        IsJumpMark = IsPunchSound = IsKickSound = audiocheck = DeathCheck = true;
        PlayerAnimator = this.GetComponent<Animator>();
        PlayeRigidbody = this.GetComponent<Rigidbody>();
        Camerascript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<v3rdPersonCamera>();
        HitAudioSource = this.GetComponent<AudioSource>();
        VThirdPersonController = this.GetComponent<vThirdPersonController>();
        cc = GetComponent<vThirdPersonController>();
    }
    // Update is called once per frame

    void Update()
    {

        // While strafing, the fire button and crosshair show and the camera's right offset is
        // 0.79; otherwise they hide and the offset returns to 0.
        if (PlayerAnimator.GetBool("IsStrafing"))
        {
            print("ixvono");
            FireButton.SetActive(true);
            CrossHairImage.SetActive(true);
            Camerascript.rightOffset = .79f;
        }
        else
        {
            FireButton.SetActive(false);
            CrossHairImage.SetActive(false);
            Camerascript.rightOffset = 0;
        }
        // After a fire release, stamina is set to a flat 30 if the player is moving forward in the
        // air, or to 20 once a fire state runs with Attack off; either ends this branch. Meanwhile
        // grounded forward input above 1 drains 0.05 to 0.09 each frame, so the drain rate depends
        // on frame rate.
        if (PlayerStamnaReduce)//player running stamna
        {
            if (PlayerAnimator.GetFloat("InputVertical") > .9 && PlayerAnimator.GetBool("IsGrounded") == false)
            {
                PlayerStamna = 30;
                PlayerStamnaSlider.value = PlayerStamna;
                PlayerStamnaReduce = false;
            }
            if (PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Strafing Movement") || PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("HasFire") || PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("AttackFire"))// player attacking stamna
            {
                if (PlayerAnimator.GetBool("Attack") == false)
                {
                    if (PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("HasFire") || PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("AttackFire"))
                    {
                        PlayerStamna = 20;
                        PlayerStamnaSlider.value = PlayerStamna;
                        PlayerStamnaReduce = false;
                    }
                }

            }
            if (PlayerAnimator.GetFloat("InputVertical") > 1 && PlayerAnimator.GetBool("IsGrounded"))
            {
                PlayerStamna -= Random.Range(.05f, .09f);
                PlayerStamnaSlider.value = PlayerStamna;
            }
        }
        else
        {
            // Regeneration happens only when grounded, input is at most 1 and no fire state is
            // playing: 0.05 to 0.1 per frame, or 0.5 to 1 while the stamina button is held
            // (IsStamna).
            if (PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("HasFire"))
            {
            }
            else
            {
                if (PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("AttackFire") == false)
                {
                    if (PlayerAnimator.GetFloat("InputVertical") <= 1 && PlayerAnimator.GetBool("IsGrounded"))
                    {
                        if (PlayerStamna < 100 && !IsStamna)
                        {
                            PlayerStamna += Random.Range(.05f, .1f);
                            PlayerStamnaSlider.value = PlayerStamna;
                        }
                        else if (PlayerStamna < 100 && IsStamna)
                        {
                            PlayerStamna += Random.Range(.5f, 1f);
                            PlayerStamnaSlider.value = PlayerStamna;
                        }
                        else
                        {
                            // A single step can overshoot, e.g. 99.6 + 0.8 = 100.4 shown for one
                            // frame, before this branch clamps it to 100 and turns the stamina
                            // animation and particle off.
                            PlayerStamna = 100;
                            PlayerStamnaSlider.value = PlayerStamna;
                            PlayerAnimator.SetBool("stamna", false);
                            Particle.SetActive(false);
                        }

                    }
                }

            }

        }
        // Landing after InAir spawns a crack decal laid flat (90° about X) and plays the landing
        // clip; IsJumpMark limits this to once per second via JumpCheckFnc, while IsCrack is
        // raised on every landing.
        if (PlayerAnimator.GetBool("IsGrounded") && InAir)//player crack sound.
        {
            if (IsJumpMark)
            {
                Instantiate(CrackImage, this.transform.position, Quaternion.Euler(90, 0, 0));
                HitAudioSource.PlayOneShot(AfterJumpSound);
                Invoke("JumpCheckFnc", 1f);
                IsJumpMark = false;
            }
            IsCrack = true;
            InAir = false;
        }
        // A hit first removes a held or in-flight fireball: the one under the right hand if the
        // hand has children, otherwise the first FireBall(Clone) found in the scene.
        if (IsHit)//player health
        {
            if (RightHand.transform.childCount > 0)
            {
                if (RightHand.transform.Find("FireBall(Clone)"))
                {
                    Destroy(RightHand.transform.Find("FireBall(Clone)").gameObject);
                }
            }
            else
            {
                if (GameObject.Find("FireBall(Clone)"))
                {
                    Destroy(GameObject.Find("FireBall(Clone)").gameObject);
                }
            }

            // Fire hits cost 34 and others 3, so three fire hits take full health from 100 to -2.
            if (FireHit)
            {
                PlayerHealth = PlayerHealth - 34;
                FireHit = false;
            }
            else
            {
                PlayerHealth = PlayerHealth - 3;
            }
            IsHit = false;
        }
        // DeathCheck makes the death trigger fire once, even though health stays at or below zero
        // on later frames.
        if (PlayerHealth <= 0 && DeathCheck)
        {
            PlayerDaed = true;
            PlayerAnimator.SetTrigger("Death");
            DeathCheck = false;
        }
        // IsBatStrike stays true only while a strike animation plays; any other state clears it.
        if (PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("strik") || PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("baseball_strike"))
        {
        }
        else
        {
            IsBatStrike = false;
        }

        // Each attack sound plays once and is re-armed by KickComplete, PunchComplete or
        // SoundEffectOffFnc, so repeated presses during one swing stay silent.
        if (CF2Input.GetKeyDown(KeyCode.L))//player kick
        {
            PlayerAttack = true;
            PlayerAnimator.SetTrigger("Kick");
            if (IsKickSound)
            {
                HitAudioSource.PlayOneShot(KickSound);
                IsKickSound = false;
            }
        }
        if (CF2Input.GetKeyDown(KeyCode.M))//player punch
        {
            PlayerAttack = true;
            PlayerAnimator.SetTrigger("Punch");
            if (IsPunchSound)
            {
                HitAudioSource.PlayOneShot(PunchSound);
                IsPunchSound = false;
            }
        }
        // Picking up hides the bat if it is out and records that in batcheck.
        if (CF2Input.GetKeyDown(KeyCode.U))
        {
            PlayerAnimator.SetBool("PickUp", true);
            if (Bat.activeInHierarchy)
            {
                Bat.SetActive(false);
                batcheck = true;
            }
            GameManager.ActionButton = false;
        }
        // The strike is triggered only when none of the Hit, kick, baseball_strike or strik states
        // is playing, so it cannot restart or interrupt them.
        if (CF2Input.GetKeyDown(KeyCode.B))//player bat strik.
        {
            if (PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Hit"))
            {
            }
            else
            {
                if (PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("kick"))
                {

                }
                else
                {
                    if (PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("baseball_strike"))
                    {
                    }
                    else
                    {
                        if (PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("strik"))
                        {

                        }
                        else
                        {
                            PlayerAnimator.SetTrigger("BatStrike");
                        }

                    }
                }
            }
        }
        // Alternates kick and punch on each press, with count toggling between 0 and 1.
        if (CF2Input.GetKeyDown(KeyCode.N))
        {
            if (count == 0)
            {
                PlayerAnimator.SetTrigger("Kick");
                count = 1;
                print(count);
            }
            else
            {
                PlayerAnimator.SetTrigger("Punch");
                count = 0;
                print(count);
            }
        }
        // An empty right hand gets a new fireball parented to it and kept in Temp; if a
        // FireBall(Clone) child is already there, it is destroyed instead.
        if (HasFire)//Players put on fire too hands
        {
            if (RightHand.transform.childCount == 0)
            {
                Temp = Instantiate(FireParticle, RightHand.transform.position, RightHand.transform.rotation);
                Temp.transform.parent = RightHand.transform;
            }
            else if (RightHand.transform.childCount > 0 && RightHand.transform.Find("FireBall(Clone)"))
            {
                Destroy(RightHand.transform.Find("FireBall(Clone)").gameObject);
            }


            HasFire = false;
        }
        // Gives the fireball a small trigger capsule and a gravity-free Rigidbody so its
        // ParticleCollision trigger callbacks fire while it is moved through its transform.
        if (IsFire)//Players throw fire
        {
            if (Temp)
            {
                Temp.AddComponent<CapsuleCollider>().isTrigger = true;
                Temp.GetComponent<CapsuleCollider>().radius = .22f;
                Temp.GetComponent<CapsuleCollider>().height = .22f;
                Temp.AddComponent<Rigidbody>().useGravity = false;
            }
            IsFire = false;
        }
        // Unparents the fireball and moves it up to 1 unit per frame toward Hit.point; at 60
        // frames per second that is 60 units per second, so speed varies with frame rate.
        if (FireGhola)//Fire through to ghola
        {
            if (Temp)
            {
                Temp.transform.parent = null;
                Temp.transform.position = Vector3.MoveTowards(Temp.transform.position, Hit.point, 1.0f);
            }
        }

        if (buttoncheck)
        {
            // Casts from the screen centre, where the crosshair is; on a miss the aim point is
            // placed 10000 units along the ray so the throw still has a target.
            Ray ray = Camera.main.ViewportPointToRay(new Vector3(.5f, .5f, 0));
            Debug.DrawRay(ray.origin, ray.direction * 10000, Color.red);

            if (!Physics.Raycast(ray,out Hit, 10000.0f))
            {
                Hit.point = ray.origin + ray.direction * 10000.0f;
            }
            // Measures how long the fire button has been held; IsFireFnc needs at least 1.5
            // seconds for a release.
            timer += Time.deltaTime;
            if (PlayerPrefs.GetInt("MainButtonsTaturial") == 1)
            {
                if (timer > 1.5)
                {
                    GameManager.oncetext = false;
                    TautrialText.text = "Now You Release The Button To  release Fire";
                }
            }
        }

    }//end
    /// <summary>
    /// Only raises the flag; the next enemy or tree contact in ParticleInisation consumes it.
    /// </summary>
    public void ActionFnc()//Mobile Action button.
    {
        PlayerAttack = true;
    }
    /// <summary>
    /// Starts a charge only above 50 stamina: the next Update spawns the fireball, and buttoncheck
    /// starts aiming and timing.
    /// </summary>
    public void HasFirCeFnc()//mobile fire.
    {
        if (PlayerStamna > 50)
        {
            HasFire = true;
            PlayerAnimator.SetBool("Attack", true);
            PlayerAnimator.SetBool("NotAttack", false);
            HitAudioSource.PlayOneShot(FireMake, .5f);
            buttoncheck = true;
        }
    }
    /// <summary>
    /// Button release. Held 1.5 seconds or more: release the fireball, start the stamina charge and
    /// have ParticleCollision destroy it after 5 seconds. Shorter: destroy the held fireball and
    /// set the animator to NotAttack. With 50 stamina or less nothing happens.
    /// </summary>
    public void IsFireFnc()//mobile fire.
    {
        if (PlayerStamna > 50)
        {
            if (timer >= 1.5f)
            {
                HitAudioSource.Stop();
                HitAudioSource.PlayOneShot(FireRelease);
                PlayerAnimator.SetBool("Attack", false);
                PlayerStamnaReduce = true;
                buttoncheck = false;
                timer = 0;
                ParticleCollision.FireballDestroy = true;
                if (PlayerPrefs.GetInt("MainButtonsTaturial") == 1)
                {
                    EmptyHand = true;
                }

            }
            else
            {
                if (PlayerPrefs.GetInt("MainButtonsTaturial") == 1)
                {
                    TautrialText.text = "You Should Long Press Until Fire is Complete";
                }

                if (Temp)
                {
                    Destroy(Temp.gameObject);
                }
                HitAudioSource.Stop();
                PlayerAnimator.SetBool("Attack", false);
                PlayerAnimator.SetBool("NotAttack", true);
                buttoncheck = false;
                timer = 0;
            }

        }

    }
    /// <summary>
    /// Arms the throw: Update adds the collider and starts steering, and steering ends 2.5 seconds
    /// later through FireFalseFnc unless a trigger contact ends it first.
    /// </summary>
    public void FireThrowFnc()//before 3 sec throw.
    {
        IsFire = true;
        FireGhola = true;
        Invoke("FireFalseFnc", 2.5f);
    }
    public void FireFalseFnc()//3 sec fire.
    {
        FireGhola = false;
    }
    /// <summary>
    /// Plays the bat clip once per swing; batstrikecomplete re-arms it.
    /// </summary>
    public void BatStrike()//bat strik.
    {
        IsBatStrike = true;
        if (IsBatSound)
        {
            HitAudioSource.PlayOneShot(BatClip);
            IsBatSound = false;
        }
    }
    /// <summary>
    /// Holding the stamina button below full stamina switches regeneration to the fast rate and
    /// cancels any pending charge from a fire release.
    /// </summary>
    public void StamnaFncPointerDown()//stamna.
    {
        if (PlayerStamna < 100)
        {
            PlayerAnimator.SetBool("stamna", true);
            PlayerStamnaReduce = false;
            IsStamna = true;
            Particle.SetActive(true);
            HitAudioSource.PlayOneShot(Stamna);
        }
    }
    /// <summary>
    /// Stops all audio on this source and ends fast regeneration whatever the stamina value.
    /// </summary>
    public void StamnaFncPointerUp()//stamna.
    {
        HitAudioSource.Stop();
        PlayerAnimator.SetBool("stamna", false);
        IsStamna = false;
        Particle.SetActive(false);
    }
    public void batstrikecomplete()
    {
        IsBatStrike = false;
        IsBatSound = true;
    }
    private void JumpCheckFnc()
    {
        IsJumpMark = true;
    }
    public void SoundEffectOffFnc()
    {
        IsKickSound = true;
        IsPunchSound = true;
    }
    public void HitSoundPlay()//hit sound.
    {
        audiocheck = true;
    }


    public void PunchComplete()//punch complete
    {
        IsPunch = false;
        IsPunchSound = true;
        PlayerAttack = false;
    }

    public void KickComplete()
    {
        IsKick = false;
        IsKickSound = true;
        PlayerAttack = false;
    }
    public void Throwcomplete()
    {
        PlayerAnimator.SetBool("PickUp", false);
        ObjectThrow = true;
    }
    /// <summary>
    /// Marks the carried object for throwing and, if tempenemy has CarStop, flags it as picked.
    /// </summary>
    public void pickupobjectThrowFnc()
    {
        ObjectMove = true;
        CameraPosition = true;
        if (tempenemy.GetComponent<CarStop>())
        {
            tempenemy.GetComponent<CarStop>().CarPick = true;
        }
    }
    public void PickUpObject()
    {
        PlayerAnimator.SetBool("PickUp", true);
    }
    public void OnDrawGizmos()//pickup gizmo.              
    {

    }
    /// <summary>
    /// Hit reactions are skipped while a fire state plays and are limited to one per two seconds by
    /// HitCheck; IsHit then lets Update apply the damage.
    /// </summary>
    public void gotHit()//player hit;
    {
        if (HitCheck)
        {
            if (PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("HasFire"))
            {
            }
            else
            {
                if (PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("AttackFire"))
                {

                }
                else
                {
                    PlayerAnimator.SetTrigger("Hit");
                    IsHit = true;
                    HitCheck = false;
                    Invoke("HitcheckFnc", 2f);
                }
            }
        }


        // The hit sound also plays at most about once per two seconds, but HitSoundPlay is
        // scheduled on every call, blocked or not.
        if (audiocheck)
        {
            HitAudioSource.PlayOneShot(HitSound);
            audiocheck = false;
        }
        Invoke("HitSoundPlay", 2f);
    }
    public void HitcheckFnc()
    {
        HitCheck = true;
    }
    public void CameraPosFnc()
    {
        CameraPosition = false;
    }
    /// <summary>
    /// Toggles the bat and shows the matching button: bat out shows BatButton, bat away shows
    /// PunchButton.
    /// </summary>
    public void BatSwitchFnc()
    {
        if (Bat.activeInHierarchy)
        {
            Bat.SetActive(false);
            PunchButton.SetActive(true);
            BatButton.SetActive(false);
        }
        else
        {
            Bat.SetActive(true);
            PunchButton.SetActive(false);
            BatButton.SetActive(true);
        }
    }
}
