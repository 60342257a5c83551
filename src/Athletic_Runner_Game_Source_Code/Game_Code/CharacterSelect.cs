/*
 * Applies a saved skin to Guy1. Start reads the PlayerUnlock integer from PlayerPrefs and, for
 * values 1 to 3, gives the matching material to each direct child of Guy1 that has a
 * SkinnedMeshRenderer.
 */
using UnityEngine;

public class CharacterSelect : MonoBehaviour {

    public GameObject Guy1, Guy2;

    public Material material1;
    public Material material2;
    public Material material3;

    // Use this for initialization
    void Start ()
    {
		// A missing key reads as 0. A value of 0, or any value outside 1 to 3, leaves the existing
		// materials unchanged.
		if (PlayerPrefs.GetInt ("PlayerUnlock") == 1) 
		{ 
				foreach (Transform mesh in Guy1.transform) 
			{
				if (mesh.GetComponent<SkinnedMeshRenderer> ()) 
				{
						mesh.GetComponent<SkinnedMeshRenderer> ().material = material1;

				}

			}






		} 

	
		if (PlayerPrefs.GetInt ("PlayerUnlock") == 2)
		{
			foreach (Transform mesh in Guy1.transform) 
			{
				if (mesh.GetComponent<SkinnedMeshRenderer> ()) 
				{
					mesh.GetComponent<SkinnedMeshRenderer> ().material = material2;
			
				}

			}
		}
			if (PlayerPrefs.GetInt ("PlayerUnlock") == 3)
			{
				foreach (Transform mesh in Guy1.transform) 
			{
				if (mesh.GetComponent<SkinnedMeshRenderer> ()) 
				{
					mesh.GetComponent<SkinnedMeshRenderer> ().material = material3;
						
				}

			}
		}
}

	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
