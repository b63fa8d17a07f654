using UnityEngine;

public class CycleCookiesTimer : MonoBehaviour {
	public Cubemap[] cookies;
	private float t;
	public float interval = 5.0f;
	private int i;
	
	// Use this for initialization
	void Start () {
        // The cookies array needs at least one entry, or this index throws.
        gameObject.light.cookie = cookies[0];
		t = interval;
	}
	
	// Update is called once per frame
	void Update () {
		t -= Time.deltaTime;
		if (t > 0) return;
		i++;
		// Wraps back to the first cookie.
		if (i >= cookies.Length) i = 0;
		gameObject.light.cookie = cookies[i];
		t = interval;
	}
}
