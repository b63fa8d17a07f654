/*
 * Destroys its own game object when it is clicked.
 */
using UnityEngine;

public class CommitSuicide : MonoBehaviour {
	void OnMouseDown () {
        Destroy(gameObject);
	}	
}
