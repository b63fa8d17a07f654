/*
 * On click, captures a screenshot if enabled, then loads the configured scene.
 */
using UnityEngine;

public class LoadSceneOnClick : MonoBehaviour {
    public string SceneToLoadOnClick = string.Empty;

	void OnMouseDown () {
	    GameController.CreateScreenShot();
        Application.LoadLevel(SceneToLoadOnClick);
	}
}
