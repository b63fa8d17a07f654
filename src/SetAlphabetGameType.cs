/*
 * Menu button that switches between uppercase and lowercase letter images, saves the choice and
 * reloads the game scene.
 */
using UnityEngine;

public class SetAlphabetGameType : MonoBehaviour
{
    public GameSettings.GameTypes GameType;
    public Transform ButtonFrame;

    // Use this for initialization
    void Start()
    {
        // Only the button matching the current game type gets a frame.
        if (GameController.settings.GameType == GameType && ButtonFrame != null)
        {
            var myButtonFrame = Instantiate(ButtonFrame) as Transform;
            myButtonFrame.position = this.transform.position;
            myButtonFrame.Translate(0, 0, 1);
            myButtonFrame.localScale = this.transform.localScale;
        }
    }

    void OnMouseDown()
    {
        GameController.settings.GameType = GameType;
        GameController.settings.Save();
        Application.LoadLevel("GameScene");
    }
}
