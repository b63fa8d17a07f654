// The three scenes, built in code with the objects, components and field values that an editor
// would have set; no scene files. Art and sounds that no script loads are named placeholders.
using System;
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        // The keys are the names that Engine.Load and every LoadSceneOnClick field look up; a name
        // missing here makes Engine.Load throw, because it indexes the dictionary directly.
        Engine.Scenes["GameScene"] = GameScene;
        Engine.Scenes["Settings"] = Settings;
        Engine.Scenes["Particles"] = Particles;
    }

    /// <summary>
    /// The GameObject constructor already adds the object to Engine.Objects, so it joins the scene
    /// being built; z is always 0.
    /// </summary>
    static GameObject Add(string name, float x, float y)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    /// <summary>
    /// The child's position is never set, so it sits exactly at its parent's position until
    /// something moves it.
    /// </summary>
    static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    // An information box prefab that a click closes.
    static Transform Box(string name)
    {
        var box = new GameObject(name);
        box.AddComponent<CommitSuicide>();
        // Setting the box aside keeps it out of the scene, so only the clones that Instantiate
        // makes ever appear, named with a (Clone) suffix such as InformationBoxFree(Clone).
        Engine.SetAside(box);
        return box.transform;
    }

    static void Sound(GameObject gameObject, string clip)
    {
        gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
    }

    static void GameScene()
    {
        var camera = Add("MainCamera", 0, 0);
        // Camera.main finds the camera through this tag.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().orthographicSize = 2.5f;

        var card = new GameObject("LetterCardTemplate");
        var letterCard = Child("LetterCard", card);
        var animation = letterCard.AddComponent<Animation>();
        animation.AddClip("FlyIn");
        animation.AddClip("FlipUp");
        Child("CardFace", letterCard).AddComponent<Renderer>();
        // SetAside walks only the children attached at the time of the call, so it has to come
        // after LetterCard and CardFace are added, or they would stay in the scene.
        Engine.SetAside(card);

        var controller = Add("GameController", 0, 0);
        // The tests find the controller through this tag.
        controller.tag = "GameController";
        controller.AddComponent<AudioSource>();
        var game = controller.AddComponent<GameController>();
        game.LetterCardTemplate = card;
        // The sound manager lives on the controller's object, so its audio is the AudioSource
        // added above.
        game.SoundManager = controller.AddComponent<SoundManagerBehavior>();

        Add("FlipAllButton", -3, 1.5f).AddComponent<FlipAllButton>();
        Add("ScreenshotButton", -3, 0.5f).AddComponent<ScreenshotButton>();
        var information = Add("InformationButton", -3, -0.5f).AddComponent<ShowInfomationButton>();
        information.InformationBoxPrefab_Full = Box("InformationBoxFull");
        information.InformationBoxPrefab_Free = Box("InformationBoxFree");
        Add("SettingsButton", -3, -1.5f).AddComponent<LoadSceneOnClick>().SceneToLoadOnClick = "Settings";
        Add("FreeVersionBanner", 3, 1.5f).AddComponent<DestroyIfNotFullVersion>();

        var star = Add("Star", 3, 0);
        star.AddComponent<ParticleSystem>();
        Sound(star, "Twinkle");
        star.AddComponent<TriggerParticlesTouch>();
        var bell = Add("Bell", 3, -1.5f);
        Sound(bell, "Ding");
        bell.AddComponent<TriggerSoundTouch>();
    }

    static void Settings()
    {
        var buttonFrame = new GameObject("ButtonFrame").transform;
        Engine.SetAside(buttonFrame.gameObject);

        var sizes = new[] { (3, 2), (4, 3), (4, 4), (6, 4) };
        for (var i = 0; i < sizes.Length; i++)
        {
            var (columns, rows) = sizes[i];
            // Buttons sit 1.6 apart from -2.4, so i = 0 to 3 gives -2.4, -0.8, 0.8 and 2.4,
            // centred on zero; each is named like 4x4, which is the name the tests click.
            var size = Add(columns + "x" + rows, -2.4f + 1.6f * i, 1.5f).AddComponent<SelectBoardSizeButton>();
            size.NbrColumns = columns;
            size.NbrRows = rows;
            // Every size, voice and case button shares this one set-aside frame.
            size.ButtonFrame = buttonFrame;
        }
        for (var i = 0; i < GameController.Voices.Length; i++)
        {
            // Each voice button is named after its voice, such as Amy, and keeps that voice's
            // index; x steps by 1.6 from -1.6.
            var voice = Add(GameController.Voices[i], -1.6f + 1.6f * i, 0).AddComponent<SelectLanguageButton>();
            voice.VoiceIndex = i;
            voice.ButtonFrame = buttonFrame;
        }
        foreach (GameSettings.GameTypes gameType in Enum.GetValues(typeof(GameSettings.GameTypes)))
        {
            // Uppercase goes left at -0.8 and any other game type goes right at 0.8; each button
            // is named after its enum value, such as Lowercase.
            var letterCase = Add(gameType.ToString(), gameType == GameSettings.GameTypes.Uppercase ? -0.8f : 0.8f, -1.5f).AddComponent<SetAlphabetGameType>();
            letterCase.GameType = gameType;
            letterCase.ButtonFrame = buttonFrame;
        }
        Add("BackButton", -3, -2).AddComponent<ReturnToGameScene>();
    }

    static void Particles()
    {
        Add("Reward", 0, 0).AddComponent<ExitRewardScene>();

        var fireworks = Add("Fireworks", 0, 1);
        fireworks.AddComponent<ParticleSystem>();
        Sound(fireworks, "Bang");
        var timer = fireworks.AddComponent<TriggerParticlesTimer>();
        timer.delay = 1;
        // The reward test expects the first burst between 0.9 and 1.1 seconds into the scene, and
        // two more between 1.1 and 6.1 seconds.
        timer.interval = 2;

        var discoLight = Add("DiscoLight", 0, 2);
        discoLight.AddComponent<Light>();
        var cookies = discoLight.AddComponent<CycleCookiesTimer>();
        cookies.cookies = new[] { new Cubemap { name = "Stars" }, new Cubemap { name = "Hearts" }, new Cubemap { name = "Moons" } };
        cookies.interval = 2;

        var candle = Add("Candle", -2, -1);
        candle.AddComponent<Light>();
        candle.AddComponent<CandleLight>();
        // The reward test expects eulerAngles.y to equal 45 times the seconds since load, so the
        // speed is in degrees per second.
        Add("Planet", 2, -1).AddComponent<Rotate>().speed = 45;
    }
}
