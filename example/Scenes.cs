/*
 * Builds each scene's objects in code. Register maps scene names to builder methods in
 * Engine.scenes, and the engine calls one builder each time it loads that name. Prefabs are static
 * fields, built once when the class is first used. They are created with asset set, so they stay
 * out of Engine.objects and their behaviours get no Awake. Scripts clone them through Instantiate.
 * Every builder calls AddComponent, which sends Awake on the spot, before the builder assigns the
 * inspector values that follow. Those values are therefore first seen from Start on.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

// The scenes that Unity would build from its scene files: the objects, tags, children and inspector values
// that the scripts look up. Prefabs are assets, made once. Art is a blank placeholder.
public static class Scenes
{
    /// <summary>
    /// Static fields initialise in textual order, so shot must precede player, whose four gun
    /// prefabs read it.
    /// </summary>
    static readonly GameObject shot = Shot();
    static readonly GameObject player = Player();
    /// <summary>
    /// Wave n gets amplitude 0.5 * n: 0.5 for wave 1 up to 2 for wave 4.
    /// </summary>
    static readonly GameObject[] waves = { Wave(1), Wave(2), Wave(3), Wave(4) };
    /// <summary>
    /// Order blue, green, red, yellow, which Game hands to enemy1Object through enemy4Object.
    /// </summary>
    static readonly GameObject[] enemies =
    {
        Enemy(gameController.colour.blue, Color.blue), Enemy(gameController.colour.green, Color.green),
        Enemy(gameController.colour.red, Color.red), Enemy(gameController.colour.yellow, Color.yellow)
    };

    public static void Register()
    {
        // Keys must match the names given to Engine.Load and SceneManager.LoadScene; loading an
        // unregistered name makes the Dictionary indexer in LoadPending throw.
        Engine.scenes["PressStart"] = PressStart;
        Engine.scenes["SelectPlayer"] = SelectPlayer;
        Engine.scenes["game"] = Game;
        Engine.scenes["GameOver"] = GameOver;
        // Holds GameOverController, which no scene that the scripts load holds: it is played on its own.
        Engine.scenes["GameOverFade"] = GameOverFade;
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent.
    /// Transform.position then adds the parent's position to them.
    /// </summary>
    static GameObject Obj(string name, float x = 0f, float y = 0f, Transform parent = null, string tag = "Untagged")
    {
        GameObject g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.SetParent(parent);
        g.transform.localPosition = new Vector3(x, y, 0f);
        return g;
    }

    static T Add<T>(string name, float x = 0f, float y = 0f, Transform parent = null) where T : Component, new() =>
        Obj(name, x, y, parent).AddComponent<T>();

    /// <summary>
    /// A prefab carries a SpriteRenderer and a circle collider of the given radius; isTrigger
    /// decides whether contacts send trigger or collision messages.
    /// </summary>
    static GameObject Prefab(string name, string tag, float radius, bool isTrigger)
    {
        GameObject g = new GameObject(name, asset: true) { tag = tag };
        g.AddComponent<SpriteRenderer>();
        Collider2D collider = g.AddComponent<Collider2D>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
        return g;
    }

    static RuntimeAnimatorController Controller(string name) => new RuntimeAnimatorController { name = name };

    static GameObject Shot()
    {
        GameObject g = Prefab("Shot", "Gun", 0.2f, true);
        g.AddComponent<gunController>();
        return g;
    }

    static GameObject Player()
    {
        GameObject g = Prefab("Player", "Player", 0.4f, false);
        g.AddComponent<Animator>();
        // The four sources are numbered sound0 to sound3 in the printout, in the colour order
        // noted.
        for (int i = 0; i < 4; i++) g.AddComponent<AudioSource>(); // blue, green, red, yellow shots
        playerController p = g.AddComponent<playerController>();
        p.velocity = 3f;
        p.aControllerW = Controller("PlayerWhite");
        p.aControllerB = Controller("PlayerBlue");
        p.aControllerG = Controller("PlayerGreen");
        p.aControllerR = Controller("PlayerRed");
        p.aControllerY = Controller("PlayerYellow");
        // All four guns clone the same Shot prefab.
        p.gunPrefab1 = p.gunPrefab2 = p.gunPrefab3 = p.gunPrefab4 = shot;
        return g;
    }

    static GameObject Enemy(gameController.colour colour, Color color)
    {
        // Names come from the enum, e.g. "Enemyblue".
        GameObject g = Prefab("Enemy" + colour, "Untagged", 0.4f, true);
        g.GetComponent<SpriteRenderer>().color = color;
        Animator animator = g.AddComponent<Animator>();
        animator.runtimeAnimatorController = Controller("Enemy" + colour);
        // With this entry the stub Animator sends DieFinished to the enemy during the
        // SetTrigger("Die") call itself.
        animator.events["Die"] = "DieFinished";
        g.AddComponent<Enemy>().colour = colour;
        return g;
    }

    static GameObject Wave(int n)
    {
        GameObject g = new GameObject("Wave" + n, asset: true);
        g.AddComponent<SpriteRenderer>();
        ondulationMovement wave = g.AddComponent<ondulationMovement>();
        wave.frecuency = 0.5f;
        wave.amplitude = 0.5f * n;
        return g;
    }

    static void PressStart()
    {
        Add<Info>("Info");
        PressStartControlller menu = Add<PressStartControlller>("PressStartController");
        menu.buttonCooldown = 0.25f;
        // The buttons sit at y -1 and -2.
        menu.button = new[] { Add<Image>("Play Button", 0f, -1f), Add<Image>("Quit Button", 0f, -2f) };
        ParticleSpawnerController spawner = Add<ParticleSpawnerController>("ParticleSpawner");
        spawner.wave1 = waves[0];
        spawner.wave2 = waves[1];
        spawner.wave3 = waves[2];
        spawner.wave4 = waves[3];
        // Waves 2 to 4 are configured with times 0.5 s, 1 s and 1.5 s; wave 1 has no time field
        // here.
        spawner.time2 = 0.5f;
        spawner.time3 = 1f;
        spawner.time4 = 1.5f;
        Add<waveController>("Title", 0f, 2f).gameObject.AddComponent<SpriteRenderer>();
    }

    static void SelectPlayer()
    {
        Add<Info>("Info");
        SelectPlayerController select = Add<SelectPlayerController>("SelectPlayerController");
        for (int i = 0; i < 4; i++) select.gameObject.AddComponent<AudioSource>(); // yellow, blue, red, green
        select.timeToWipe = 1f;
        select.player1 = Panel(1);
        select.player2 = Panel(2);
        select.player3 = Panel(3);
        select.player4 = Panel(4);
    }

    static Image Panel(int n)
    {
        // x = 4n - 10 places the four panels at -6, -2, 2 and 6. HUD and HP texts use the same
        // spacing.
        Image panel = Add<Image>("Panel" + n, 4f * n - 10f, 0f);
        Add<Image>("Image", 0f, 1f, panel.transform);
        Add<Image>("Image (2)", 0f, -1f, panel.transform);
        Add<Text>("PlayerName", 0f, 0f, panel.transform).text = "Player " + n;
        return panel;
    }

    static void Game()
    {
        Add<Info>("Info");
        // Tagged so scripts can reach it with FindWithTag("GameController").
        GameObject controller = Obj("GameController", tag: "GameController");
        // Added before gameController, so it is this object's first AudioSource.
        controller.AddComponent<AudioSource>(); // the music
        gameController game = controller.AddComponent<gameController>();
        // All four players clone the same Player prefab.
        game.p1 = game.p2 = game.p3 = game.p4 = player;
        // The mixer groups only carry names, which the printout shows as "to Low" and the like.
        game.audioLow = new AudioMixerGroup { name = "Low" };
        game.audioHigh = new AudioMixerGroup { name = "High" };
        game.audioBand = new AudioMixerGroup { name = "Band" };
        game.audioFull = new AudioMixerGroup { name = "Full" };
        game.scoreTextObject = Add<Text>("Score", -7f, 4.5f);
        game.scoreTextObject.text = "Score: 0";

        EnemyManager manager = Add<EnemyManager>("EnemyManager");
        game.enemyManager = manager.gameObject;
        manager.enemy1Object = enemies[0];
        manager.enemy2Object = enemies[1];
        manager.enemy3Object = enemies[2];
        manager.enemy4Object = enemies[3];
        manager.enemyFrequency = 0.25f;
        // One Respawn point at each corner, (±8, ±5).
        foreach (var (x, y) in new[] { (-8f, 5f), (8f, 5f), (-8f, -5f), (8f, -5f) }) Obj("Respawn", x, y, tag: "Respawn");

        GameObject camera = Obj("Main Camera");
        // z -10, the position the camera test expects before anything moves.
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraControl>().offset = 1f;
        camera.AddComponent<CameraShake>();

        for (int n = 1; n <= 4; n++)
        {
            HUD hud = Add<HUD>("HUD" + n, 4f * n - 10f, -4.5f);
            hud.player = n;
            Transform slider = Add<Slider>("Slider", 0f, 0f, hud.transform).transform;
            // Nested as Slider/Fill Area/Fill under each HUD.
            Add<Image>("Fill", 0f, 0f, Obj("Fill Area", 0f, 0f, slider).transform);
            Add<Image>("Portrait", -1f, 0f, hud.transform);
        }
    }

    static void GameOver()
    {
        Add<Info>("Info");
        StatController stats = Add<StatController>("StatController");
        stats.timeToWipe = 1f;
        stats.wave = Add<Text>("Waves", 0f, 3f);
        stats.score = Add<Text>("Score", 0f, 2f);
        stats.kills = Add<Text>("Kills", 0f, 1f);
        stats.time = Add<Text>("Time", 0f, 0f);
        // plHP is indexed rather than assigned, so it must already hold four slots when this runs;
        // i from 0 to 3 gives x -6, -2, 2 and 6.
        for (int i = 0; i < 4; i++) stats.plHP[i] = Add<Text>("HP Player" + (i + 1), 4f * i - 6f, -2f);
    }

    static void GameOverFade()
    {
        Add<Info>("Info");
        GameOverController fade = Add<GameOverController>("GameOverController");
        fade.fadeSpeed = 1f;
        fade.timeToWipe = 1f;
        // Named "Image" because the fade test looks it up through the controller's transform.Find.
        Add<Image>("Image", 0f, 0f, fade.transform);
    }
}
