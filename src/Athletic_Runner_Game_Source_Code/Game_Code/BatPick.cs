/*
 * Handles the bat pickup. On collision with the player it sets a static flag, saves StickPick in
 * PlayerPrefs, removes itself and activates the Bat object found under the player's right-wrist
 * bone path.
 */
using UnityEngine;

public class BatPick : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            SceneManager1.StickPick = true;

            PlayerPrefs.SetInt("StickPick",1);

            Destroy(gameObject);

            GetComponent<bl_MiniMapItem>().HideItem();

            other.transform.Find("Armature/root_ground/root_hips/spine_lower/spine_upper/arm_shoulder_1_right/arm_shoulder_2_right/arm_elbow_right/arm_wrist_right/Bat").gameObject.SetActive(true);
        }
    }
}
