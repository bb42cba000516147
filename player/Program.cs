// The player: does the Unity player's part for the game's scripts. It builds each scene in code as
// its scripts expect it, loads "Splash", runs frames, and turns typed lines into taps, keys and OS
// messages; after each line it prints the scene and its active objects.
using System;
using System.Globalization;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Each builder runs inside Host.Load while building is set, so every object and every
    /// reference it wires exists before any Awake or OnEnable runs; loading a name with no builder
    /// throws KeyNotFoundException from the dictionary.
    /// </summary>
    public static void Register()
    {
        Host.Scenes["Splash"] = () =>
        {
            Add<SplashScript>("Splash");
            Add<GameState>("GameState");
            // Add sets the tag before adding the component, so the object already carries it when
            // the scene wakes.
            var upsight = Add<UpsightAdmanager>("UpsightManager", tag: "UpsightManager");
            upsight.androidAppToken = "YOUR_UPSIGHT_APP_TOKEN";
            upsight.androidAppSecret = "YOUR_UPSIGHT_APP_SECRET";
        };
        Host.Scenes[Constant.scene.Main_Menu_Scene] = () =>
        {
            var menu = Add<MainMenu>("MainMenu");
            // The source sits on the menu's own object, so its plays and stops print as "sound
            // play MainMenu" and "sound stop MainMenu".
            menu.gameObject.AddComponent<AudioSource>();
            menu.muteBtn = Add<tk2dSprite>("MuteButton", 150, 300);
        };
        Host.Scenes[Constant.scene.Tutorial_Scene] = () => Add<TutorialScene>("Tutorial");
        Host.Scenes[Constant.scene.Game_Play_Scene] = GamePlay;
        Host.Scenes[Constant.scene.Game_Over] = () =>
        {
            var screen = Add<GameOverScreen>("GameOverScreen");
            screen.gameObject.AddComponent<AudioSource>();
            screen.score = Add<TextMesh>("Score", 0, 100);
            screen.bestScore = Add<TextMesh>("BestScore", 0, -100);
            screen.score.text = screen.bestScore.text = "0";
        };
    }

    /// <summary>Lanes at x -180, -60, 60 and 180; the car at y -250, props falling from y 500 to the line at -400.</summary>
    static void GamePlay()
    {
        var hud = Add<HUD>("HUD");
        hud.gameObject.AddComponent<AudioSource>();
        hud.scoretxt = Add<TextMesh>("Score", 0, 350);
        hud.scoretxt.text = "0";
        var panel = Add<AnimatedMoveToPosition>("PausePanel", 0, 800);
        panel.shouldAnimate = false; // scaled time stands still while paused, so the panel is put in place
        panel.shouldResetOnDisable = true;
        hud.pausePanel = panel.gameObject;
        // Deactivated while building, so Load's wake pass skips it and the panel's Awake and
        // OnEnable first run when it is set active.
        hud.pausePanel.SetActive(false);
        hud.emptyCollder = new GameObject("EmptyCollider");
        hud.emptyCollder.SetActive(false);
        hud.road = Add<ParallexHandler>("Road");
        // The Renderer gives the road a material offset to scroll, which Show prints as "offset".
        hud.road.gameObject.AddComponent<Renderer>();

        var car = Add<Car>("Car", -60, -250);
        // Lanes are 120 apart, so one step left from -60 reaches -180; a further step would reach
        // -300, beyond MinX.
        car.MinX = -200;
        car.MaxX = 200;
        car.MoveDelta = 120;
        car.mHud = hud;
        // The car and the bottom line get bodies and props do not; Triggers reports only pairs
        // with a body, so props meet the car or the line but never each other.
        Body(car, 80, 120);
        Add<CarControl>("CarControl").carObj = car;
        var line = Add<BottomLine>("BottomLine", 0, -400);
        line.mHud = hud;
        Body(line, 1000, 20);

        hud.spawner = Add<PropSpawner>("Spawner");
        hud.spawner.interval = 1;
        hud.spawner.startDelay = 1;
        hud.spawner.yStartPostion = 500;
        hud.spawner.yOffset = 100;
        hud.spawner.Circle = Prefab("Circle", Props.PROP_TAG.CIRCLE, 60);
        hud.spawner.Box = Prefab("Box", Props.PROP_TAG.BOX, 80);
        Add<SoundManager>("SoundsManager", tag: "SoundsManager").SoundsArray =
            new[] { Add<AudioSource>("GameOverSound"), Add<AudioSource>("PickupSound") };
    }

    /// <summary>
    /// The GameObject constructor already adds the object to Host.Objects; while a builder runs,
    /// AddComponent does not call Awake because the object is not yet awake.
    /// </summary>
    static T Add<T>(string name, float x = 0, float y = 0, string tag = "Untagged") where T : Component, new()
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        return go.AddComponent<T>();
    }

    static void Body(Component owner, float width, float height)
    {
        owner.gameObject.AddComponent<Rigidbody>();
        // A depth of 10 lets objects slightly off z 0 still overlap: at z -0.5 the gap doubled is
        // 1, under 10 + 10.
        owner.gameObject.AddComponent<Collider>().size = new Vector3(width, height, 10);
    }

    /// <summary>Kept out of the scene, as Unity keeps prefab assets: only its clones run.</summary>
    static Props Prefab(string name, Props.PROP_TAG kind, float size)
    {
        var prop = Add<Props>(name, tag: "Props");
        prop.pTag = kind;
        prop.speed = 120;
        prop.MinY = -500;
        prop.gameObject.AddComponent<Collider>().size = new Vector3(size, size, 10);
        // Out of Host.Objects it never wakes, runs no frames, is not printed and is not found by
        // tag; each clone from Instantiate is put back in by its own constructor.
        Host.Objects.Remove(prop.gameObject);
        return prop;
    }
}

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.Load("Splash");
        // The scene is built and awake, but no frame has run yet, so no Start or Update.
        Show();
        string line;
        while (!Host.Quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            // A number runs that many seconds at 60 frames each, rounded: "0.5" runs 30 frames.
            if (float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                Host.Run(seconds);
            else
            {
                // Only Escape parses as a key; any other word goes as a message to every active
                // object, with a second word of true or false passed as a bool, any other as a
                // float, and further words ignored.
                if (Enum.TryParse(words[0], out KeyCode key))
                    Host.Press(key);
                else
                    Host.Send(words[0], words.Length < 2 ? null : bool.TryParse(words[1], out bool flag) ? flag : float.Parse(words[1], CultureInfo.InvariantCulture));
                // One frame follows, so a pressed key shows through GetKeyUp and any LoadLevel a
                // message asked for takes effect at that frame's end.
                Host.Frame();
            }
            Show();
        }
    }

    /// <summary>
    /// Prints only active objects, in Host.Objects order, with coordinates to one decimal: the car
    /// at -60, -250 prints as "Car -60 -250".
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName);
        foreach (var go in Host.Objects)
        {
            if (!go.activeSelf)
                continue;
            var p = go.transform.position;
            string line = FormattableString.Invariant($"  {go.name} {p.x:0.#} {p.y:0.#}");
            if (go.GetComponent<TextMesh>() is TextMesh text)
                line += " \"" + text.text + "\"";
            if (go.renderer != null)
                line += FormattableString.Invariant($" offset {go.renderer.material.mainTextureOffset.y:0.###}");
            if (go.GetComponent<tk2dSprite>() is tk2dSprite sprite)
                line += FormattableString.Invariant($" color {sprite.color.r:0.##}");
            Console.WriteLine(line);
        }
    }
}
