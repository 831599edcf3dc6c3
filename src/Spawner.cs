/*
 * Places the next track piece whenever a collider tagged platform enters this trigger. It picks
 * index 0 or 1 from RoosterController.platformSelect and flips that shared value, so consecutive
 * pieces alternate variants. Each prefab appears at its own stored position and rotation, so the
 * prefabs themselves decide where pieces go.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
    public GameObject[] platform;
    public GameObject[] SecondPlatform;
    bool secondPlatform;
    // Use this for initialization
    void Start () {
        // Starts true, so the first trigger takes the SecondPlatform branch.
        secondPlatform = true;

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.CompareTag("platform"))
        {
            if (!secondPlatform)
            {
                secondPlatform = true;
                if (RoosterController.platformSelect==0)
                {
                    RoosterController.platformSelect = 1;
                    Instantiate(platform[0], platform[0].transform.position, platform[0].transform.rotation);
                }
                else
                {
                    RoosterController.platformSelect = 0;
                    Instantiate(platform[1], platform[1].transform.position, platform[1].transform.rotation);
                }
            }
            else
            {
                // Example: platformSelect 0 spawns SecondPlatform[0] and sets it to 1, so the next
                // trigger spawns SecondPlatform[1].
                if (RoosterController.platformSelect == 0)
                {
                    RoosterController.platformSelect = 1;
                    Instantiate(SecondPlatform[0], SecondPlatform[0].transform.position, SecondPlatform[0].transform.rotation);
                }
                else
                {
                    RoosterController.platformSelect = 0;
                    Instantiate(SecondPlatform[1], SecondPlatform[1].transform.position, SecondPlatform[1].transform.rotation);
                }
            }
        }
    }
}
