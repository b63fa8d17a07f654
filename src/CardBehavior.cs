/*
 * Drives one memory card: it flies in when created, then flips up on clicks and reports to the
 * GameController, which decides on the pair and later flips cards back or removes them. The card's
 * own State and the controller's CurrentState together decide whether a click flips the card, only
 * replays its letter sound, or is ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardBehavior : MonoBehaviour
{

    [HideInInspector]
    public GameController gameController;
    [HideInInspector]
    public SoundManagerBehavior soundManager;

    public string Letter;

    public enum CardState
    {
        BackUp,
        FaceUp,
        MovingIn,
        Removing,
        FlippigUp,
        FlippingDown,
        Removed
    }

    public CardState State;
    public float AnimationDuration = 0.5f;


    // Use this for initialization
    IEnumerator Start()
    {
        // Both components are looked up on the object tagged GameController, so that object must
        // carry a GameController and a SoundManagerBehavior.
        gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        soundManager = GameObject.FindGameObjectWithTag("GameController").GetComponent<SoundManagerBehavior>();


        // The card stays MovingIn, and ignores clicks, until the fly-in time has passed.
        State = CardState.MovingIn;
        StartFlyInAnimation();
        yield return new WaitForSeconds(AnimationDuration);
        State = CardState.BackUp;
    }

    public void StartFlyInAnimation()
    {
        // Speed 1/AnimationDuration makes a one-second clip last AnimationDuration seconds; with
        // 0.5 the speed is 2.
        animation["FlyIn"].speed = 1 / AnimationDuration;
        animation["FlyIn"].time = 0;
        animation.Play("FlyIn");
    }

    public void StartFlipUpAnimation()
    {
        animation["FlipUp"].speed = 1 / AnimationDuration;
        animation["FlipUp"].time = 0;
        animation.Play("FlipUp");
    }

    public void StartFlyOutAnimation()
    {
        // The fly-out reuses the fly-in clip played backwards, from time 1 with negative speed.
        animation["FlyIn"].speed = -1 / AnimationDuration;
        animation["FlyIn"].time = 1;
        animation.Play("FlyIn");
    }

    public void StartFlipDownAnimation()
    {
        animation["FlipUp"].speed = -1 / AnimationDuration;
        animation["FlipUp"].time = 1;
        animation.Play("FlipUp");
    }

    // Update is called once per frame
    public void Update()
    {
    }

    public void SetLetter(string letter, bool uppercase)
    {
        Letter = letter;
        Texture texture;
        if (uppercase)
        {
            texture = Resources.Load("LetterImages/uppercase/" + letter) as Texture;
        }
        else
        {
            texture = Resources.Load("LetterImages/lowercase/" + letter) as Texture;
        }

        transform.FindChild("CardFace").renderer.material.mainTexture = texture;
    }

    private void OnMouseDown()
    {
        if (State == CardState.BackUp)
        {
            // A BackUp card becomes the first pick only while the controller waits for one; in
            // other controller states the click does nothing.
            if (gameController.CurrentState == GameStateEnum.WaitingForFirstCard)
            {
                State = CardState.FlippigUp;
                gameController.CurrentState = GameStateEnum.WaitingForSecondCard;
                gameController.FirstCardSelected = this;

                StartFlipUpAnimation();
                soundManager.PlayLetter(Letter, GameController.settings.CurrentVoiceIndex);
            }
            else if (gameController.CurrentState == GameStateEnum.WaitingForSecondCard)
            {
                soundManager.PlayLetter(Letter, GameController.settings.CurrentVoiceIndex);
                StartCoroutine(FlipSecondCard());
            }
        }
        else if (State == CardState.FlippigUp)
        {
            // A card already flipping up, such as the first pick, only repeats its letter, so it
            // cannot also be chosen as the second card.
            soundManager.PlayLetter(Letter, GameController.settings.CurrentVoiceIndex);
        }
    }

    IEnumerator FlipSecondCard()
    {
        // Switching the controller state first blocks clicks on all other cards until the
        // coroutines started by SecondFlipDone reset it.
        gameController.CurrentState = GameStateEnum.WaitingForFlipUpAnimationEnd;
        State = CardState.FlippigUp;
        gameController.SecondCardSelected = this;

        StartFlipUpAnimation();
        yield return new WaitForSeconds(AnimationDuration);

        gameController.SecondFlipDone();
    }
}
