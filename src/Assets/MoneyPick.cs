/*
 * Money pickup: when the player touches it, it spawns AfterMoney one unit above itself, turned to
 * match the player. It raises GameManager.CashText once, hides its minimap marker and destroys
 * itself.
 */
using UnityEngine;

public class MoneyPick : MonoBehaviour
{
	public static int MoneyValue;

	public GameObject AfterMoney;

	private bool once;

	private void Start()
	{
		once = true;
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			Instantiate(AfterMoney, new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z), other.transform.rotation);
			if (once)
			{
				GameManager.CashText = true;
				once = false;
			}
			GetComponent<bl_MiniMapItem>().HideItem();
			Destroy(gameObject);
		}
	}
}
