using UnityEngine;

public class DestroyIfNotFullVersion : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // Removed in the full version, so the object remains only in the free one.
        if (GameController.FullVersion)
        {
            Destroy(gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
