/*
 * Menu button that stores its voice index in the shared settings, saves them and reloads the game
 * scene.
 */
using UnityEngine;

public class SelectLanguageButton : MonoBehaviour
{
    public int VoiceIndex;
    public Transform ButtonFrame;

    // Use this for initialization
    void Start()
    {
        if (GameController.settings.CurrentVoiceIndex == VoiceIndex && ButtonFrame != null)
        {
            var myButtonFrame = Instantiate(ButtonFrame) as Transform;
            myButtonFrame.position = this.transform.position;
            myButtonFrame.Translate(0, 0, 1);
            myButtonFrame.localScale = this.transform.localScale;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        // The index chooses both the voice folder for letter sounds and the letter set used for
        // the next board.
        GameController.settings.CurrentVoiceIndex = VoiceIndex;
        GameController.settings.Save();
        Application.LoadLevel("GameScene");
    }
}
