using UnityEngine;

public class enablePlatform : MonoBehaviour {
    public GameObject EnvPart2;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        // Activates EnvPart2 when the player enters. Nothing here turns it off again.
        if (col.transform.tag == "Player")
        {
            EnvPart2.SetActive(true);
        }
    }
}
