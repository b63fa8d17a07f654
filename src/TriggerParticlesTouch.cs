using UnityEngine;

public class TriggerParticlesTouch : MonoBehaviour {	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Needs a collider to receive clicks. Stop before Play restarts the burst.
	/// </summary>
	void OnMouseDown() {
		gameObject.particleSystem.Stop();
		gameObject.particleSystem.Play();
		if (gameObject.audio != null) gameObject.audio.Play();
	}
}
