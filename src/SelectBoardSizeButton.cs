/*
 * Menu button that stores its board size in the shared settings, saves them and reloads the game
 * scene, which builds the board from that size.
 */
using UnityEngine;

public class SelectBoardSizeButton : MonoBehaviour
{
    public int NbrColumns;
    public int NbrRows;
    public Transform ButtonFrame;

    GameController gameController;

    // Use this for initialization
    void Start ()
    {
        // Draws a frame behind the button matching the current size, copied at the button's
        // position and scale and moved one unit along its own z axis.
        if (GameController.settings.CardColumns == NbrColumns && GameController.settings.CardRows == NbrRows && ButtonFrame != null)
        {
            var myButtonFrame = Instantiate(ButtonFrame) as Transform;
            myButtonFrame.position = this.transform.position;
            myButtonFrame.Translate(0,0,1);
            myButtonFrame.localScale = this.transform.localScale;
        }
        
    }

    // Update is called once per frame
    void Update ()
    {
    
    }

    void OnMouseDown()
    {
        GameController.settings.CardColumns = NbrColumns;
        GameController.settings.CardRows = NbrRows;
        GameController.settings.Save();
        Application.LoadLevel("GameScene");
    }
}
