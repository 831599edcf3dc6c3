/*
 * Pulls this coin toward the object tagged Magnet while the shared magnetActive flag is on and the
 * game is not over, but only within 8 units. RoosterController sets and clears magnetActive from
 * its magnet timer.
 */
using UnityEngine;

public class coinMagnetEffect : MonoBehaviour {
    public GameObject magnet;
    Vector3 velocity = Vector3.zero;
    float smoothTime = 0.05f;
    public static bool magnetActive;
    // Use this for initialization
    void Start () {
        // Overwrites the public field at start with the tagged object, so any value set in the
        // inspector is replaced.
        magnet = GameObject.FindGameObjectWithTag("Magnet").transform.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
        if (magnetActive)
        {
            if (!RoosterController.gameOver)
            {
                if (Vector3.Distance(transform.position, magnet.transform.position) <= 8)
                {
                    // A smoothTime of 0.05 s pulls the coin in within a few frames.
                    transform.position = Vector3.SmoothDamp(transform.position, magnet.transform.position, ref velocity, smoothTime);
                }
            }

        }
    }
}
