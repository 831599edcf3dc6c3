using UnityEngine;

/// <summary>
/// Has only empty Start, Awake and Update methods, so adding it changes nothing.
/// </summary>
public class testingAwake : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	void Awake (){

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
