using UnityEngine;

public class FlipAllButton : MonoBehaviour {
    public GameController gameController;

	// Use this for initialization
	void Start () {
        gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        // Only plays the animations. Card states and game state stay as they were.
        foreach (var card in gameController.Cards)
        {
            card.StartFlipDownAnimation();
        }
    }
}
