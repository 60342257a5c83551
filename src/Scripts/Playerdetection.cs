using UnityEngine;

public class Playerdetection : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Hurts the player only while the parent EnemyAI is alive. gotHit is delivered to the
	/// collider's object and its parents.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && this.GetComponentInParent<EnemyAI>().Death==false)
		{
			other.gameObject.SendMessageUpwards ("gotHit", SendMessageOptions.DontRequireReceiver);
		}
	}
}
