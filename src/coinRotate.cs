using UnityEngine;

public class coinRotate : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 5 degrees per frame, so at 60 fps it spins 300 degrees per second.
        transform.Rotate(new Vector3(0, 5, 0));
	}
}
