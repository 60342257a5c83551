/*
 * Leaves footprints. When this foot's trigger enters a Terrain-tagged object, it spawns LeftFoot
 * and/or RightFoot according to the flags, at the foot's x and z but the root's height, with the
 * root's rotation.
 */
using UnityEngine;

public class FootPrints : MonoBehaviour {

    public GameObject LeftFoot;
    public GameObject RightFoot;
    public bool Leftfoot;
    public bool Rightfoot;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Terrain")
        {
            if (Leftfoot)
            {
                Instantiate(LeftFoot, new Vector3 (transform.position.x ,transform.root.position.y, transform.position.z),transform.root.rotation);
            }
            if (Rightfoot)
            {
                Instantiate(RightFoot, new Vector3(transform.position.x, transform.root.position.y, transform.position.z), transform.root.rotation);
            }
        }

    }

}
