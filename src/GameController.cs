/*
 * Builds the board of letter cards and runs the turn cycle: it lays out a GameModel's letter grid
 * as scaled card objects, tracks the two picked cards, and after the second flip either removes a
 * matching pair or flips both back. Cards change CurrentState on click and call SecondFlipDone;
 * the coroutines here return it to WaitingForFirstCard, and clearing every card ends the game by
 * loading another scene. Settings are static so menu buttons can change them before the scene
 * reloads.
 */
using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

public enum GameStateEnum
{
    SettingUpBoard, 
    WaitingForFirstCard,
    WaitingForSecondCard,
    WaitingForFlipUpAnimationEnd,
    FlippingCardsDown,
    RemovingCards,
    GameOver
}

public class GameController : MonoBehaviour
{
    public static bool FullVersion;
    public static bool TakeScreenShots;
    public GameObject LetterCardTemplate;

    public List<CardBehavior> Cards = new List<CardBehavior>();
    public SoundManagerBehavior SoundManager;
    public GameStateEnum CurrentState;
    public CardBehavior FirstCardSelected;
    public CardBehavior SecondCardSelected;
    public static GameSettings settings = new GameSettings();


    public GameModel Model;

    /// <summary>
    /// Voice names double as sound folder names; each index pairs with the letter set at the same
    /// index in AvailableLetters.
    /// </summary>
    public static string[] Voices = new[] {"Christin", "Amy", "Reinsamba"};

    /// <summary>
    /// One letter set per voice, chosen by settings.CurrentVoiceIndex; the first has 29 entries,
    /// the others 26.
    /// </summary>
    public static string[][] AvailableLetters =
    {
        new [] {"A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z", "AA", "AE", "OE"},
        new [] {"A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z"},
        new [] {"A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z"}
    };

    private static int screenShotIndex = 0;

    // Use this for initialization
    void Start()
    {
        Model = new GameModel();
        // Settings must be loaded before SetupNewGame, which reads the board size, voice index and
        // game type from them.
        settings.Load();
        SetupNewGame(settings.CardColumns, settings.CardRows);
    }

    // Update is called once per frame
    void Update()
    {
        // Moves from SettingUpBoard to WaitingForFirstCard once one second of game time has
        // passed.
        if (CurrentState == GameStateEnum.SettingUpBoard && Time.time >= 1f)
        {
            CurrentState = GameStateEnum.WaitingForFirstCard;
        }

        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void SetupNewGame(int nbrColumns, int nbrRows)
    {
        Model.AvailableCards = AvailableLetters[settings.CurrentVoiceIndex].ToList();

        // Each letter appears twice, so the card count must be even; 3 by 3 gives 9 and leaves the
        // board unchanged.
        if ((nbrRows * nbrColumns) % 2 != 0)
        {
            print("nbrRows or nbrColumns has to be even");
            return;
        }

        CurrentState = GameStateEnum.SettingUpBoard;
        foreach (var card in Cards)
        {
            Destroy(card);
        }

        Model.GenerateNewGame(nbrColumns, nbrRows);

        var spacingPerSquare = 0.2f;
        var letterRatio = 1.2f;

        // plus one because we include the spacing after the last square
        var columnsInclSpacing = nbrColumns+1;
        var rowsInclSpacing = nbrRows+1;

        // calculate total width and with, including spacing
        var boardWidth = columnsInclSpacing * spacingPerSquare + nbrColumns;
        // Card height is letterRatio times its width; for 4 by 4, width is 5*0.2+4 = 5.0 and
        // height 5*0.2+4.8 = 5.8 card widths.
        var boardHeight = rowsInclSpacing * spacingPerSquare + nbrRows * letterRatio;

        // calculate biggest with and height we can fit in the camera
        var cameraHeight = 4.1f;
        var cameraWidth = 2 * Camera.main.orthographicSize / Screen.height * Screen.width;

        // Calculate offset position of the board
        var xOffset = 0.0f;
        var yOffset = 0.1f;

        // squareWidth converts card widths to world units so the board fits both limits; for 4 by
        // 4 the height limit gives 4.1/5.8, about 0.71, unless the screen is narrow.
        var squareWidth = Mathf.Min(cameraWidth / boardWidth, cameraHeight / boardHeight);

        var xBoard = xOffset - boardWidth * squareWidth / 2f;
        var yBoard = yOffset - boardHeight * squareWidth / 2f;

        // Create tiles
        for (var x = 0; x < nbrColumns; x++)
        {
            for (var y = 0; y < nbrRows; y++)
            {
                var newCard = Instantiate(LetterCardTemplate) as GameObject;
                // Cards sit centred in their slots: for 4 columns the first is at -1.8 and the
                // last at +1.8 card widths, 1.2 apart, symmetric around xOffset.
                var xCoord = xBoard + (spacingPerSquare + 0.5f) * squareWidth + x * (1 + spacingPerSquare) * squareWidth;
                var yCoord = yBoard + (spacingPerSquare + letterRatio / 2f) * squareWidth + y * (letterRatio + spacingPerSquare) * squareWidth;
                newCard.transform.Translate(xCoord, yCoord, 0);
                newCard.transform.localScale = new Vector3(squareWidth, squareWidth, squareWidth);

                var letterCard = newCard.transform.FindChild("LetterCard");
                var cardBehavior = letterCard.gameObject.AddComponent<CardBehavior>();

                var uppercase = settings.GameType == GameSettings.GameTypes.Uppercase;
                cardBehavior.SetLetter(Model.Board[x, y], uppercase);

                Cards.Add(cardBehavior);
            }
        }

        CurrentState = GameStateEnum.WaitingForFirstCard;
    }

    public void SecondFlipDone()
    {
        // A pair matches when the two letter strings are equal.
        if (FirstCardSelected.Letter == SecondCardSelected.Letter)
        {
            StartCoroutine(RemoveCards(FirstCardSelected, SecondCardSelected));
        }
        else
        {
            StartCoroutine(FlipBackCards(FirstCardSelected, SecondCardSelected));
        }
    }

    IEnumerator RemoveCards(CardBehavior a, CardBehavior b)
    {
        SoundManager.PlayCorrect();
        a.StartFlyOutAnimation();
        b.StartFlyOutAnimation();
        
        yield return new WaitForSeconds(a.AnimationDuration);

        a.State = CardBehavior.CardState.Removed;
        b.State = CardBehavior.CardState.Removed;

        CurrentState = GameStateEnum.WaitingForFirstCard;

        // GameOver is reached only when every card in Cards is Removed.
        if (Cards.TrueForAll(card => card.State == CardBehavior.CardState.Removed))
        {
            CurrentState = GameStateEnum.GameOver;
            Application.LoadLevel("Particles");
        }
    }

    IEnumerator FlipBackCards(CardBehavior a, CardBehavior b)
    {
        a.StartFlipDownAnimation();
        b.StartFlipDownAnimation();
        // Cards become clickable after 70 percent of the flip-down, 0.35 seconds with the default
        // 0.5.
        yield return new WaitForSeconds(a.AnimationDuration * 0.7f);

        a.State = CardBehavior.CardState.BackUp;
        b.State = CardBehavior.CardState.BackUp;

        CurrentState = GameStateEnum.WaitingForFirstCard;
    }

    public static void CreateScreenShot()
    {
        if (!TakeScreenShots) return;

        // The static index gives each capture in a session a new file name, starting at 0.
        var screenShotName = "SagaScreenShot"+screenShotIndex+".png";
        screenShotIndex++;
        Application.CaptureScreenshot(screenShotName);
    }
}
