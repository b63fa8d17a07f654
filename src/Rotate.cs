using UnityEngine;

public class Rotate : MonoBehaviour {
	public float speed;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per second around the local Y axis, so frame rate does not change the speed.
		transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
	}
}
