using UnityEngine;

/// <summary>
/// Flickers the light's colour on a fixed timer, not every frame.
/// </summary>
public class CandleLight : MonoBehaviour {
	private float delay;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    delay -= Time.deltaTime;
	    if (delay > 0.0f) return;
        // Green swings between 0.7 and 1.0, e.g. sin -1 gives 0.7, sin 1 gives 1.0.
        light.color = new Color(1.0f, 0.7f + Mathf.Sin(Time.time * 10.0f) * 0.15f + 0.15f, 0.35f);
	    // Colour changes at most every 0.05 s, about 20 times a second.
	    delay = 0.05f; 
	}
}
