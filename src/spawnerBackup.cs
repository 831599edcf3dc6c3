/*
 * Spawns the next platform whenever something tagged "platform" enters this trigger, cloning a
 * prefab at the prefab's own position and rotation. The shared RoosterController.platformSelect
 * alternates between index 0 and 1. The first hit uses the platform array and every later hit uses
 * SecondPlatform.
 */
using UnityEngine;

public class spawnerBackup : MonoBehaviour {

	public GameObject[] platform;
	public GameObject[] SecondPlatform;

	/// <summary>
	/// False only until the first platform trigger; after that, every spawn comes from
	/// SecondPlatform.
	/// </summary>
	private bool secondPlatform;

	void Start () {
		secondPlatform = false;
	}
	

	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		 
		if (col.transform.CompareTag ("platform")) {

			if(!secondPlatform){
				secondPlatform = true;
				// Example: with platformSelect at 0, it becomes 1 and index 0 is cloned, so the
				// next hit clones index 1.
				if (RoosterController.platformSelect == 0) {
					RoosterController.platformSelect = 1;

					Instantiate (platform [0], platform [0].transform.position, platform [0].transform.rotation);


				} else {
					RoosterController.platformSelect = 0;
					Instantiate (platform [1], platform [1].transform.position, platform [1].transform.rotation);
				}

			}else
			if (RoosterController.platformSelect == 0) {
				RoosterController.platformSelect = 1;

				Instantiate (SecondPlatform [0], SecondPlatform [0].transform.position, SecondPlatform [0].transform.rotation);


			} else {
				RoosterController.platformSelect = 0;
				Instantiate (SecondPlatform [1], SecondPlatform [1].transform.position, SecondPlatform [1].transform.rotation);
			}
		}
	}
}
