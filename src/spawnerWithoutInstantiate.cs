/*
 * Reuses two existing platform objects per array instead of cloning them. On each "platform"
 * trigger it moves the selected object to its matching Transform in platformTrans or
 * SecondPlatformTrans and activates it. The shared RoosterController.platformSelect alternates the
 * index between 0 and 1. The first hit uses platform and every later hit uses SecondPlatform.
 */
using UnityEngine;

public class spawnerWithoutInstantiate : MonoBehaviour {

	public GameObject[] platform;
	public GameObject[] SecondPlatform;

	/// <summary>
	/// Must be index-aligned with platform and SecondPlatform, because element i gives the spawn
	/// position for object i.
	/// </summary>
	public Transform[] platformTrans,SecondPlatformTrans;

	private bool secondPlatform;

	void Start () {
		secondPlatform = false;
	}


	void Update () {

	}

	void OnTriggerEnter(Collider col){

		if (col.transform.tag == "platform") {

			if(!secondPlatform){
				secondPlatform = true;
				if (RoosterController.platformSelect == 0) {
					RoosterController.platformSelect = 1;

					// The object is moved before it is activated, so it appears straight at the
					// new spot.
					platform [0].transform.position = platformTrans [0].position;
					platform [0].SetActive (true);

				} else {
					RoosterController.platformSelect = 0;
					platform [1].transform.position = platformTrans [1].position;
					platform [1].SetActive (true);
				}

			}else
				if (RoosterController.platformSelect == 0) {
					RoosterController.platformSelect = 1;
					SecondPlatform [0].transform.position = SecondPlatformTrans [0].position;
					SecondPlatform [0].SetActive (true);
				// Only SecondPlatform objects get ChildActivate, called on the first activateCoins
				// component found under the object.
				SecondPlatform [0].transform.GetComponentInChildren<activateCoins> ().ChildActivate ();

			} else {
					RoosterController.platformSelect = 0;
					SecondPlatform [1].transform.position = SecondPlatformTrans [1].position;
					SecondPlatform [1].SetActive (true);
				SecondPlatform [1].transform.GetComponentInChildren<activateCoins> ().ChildActivate ();
			}
		}
	}
}
