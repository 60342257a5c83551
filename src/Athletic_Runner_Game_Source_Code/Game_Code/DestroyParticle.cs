using UnityEngine;

public class DestroyParticle : MonoBehaviour {


	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The object is removed about 1.5 s after its first Update. Later calls repeat the same
        // request.
        Destroy(gameObject,1.5f);
    }
}
