/*
 * Scrolls the material's texture offset every frame by the given speeds, measured per second.
 */
using UnityEngine;

public class waterWaves : MonoBehaviour {


	public float HorizontalSpeed;
	public float VerticalSpeed;

	void Start () {
	
	}

	void Update () {
		Vector2 offset = new Vector2(HorizontalSpeed,VerticalSpeed);
		GetComponent<MeshRenderer>().material.mainTextureOffset += offset*Time.deltaTime;

	}
}
