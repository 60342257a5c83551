using UnityEngine;

public class CarStop : MonoBehaviour
{
    public bool CarPick;


    // Use this for initialization
    void Start ()
    {
        CarPick = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // This re-disables train2 every frame, so it stays off even if something enables it.
        if (CarPick)
        {
            GetComponent<train2>().enabled = false;
        }
    }
}
