/*
 * Drives a vehicle back and forth between startps and endps while spinning its four wheels.
 */
using UnityEngine;
	
	public class train2 : MonoBehaviour {
		public Transform target;
		public float speed = 5f;
		public float maxTime = 2f;
		public GameObject startps;
		public GameObject endps;
		public bool car;
		public bool Truck;
		public GameObject[] trainpoints2;
		public GameObject FRWheel;
		public GameObject FLWheel;
		public GameObject RRWheel;
		public GameObject RLWheel;
	
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
			// Turns 4 degrees per frame about local X, so the spin depends on frame rate, e.g. 240
			// degrees a second at 60 frames.
			FRWheel.transform.	Rotate(new Vector3(4,0,0));
			FLWheel.transform.	Rotate(new Vector3(4,0,0));
			RRWheel.transform.	Rotate(new Vector3(4,0,0));
			RLWheel.transform.	Rotate(new Vector3(4,0,0));

			// car picks the target, with true heading to startps and false to endps; it flips
			// within 2 units of either end, so the vehicle keeps shuttling.
			if(car == true)
			{
				transform.LookAt(startps.transform.position);
				transform.position = Vector3.MoveTowards(transform.position, startps.transform.position, speed * Time.deltaTime);
			}
			else if (car == false)
			{
				transform.LookAt(endps.transform.position);
				transform.position = Vector3.MoveTowards(transform.position, endps.transform.position, speed * Time.deltaTime);
			}
				if(Vector3.Distance(endps.transform.position, transform.position) < 2)
				{
					car = true;
				}
				if(Vector3.Distance(startps.transform.position, transform.position) < 2)
				{
					car = false;
				}
			
		}
	}
