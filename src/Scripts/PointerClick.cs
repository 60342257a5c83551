/*
 * Mobile punch/kick button: a tap within 0.3 seconds of the previous one triggers a kick,
 * otherwise a punch, each skipped if that animation is already playing.
 */
using UnityEngine;

public class PointerClick : MonoBehaviour
{
    public Animator Playeranimator;
    public float lastClick=0 ;

    // Use this for initialization
    void Start()
    {
        Playeranimator = GameObject.Find("GUY_Fixed (1)").GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void PunchKick()//Mobile Button Punch Kick
    {
        // Taps at 4.0 and 4.2 seconds differ by 0.2, so the second tap kicks.
        if (Time.time - lastClick < 0.3)//for double click
        {
            if (Playeranimator.GetCurrentAnimatorStateInfo(0).IsName("kick"))
            {
            }
            else {
                Playeranimator.SetTrigger("Kick");

            }
        }
        else
        {
            if(Playeranimator.GetCurrentAnimatorStateInfo(0).IsName("punch"))
            {
            }
            else
            {
                Playeranimator.SetTrigger("Punch");
            }
        }
        // Updated on every tap, so a third quick tap also kicks.
        lastClick = Time.time;

    }
}
