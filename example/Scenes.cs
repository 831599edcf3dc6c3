/*
 * Builds each scene in code. It creates GameObjects, which join the loaded scene as they are made,
 * and sets the components' fields by hand. Register stores the two builders in Host.scenes, and a
 * frame with a pending load clears the old scene before running one. Objects meant for Instantiate
 * are built first and then taken out of the scene with Prefab, so frames skip their scripts and
 * lookups by name or tag miss them. The player, trigger objects, spawner and platforms sit at
 * fixed z values along one line.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's scenes, built in code from the real components of src/: 0 is the main menu, 1 the run. The run's
/// player and spawner come from one of three sets: "" (RoosterController, Spawner), "backup" or "reuse".
/// </summary>
public static class Scenes
{
    public static void Register(string set)
    {
        Host.scenes[0] = Menu;
        // The closure keeps the set, so every later load of scene 1 builds the same variant.
        Host.scenes[1] = () => Run(set);
    }

    /// <summary>The scene's object of that name, active or not.</summary>
    public static GameObject Find(string name) => Host.Objects.FirstOrDefault(o => o.name == name);

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.SetParent(parent?.transform);
        o.transform.localPosition = new Vector3(x, y, z);
        o.SetActive(active);
        return o;
    }

    static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component =>
        Make(name, parent, active: active).AddComponent<T>();

    /// <summary>A prefab: an object outside the scene, for Instantiate to copy.</summary>
    static GameObject Prefab(GameObject o)
    {
        // Destroy removes the object and its children from Host.objects but leaves them intact, so
        // Instantiate can still copy them. Clones copy the active flag, so an active prefab yields
        // active copies.
        GameObject.Destroy(o);
        return o;
    }

    /// <summary>
    /// Screen reads the menu back through the names given here: Score, Coins, soundOn and
    /// QuitPanel.
    /// </summary>
    static void Menu()
    {
        var menu = Make("MainMenuManager");
        menu.AddComponent<AudioSource>();
        var m = menu.AddComponent<MainMenuManager>();
        m.tick = new AudioClip { name = "tick" };
        m.Score = Make<Text>("Score");
        m.Coins = Make<Text>("Coins");
        m.soundOn = Make("soundOn");
        m.soundOff = Make("soundOff");
        m.MainMenuBtn = Make("MainMenuBtn");
        m.QuitPanel = Make("QuitPanel", active: false);
    }

    static GameObject Coin(GameObject parent, float x, float y, float z)
    {
        var coin = Make("Coin", parent, x, y, z, "coin");
        coin.AddComponent<BoxCollider>();
        coin.AddComponent<coinRotate>();
        coin.AddComponent<coinMagnetEffect>();
        return coin;
    }

    /// <summary>A platform tagged platform, its coins under a child that holds activateCoins: one coin within
    /// 8 units of the player's Magnet when it lies at the player, two farther.</summary>
    static GameObject Platform(string name, float z, bool active)
    {
        // A coin's world z is the platform's z plus its offset. For example, a platform at -500
        // puts its coins at -495, -480 and -460, against the Magnet's -500.
        var platform = Make(name, null, 0, 50, z, "platform", active);
        platform.AddComponent<BoxCollider>();
        var holder = Make("Coins", platform);
        holder.AddComponent<activateCoins>();
        var row = Make("Row", holder);
        foreach (var coinZ in new[] { 5f, 20f, 40f }) Coin(row, 0, 0, coinZ);
        return platform;
    }

    /// <summary>
    /// The coins sit at local z 0, 10 and 20, so with the root at -480 the built row has coins at
    /// -480, -470 and -460.
    /// </summary>
    static GameObject UpCoins(string name, float x)
    {
        var row = Make(name, null, x, 60, -480);
        for (int i = 0; i < 3; i++) Coin(row, 0, 0, 10 * i);
        return Prefab(row);
    }

    static void Run(string set)
    {
        // Player is created first, so FindGameObjectWithTag("Player") returns it rather than its
        // Body child, which shares the tag and holds the collider Contact uses.
        var player = Make("Player", null, 0, 50, -500, "Player");
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        Make("Body", player, tag: "Player").AddComponent<BoxCollider>();
        var mesh = Make("Mesh", player);
        mesh.AddComponent<SkinnedMeshRenderer>();
        mesh.AddComponent<playerBlink>();
        Make("Magnet", player, tag: "Magnet");

        // The cast to object gives the conditional one type. Dynamic then lets the same field
        // assignments below serve whichever controller was added; they bind at run time, so a
        // field name the chosen type lacks throws there.
        dynamic rooster = set == "backup" ? player.AddComponent<roosterControllerBackup>()
            : set == "reuse" ? player.AddComponent<roosterWithoutInstantiate>() : (object)player.AddComponent<RoosterController>();
        // The backup set receives two active prefabs, while the other sets get two hidden
        // platforms placed in the scene at the player's z.
        rooster.firtPlatform = set == "backup"
            ? new[] { Prefab(Platform("FirstPlatform0", -500, true)), Prefab(Platform("FirstPlatform1", -500, true)) }
            : new[] { Platform("FirstPlatform0", -500, false), Platform("FirstPlatform1", -500, false) };
        rooster.coinParticles = Prefab(Make("CoinParticles"));
        rooster.coinsTxt = Make<Text>("CoinsText");
        rooster.coinClip = new AudioClip { name = "coin" };
        rooster.upCoinsLS = UpCoins("UpCoinsLS", -3);
        rooster.upCoinsMS = UpCoins("UpCoinsMS", 0);
        rooster.upCoinsRS = UpCoins("UpCoinsRS", 3);
        rooster.magnetIndicator = Make("MagnetIndicator", active: false);
        rooster.magnetCanvas = Make("MagnetCanvas", active: false);
        // The canvas read through dynamic is cast back to GameObject to serve as the bar's parent,
        // so hiding the canvas also hides the bar.
        rooster.magnetBar = Make<Image>("MagnetBar", (GameObject)rooster.magnetCanvas);
        rooster.shieldIndicator = Make("ShieldIndicator", active: false);
        rooster.shieldCanvas = Make("ShieldCanvas", active: false);
        rooster.shieldBar = Make<Image>("ShieldBar", (GameObject)rooster.shieldCanvas);
        rooster.flyingPowerUpAnim = Make("FlyingAnim", active: false);

        // Each of these objects is named after its tag, so "meet" finds it either way. All of them
        // sit at z -450, 50 units ahead of the player.
        foreach (var tag in new[] { "flycoin", "landTrig", "magnetCoin", "shieldCoin", "hurdle" })
            Make(tag, null, 0, 50, -450, tag).AddComponent<BoxCollider>();

        var score = Make("Score").AddComponent<Score>();
        score.scoreTxt = Make<Text>("ScoreText");
        score.HighScoreTxt = Make<Text>("HighScoreLabel", active: false);
        score.YourScore = Make<Text>("YourScore");
        score.speedInc = 0.5f;

        var spawnerObject = Make("Spawner", null, 0, 50, -300);
        spawnerObject.AddComponent<BoxCollider>();
        dynamic spawner = set == "backup" ? spawnerObject.AddComponent<spawnerBackup>()
            : set == "reuse" ? spawnerObject.AddComponent<spawnerWithoutInstantiate>() : (object)spawnerObject.AddComponent<Spawner>();
        // The reuse set gets hidden platforms that stay in the scene, and the other sets get
        // active prefabs for Instantiate.
        Func<string, float, GameObject> platform = set == "reuse" ? (name, z) => Platform(name, z, false) : (name, z) => Prefab(Platform(name, z, true));
        spawner.platform = new[] { platform("Platform0", -400), platform("Platform1", -400) };
        spawner.SecondPlatform = new[] { platform("SecondPlatform0", -300), platform("SecondPlatform1", -300) };
        if (set == "reuse")
        {
            spawner.platformTrans = new[] { Make("PlatformPos0", null, 0, 50, -400).transform, Make("PlatformPos1", null, 0, 50, -400).transform };
            spawner.SecondPlatformTrans = new[] { Make("SecondPos0", null, 0, 50, -300).transform, Make("SecondPos1", null, 0, 50, -300).transform };
        }

        Make("Camera").AddComponent<Camera>().gameObject.AddComponent<cameraAspectRatio>();
        var water = Make("Water");
        water.AddComponent<MeshRenderer>();
        var waves = water.AddComponent<waterWaves>();
        waves.HorizontalSpeed = 0.1f;
        waves.VerticalSpeed = 0.05f;
        Make("Cloud").AddComponent<randomPos>().pos = new[] { -20f, 0f, 20f }.Select(x => Make("CloudPos", null, x, 80, -200).transform).ToArray();
        // The trigger sits at z -350, between the first platforms at -500 and the spawner at -300.
        var envTrigger = Make("EnvTrigger", null, 0, 50, -350);
        envTrigger.AddComponent<BoxCollider>();
        envTrigger.AddComponent<enablePlatform>().EnvPart2 = Make("EnvPart2", active: false);
        Make<StartAppBackPlugin>("StartAppBack");
        Make<testingAwake>("TestingAwake");
    }
}
