using UnityEngine;

public class TriggerParticlesTimer : MonoBehaviour {
	public float delay;
	public float interval;
	private float t;
	
	// Use this for initialization
	void Start () {
		// The first burst waits for delay and later bursts wait for interval.
		t = delay;
	}
	
	// Update is called once per frame
	void Update () {
		t -= Time.deltaTime;
		if (t > 0) return;
		// Stopping first makes Play restart the effect even while it is still running.
		gameObject.particleSystem.Stop();
		gameObject.particleSystem.Play();
		if (gameObject.audio != null) gameObject.audio.Play();
		t = interval;
	}
}
