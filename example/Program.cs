using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the host's part for the scripts of src/. It registers the two scenes, loads scene 0, then
/// plays the commands read from standard input, one a line, and prints what the screen shows after each.
/// The argument "backup" or "reuse" picks the run's older set of player and spawner.
/// </summary>
public static class Program
{
    public const string Usage = "usage: press KEY | swipe DX DY | click HANDLER | meet TAG | enter | wait SECONDS";

    public static void Main(string[] args)
    {
        // No argument gives the empty set. Any word other than "backup" or "reuse" also builds the
        // default set, since Run tests only for those two.
        Scenes.Register(args.FirstOrDefault() ?? "");
        // LoadLevel only records the index, so the next Frame builds the menu and runs its Awake
        // and Start before the first print.
        Application.LoadLevel(0);
        Host.Frame();
        Console.WriteLine(Screen());
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Play(line) ? Screen() : Usage);
            // Clearing this after each print makes an opened URL appear only after the command
            // that opened it, while quit stays set and ends the loop.
            Host.openedURL = null;
        }
    }

    /// <summary>Plays one command over as many frames as it takes; false for an unknown one.</summary>
    public static bool Play(string command)
    {
        // A blank line leaves no words, so FirstOrDefault is null, no case matches and false is
        // returned.
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float dx = 0, dy = 0, seconds = 0;
        switch (words.FirstOrDefault())
        {
            // The key is down in one frame and up in the next, because each Frame clears both key
            // sets when it ends.
            case "press" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
                Host.keysDown.Add(key);
                Host.Frame();
                Host.keysUp.Add(key);
                Host.Frame();
                return true;
            case "swipe" when words.Length == 3 && float.TryParse(words[1], out dx) && float.TryParse(words[2], out dy):
                // The touch begins at (500, 1000), then moves and ends at that point plus the
                // offset, so "swipe -200 0" ends at (300, 1000).
                foreach (var (phase, x, y) in new[] { (TouchPhase.Began, 0f, 0f), (TouchPhase.Moved, dx, dy), (TouchPhase.Ended, dx, dy) })
                {
                    Input.touches = new[] { new Touch { phase = phase, position = new Vector2(500 + x, 1000 + y) } };
                    Host.Frame();
                }
                return true;
            // Find sees only the loaded scene, so once the run has replaced the menu this case
            // fails and the usage is printed.
            case "click" when words.Length == 2 && Scenes.Find("MainMenuManager") is GameObject menu:
                menu.SendMessage(words[1]);
                Host.Frame();
                return true;
            // The Player root is created before its Body child, which shares the tag and carries
            // the collider that Contact reaches through the tree. Only "hurdle" is delivered as a
            // collision; anything else is a trigger.
            case "meet" when words.Length == 2 && GameObject.FindGameObjectWithTag("Player") is GameObject player:
                var other = GameObject.FindGameObjectWithTag(words[1]) ?? Scenes.Find(words[1]);
                if (other == null) return false;
                Host.Contact(player, other, words[1] == "hurdle");
                Host.Frame();
                return true;
            case "enter" when Scenes.Find("Spawner") is GameObject spawner:
                var platform = GameObject.FindGameObjectWithTag("platform");
                if (platform == null) return false;
                Host.Contact(spawner, platform);
                Host.Frame();
                return true;
            case "wait" when words.Length == 2 && float.TryParse(words[1], out seconds):
                // At the default 1/60 s step and time scale 1, "wait 0.5" runs 30 frames.
                for (int i = 0; i < Math.Round(seconds * 60); i++) Host.Frame();
                return true;
        }
        return false;
    }

    static string Shown(string name) => Scenes.Find(name).activeSelf ? "shown" : "hidden";
    static string Text(string name) => Scenes.Find(name).GetComponent<Text>().text;

    /// <summary>What the screen shows, and what the stand-ins recorded.</summary>
    public static string Screen()
    {
        var ads = $"banner {(AdsManager.bannerShown ? "shown" : "hidden")}, interstitial {(AdsManager.interstitialShown ? "shown" : "hidden")}";
        var app = (Host.openedURL != null ? $"\n  opened {Host.openedURL}" : "") + (Host.quit ? "\n  quit" : "");
        // When no active Player-tagged object exists, the menu scene is the one loaded.
        var player = GameObject.FindGameObjectWithTag("Player");
        if (player == null)
            return $"menu: score {Text("Score")}, coins {Text("Coins")}, sound icon {(Scenes.Find("soundOn").activeSelf ? "on" : "off")}, " +
                   $"volume {AudioListener.volume}, quit panel {Shown("QuitPanel")}, {ads}{app}";
        var p = player.transform.position;
        var count = (string tag) => Host.Objects.Count(o => o.tag == tag && o.activeInHierarchy);
        var bar = (string name) => Scenes.Find(name + "Canvas").activeSelf ? Scenes.Find(name + "Bar").GetComponent<Image>().fillAmount.ToString("0.00") : "off";
        // Lane is x divided by 3 and rounded, matching the x of -3, 0 and 3 used by the up-coin
        // rows: x -3 gives -1 and x 3 gives 1.
        return $"run: position {p}, lane {(int)Math.Round(p.x / 3)}, animation {player.GetComponent<Animator>().state}, " +
               $"coins {Text("CoinsText")} (total {PlayerPrefs.GetInt("TotalCoins", 0)}), score {Text("ScoreText")}, high-score label {Shown("HighScoreLabel")}\n" +
               $"  game over {(RoosterController.gameOver ? $"yes, your score {Text("YourScore")}" : "no")}, magnet {bar("Magnet")}, shield {bar("Shield")}, " +
               $"flying {(Scenes.Find("FlyingAnim").activeSelf ? "yes" : "no")}, platformBackSpeed {RoosterController.platformBackSpeed}, " +
               $"platforms {count("platform")}, coins in scene {count("coin")}, mesh {(player.GetComponentInChildren<SkinnedMeshRenderer>().enabled ? "shown" : "hidden")}, " +
               $"camera {Scenes.Find("Camera").GetComponent<Camera>().rect}, {ads}{app}";
    }
}
