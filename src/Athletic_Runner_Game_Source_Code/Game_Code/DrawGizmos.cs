/*
 * Draws a marker sphere in the Scene view at this object's position, chosen by num: 1 gives yellow
 * radius 1, 2 gives red radius 2, 3 gives cyan radius 2, and any other value draws nothing.
 */
using UnityEngine;

public class DrawGizmos : MonoBehaviour {

    public int num;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void OnDrawGizmos()
    {
        if (num == 1)
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawSphere(transform.position,1);
        }

        else if (num == 2)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawSphere(transform.position, 2);
        }

        else if (num == 3)
        {
            Gizmos.color = Color.cyan;
            Gizmos.DrawSphere(transform.position, 2);
        }
    }
}
