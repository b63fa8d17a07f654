using UnityEngine;

public class ExitRewardScene : MonoBehaviour
{
    public float MaxTime = 10f; 
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // Leaves on any click, or after MaxTime seconds since this scene loaded.
	    if (Input.GetMouseButtonDown(0))
	    {
            Restart();
	    }

	    if (Time.timeSinceLevelLoad > MaxTime)
	    {
            Restart();
	    }
	}

    static void Restart()
    {
        Application.LoadLevel("GameScene");
    }
}
