/*
 * Steers a NavMeshAgent at speed 8 through Targets in order, looping back to the first target
 * after the last.
 */
using UnityEngine;

public class Traffic : MonoBehaviour {
		
		private const float agentspeed = 8;
		private NavMeshAgent agent;
		public GameObject[] Targets;
		public GameObject temp;
		private int counter;
	// Use this for initialization
		void Start () {

				agent = transform.GetComponent<NavMeshAgent> ();
				agent.speed = agentspeed;
				counter = 0;

		}
	
	// Update is called once per frame
		void Update () {

				temp = Targets [counter]; 
				agent.SetDestination (temp.transform.position);
						
				if (Vector3.Distance (transform.position, temp.transform.position) < 2.0f) {
						// Arrival is anything within 2 units; with three targets the index runs 0,
						// 1, 2, 0.
						if (counter == Targets.Length - 1) {
								counter = 0;
						} else {
								counter++;
						}	
				}
		}


}
