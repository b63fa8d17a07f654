/*
 * Returns to the game scene on Escape or on click; only a click first captures a screenshot when
 * enabled.
 */
using UnityEngine;

public class ReturnToGameScene : MonoBehaviour
{

	// Update is called once per frame
	void Update () {
	    if (Input.GetKey(KeyCode.Escape))
	    {
            GoToMain();
	    }
	}

    void OnMouseDown()
    {
        GameController.CreateScreenShot();
        GoToMain();
    }

    public void GoToMain()
    {
        Application.LoadLevel("GameScene");
    }
}
