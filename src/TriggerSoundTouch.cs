using UnityEngine;

public class TriggerSoundTouch : MonoBehaviour {	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown() {
		// Needs a collider. Without an AudioSource a click does nothing.
		if (gameObject.audio != null) gameObject.audio.Play();
	}
}
