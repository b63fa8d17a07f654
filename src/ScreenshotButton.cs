using UnityEngine;

public class ScreenshotButton : MonoBehaviour {
    /// <summary>
    /// Static, so numbering continues across scene loads but restarts at 0 on each launch.
    /// </summary>
    static int i = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        Application.CaptureScreenshot("screenshot" + i + ".png");
        i++;
    }
}
