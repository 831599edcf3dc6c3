using UnityEngine;

public class randomPos : MonoBehaviour {
    public Transform[] pos;
    // Use this for initialization
    void Start () {
        // The int overload excludes the upper bound, so every index is valid. An empty pos array
        // throws.
        int randPos = Random.Range(0, pos.Length);
        transform.position = pos[randPos].transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
