// One short test for each job of ../shared/JOBS.md, through the scenes as the player registers
// them, with the rules and error paths that each job rests on beside it.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static CardBehavior.CardState;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Holds everything printed by the engine, stubs and game once the static constructor redirects
    /// Console to it. Because the engine and this writer are static, the assembly attribute turns
    /// off parallel tests.
    /// </summary>
    static readonly StringWriter output = new StringWriter();

    static GameTests()
    {
        // Runs once, before the first test, so every test loads the same registered scenes.
        Scenes.Register();
        Console.SetOut(output);
    }

    // The lines printed since the last call.
    static string[] Printed()
    {
        // Empty entries are dropped, so a trailing newline adds no blank line; clearing the buffer
        // makes the next call return only newer lines.
        var lines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        output.GetStringBuilder().Clear();
        return lines;
    }

    static void Load(string scene)
    {
        Engine.Load(scene);
        // Discards the scene line and anything the scene builders printed. The frame after it is
        // not discarded, so messages from Start stay for the test, such as the odd-board warning.
        Printed();
        // One frame starts the new behaviours, so cards are dealt and buttons are ready before any
        // assertion.
        Engine.Frame();
    }

    /// <summary>
    /// Throws if no scene object has the name; set-aside prefabs are never found.
    /// </summary>
    static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

    static GameController Game() => GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

    // Saves the settings as the settings buttons do, then starts GameScene as the player does.
    static GameController Deal(int columns, int rows, GameSettings.GameTypes gameType = GameSettings.GameTypes.Uppercase)
    {
        GameController.settings = new GameSettings { CardColumns = columns, CardRows = rows, GameType = gameType };
        // Saved settings outlast the test, so any test that depends on the board or the voice
        // deals its own.
        GameController.settings.Save();
        Load("GameScene");
        return Game();
    }

    static string Face(CardBehavior card) => card.transform.FindChild("CardFace").renderer.material.mainTexture.name;

    [Fact]
    public void DealsEachLetterTwiceCentredAndScaledToTheCamera()
    {
        var game = Deal(4, 3, GameSettings.GameTypes.Lowercase);
        Assert.Equal(12, game.Cards.Count);
        Assert.All(game.Cards.GroupBy(c => c.Letter), pair => Assert.Equal(2, pair.Count()));
        Assert.All(game.Cards, c => Assert.Equal("LetterImages/lowercase/" + c.Letter, Face(c)));
        Assert.Equal(4.1f / 4.4f, game.Cards[0].transform.parent.localScale.x, 4);
        Assert.Equal(0f, game.Cards.Average(c => c.transform.position.x), 4);
        Assert.Equal(0.1f, game.Cards.Average(c => c.transform.position.y), 4);
        Assert.All(game.Cards, c => Assert.Equal(MovingIn, c.State));
        // Run(0.5f) is round(0.5 / 0.02) = 25 frames, enough for every card to finish flying in.
        Engine.Run(0.5f);
        Assert.All(game.Cards, c => Assert.Equal(BackUp, c.State));
    }

    [Fact]
    public void AnOddBoardDealsNothing()
    {
        var game = Deal(3, 3);
        // The warning comes from the first frame after the load, and it is the only line printed.
        Assert.Equal(new[] { "nbrRows or nbrColumns has to be even" }, Printed());
        Assert.Empty(game.Cards);
        Assert.Throws<ArgumentException>(() => new GameModel().GenerateNewGame(3, 3));
    }

    [Fact]
    public void RandomSelectionPicksWithoutRepeatsAndLeavesItsInput()
    {
        var letters = GameController.AvailableLetters[0].ToList();
        // The sorted pick equals the sorted input at full count, so no letter repeats; the next
        // assert checks that the list passed in is unchanged.
        Assert.Equal(letters.OrderBy(l => l), letters.RandomSelection(letters.Count).OrderBy(l => l));
        Assert.Equal(GameController.AvailableLetters[0], letters);
        Assert.Throws<ArgumentException>(() => letters.RandomSelection(letters.Count + 1));
    }

    [Fact]
    public void APairTurnsSpeaksAndFliesOut()
    {
        var game = Deal(2, 2);
        var first = game.Cards[0];
        // With a 2x2 board there are two letters, each dealt twice, so exactly one other card
        // matches.
        var partner = game.Cards.Skip(1).First(c => c.Letter == first.Letter);
        Engine.Click(first.gameObject);
        Assert.Equal(MovingIn, first.State);
        Engine.Run(0.5f);
        Engine.Click(first.gameObject);
        Engine.Click(first.gameObject);
        Engine.Click(partner.gameObject);
        // Run(1.1f) is 55 frames; the expected output puts every letter sound before Correct.
        Engine.Run(1.1f);
        var letter = "sound: LetterSounds/Christin/" + first.Letter;
        Assert.Equal(new[] { letter, letter, letter, "sound: Correct" }, Printed());
        Assert.Equal(Removed, first.State);
        Assert.Equal(Removed, partner.State);
        Assert.Equal(GameStateEnum.WaitingForFirstCard, game.CurrentState);
    }

    [Fact]
    public void AMismatchFlipsBackAndAThirdCardWaits()
    {
        var game = Deal(2, 2);
        Engine.Run(0.5f);
        // On a 2x2 board these are the two cards of the other letter.
        var others = game.Cards.Where(c => c.Letter != game.Cards[0].Letter).ToList();
        Engine.Click(game.Cards[0].gameObject);
        Engine.Click(others[0].gameObject);
        Engine.Click(others[1].gameObject);
        // A third card clicked while two are up stays face down.
        Assert.Equal(BackUp, others[1].State);
        Engine.Run(0.55f);
        // After 0.55 seconds the mismatched card is being flipped back, with FlipUp's speed set to
        // -2.
        Assert.Equal(-2f, others[0].animation["FlipUp"].speed);
        Engine.Run(0.4f);
        Assert.Equal(BackUp, game.Cards[0].State);
        Assert.Equal(BackUp, others[0].State);
        Assert.Equal(GameStateEnum.WaitingForFirstCard, game.CurrentState);
    }

    [Fact]
    public void ClearingTheBoardLoadsTheRewardWhichReturns()
    {
        // A 2x1 board is a single pair, so one match clears it and ends the game.
        var game = Deal(2, 1);
        Engine.Run(0.5f);
        Engine.Click(game.Cards[0].gameObject);
        Engine.Click(game.Cards[1].gameObject);
        Engine.Run(1.1f);
        Assert.Equal(GameStateEnum.GameOver, game.CurrentState);
        Assert.Contains("scene: Particles", Printed());
        Engine.Click(null);
        // The click leaves the reward scene, and this extra frame starts the new GameScene, so
        // Game() finds the fresh controller with its two new cards.
        Engine.Frame();
        Assert.Equal(2, Game().Cards.Count);
        Load("Particles");
        // Running 0.1 seconds past MaxTime lets the reward scene end by itself.
        Engine.Run(Find("Reward").GetComponent<ExitRewardScene>().MaxTime + 0.1f);
        Assert.Contains("scene: GameScene", Printed());
    }

    [Fact]
    public void RewardEffectsRunOnTheirTimers()
    {
        Load("Particles");
        var light = Find("DiscoLight").light;
        var cookies = Find("DiscoLight").GetComponent<CycleCookiesTimer>().cookies;
        Engine.Run(0.9f);
        // 0.9 seconds is 45 frames, still before the fireworks' one-second delay.
        Assert.Empty(Printed());
        Engine.Run(0.2f);
        Assert.Equal(new[] { "particles: Fireworks", "sound: Bang" }, Printed());
        Engine.Run(1f);
        // At 2.1 seconds the light has moved on to the second cookie.
        Assert.Same(cookies[1], light.cookie);
        Engine.Run(4f);
        // From 1.1 to 6.1 seconds there are two more bursts of two lines each, and three cookies
        // changing every 2 seconds have wrapped back to the first.
        Assert.Equal(4, Printed().Length);
        Assert.Same(cookies[0], light.cookie);
        Assert.Equal(45 * Time.timeSinceLevelLoad, Find("Planet").transform.eulerAngles.y, 2);

        var candle = Find("Candle").light;
        var greens = Enumerable.Range(0, 10).Select(_ => { Engine.Frame(); return candle.color.g; }).ToList();
        Assert.All(greens, g => Assert.InRange(g, 0.7f, 1f));
        // Over 10 frames the green stays within 0.7 to 1 and changes between 1 and 4 of the 9
        // neighbouring pairs, so the candle flickers without changing on every frame.
        Assert.InRange(greens.Zip(greens.Skip(1)).Count(p => p.First != p.Second), 1, 4);
    }

    [Fact]
    public void TouchesBurstPlayAndCloseBoxes()
    {
        Deal(4, 4);
        Engine.Click(Find("Star"));
        Engine.Click(Find("Bell"));
        Assert.Equal(new[] { "particles: Star", "sound: Twinkle", "sound: Ding" }, Printed());
        UnityEngine.Object.Destroy(Find("Bell").audio);
        // Destroy takes effect at the end of a frame, so this frame removes the AudioSource before
        // the next click.
        Engine.Frame();
        Engine.Click(Find("Bell"));
        Assert.Empty(Printed());
        Engine.Click(Find("InformationButton"));
        var box = Find("InformationBoxFree(Clone)");
        Engine.Click(box);
        // The click's own frame destroys the box, so it has already left the scene.
        Assert.DoesNotContain(box, Engine.Objects);
    }

    [Fact]
    public void SettingsAreFramedSavedAndDealtAgain()
    {
        Deal(4, 4);
        Load("Settings");
        var framed = new[] { "4x4", "Christin", "Uppercase" }.Select(n => Find(n).transform.position + new Vector3(0, 0, 1));
        // Each framed button has one frame clone 1 unit behind it on z, and the clones come in the
        // same order as the button groups.
        Assert.Equal(framed, Engine.Objects.Where(o => o.name == "ButtonFrame(Clone)").Select(o => o.transform.position));
        Engine.Click(Find("6x4"));
        Load("Settings");
        Engine.Click(Find("Amy"));
        Load("Settings");
        Engine.Click(Find("Lowercase"));
        // The expected output shows that the last choice brings GameScene back within these 0.6
        // seconds.
        Engine.Run(0.6f);
        var game = Game();
        Assert.Equal(24, game.Cards.Count);
        Assert.All(game.Cards, c => Assert.Equal("LetterImages/lowercase/" + c.Letter, Face(c)));
        Engine.Click(game.Cards[0].gameObject);
        Assert.Equal(new[] { "scene: GameScene", "sound: LetterSounds/Amy/" + game.Cards[0].Letter }, Printed());
        var saved = new GameSettings();
        saved.Load();
        // Amy is saved as voice index 1.
        Assert.Equal((6, 4, 1, GameSettings.GameTypes.Lowercase), (saved.CardColumns, saved.CardRows, saved.CurrentVoiceIndex, saved.GameType));
    }

    [Fact]
    public void ScenesOpenAndCloseAndEscapeQuitsTheGame()
    {
        Deal(4, 4);
        Engine.Click(Find("SettingsButton"));
        Engine.Key(KeyCode.Escape);
        Engine.Click(Find("SettingsButton"));
        Engine.Click(Find("BackButton"));
        Assert.False(Engine.QuitCalled);
        Engine.Key(KeyCode.Escape);
        Assert.Equal(new[] { "scene: Settings", "scene: GameScene", "scene: Settings", "scene: GameScene", "quit" }, Printed());
        // QuitCalled is static and Load does not reset it, so it has to be cleared here for later
        // tests.
        Engine.QuitCalled = false;
    }

    [Fact]
    public void ScreenshotsAreNumberedAndSagaShotsOnlyWhenTaken()
    {
        // Old images are deleted, so the file list below shows only what this test made.
        foreach (var file in Directory.GetFiles(".", "*.png")) File.Delete(file);
        Deal(4, 4);
        Engine.Click(Find("ScreenshotButton"));
        Engine.Click(Find("ScreenshotButton"));
        Engine.Click(Find("SettingsButton"));
        // The flag is static, so it is set only around the click that returns to GameScene and
        // then cleared at once.
        GameController.TakeScreenShots = true;
        Engine.Click(Find("BackButton"));
        GameController.TakeScreenShots = false;
        // Ordinary screenshots are numbered from 0, and only one saga shot was taken, during the
        // flagged return.
        Assert.Equal(new[] { "SagaScreenShot0.png", "screenshot0.png", "screenshot1.png" }, Directory.GetFiles(".", "*.png").Select(Path.GetFileName).Order());
    }

    [Fact]
    public void TheFreeVersionKeepsItsBannerAndShowsFreeBoxes()
    {
        Deal(4, 4);
        Engine.Click(Find("InformationButton"));
        Engine.Click(Find("InformationButton"));
        var boxes = Engine.Objects.Where(o => o.name == "InformationBoxFree(Clone)").ToList();
        Assert.Equal(2, boxes.Count);
        // Each box clone sits at z -2.
        Assert.All(boxes, box => Assert.Equal(-2f, box.transform.position.z));
        Assert.Contains(Find("FreeVersionBanner"), Engine.Objects);
        Assert.False(GameController.FullVersion);
    }

    [Fact]
    public void TheFullVersionShowsTheFullBoxWithoutTheBanner()
    {
        GameController.FullVersion = true;
        Deal(4, 4);
        Engine.Click(Find("InformationButton"));
        // The flag is restored straight after the click, so later tests see the free version
        // again.
        GameController.FullVersion = false;
        Assert.Contains(Engine.Objects, o => o.name == "InformationBoxFull(Clone)");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "FreeVersionBanner");
    }

    [Fact]
    public void FlipAllPlaysTheFlipDownAndKeepsStates()
    {
        var game = Deal(2, 2);
        Engine.Run(0.5f);
        Engine.Click(game.Cards[0].gameObject);
        Engine.Click(Find("FlipAllButton"));
        Assert.All(game.Cards, c => Assert.Equal(("FlipUp", -2f), (c.animation.playing, c.animation["FlipUp"].speed)));
        // Flipping all plays FlipUp backwards on every card but changes no state: the clicked card
        // stays FlippigUp and the game still waits for a second card.
        Assert.Equal(new[] { FlippigUp, BackUp, BackUp, BackUp }, game.Cards.Select(c => c.State));
        Assert.Equal(GameStateEnum.WaitingForSecondCard, game.CurrentState);
    }

    [Fact]
    public void TheSoundManagerPlaysItsClipsAtFullVolume()
    {
        var sounds = Deal(4, 4).SoundManager;
        sounds.PlayWrong();
        sounds.PlayCorrect();
        sounds.PlayLetter("OE", 0);
        Assert.Equal(new[] { "sound: Wrong", "sound: Correct", "sound: LetterSounds/Christin/OE" }, Printed());
        // The test's name takes linear rolloff with a minDistance of 10000 as full volume.
        Assert.Equal((AudioRolloffMode.Linear, 10000f), (sounds.audio.rolloffMode, sounds.audio.minDistance));
    }
}
