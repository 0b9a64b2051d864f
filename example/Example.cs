/*
 * Runs the game's scripts from the console: Main opens the game scene, then plays each typed line
 * as keys, clicks or touches and prints the open scene's active objects. Open installs Fill as the
 * scene-loaded hook, so every scene the scripts load later is filled and wired the same way. Held
 * keys stay in the shared axes until a stop line, and time moves only while frames or wait lines
 * run frames.
 */
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: fills each scene with the objects that the scripts use, wired as the
/// inspector would, and plays typed lines in place of keys and clicks.
/// </summary>
public static class Example
{
    public static void Main()
    {
        Open("game");
        Print();
        string line;
        // Reading stops at end of input; a click that loads another scene prints that new scene.
        while ((line = Console.ReadLine()) != null)
        {
            Play(line);
            Print();
        }
    }

    public static void Open(string scene)
    {
        // Set before loading because LoadScene invokes the hook at once; it is assigned rather
        // than added, so opening again still leaves a single hook.
        SceneManager.sceneLoaded = Fill;
        SceneManager.LoadScene(scene);
    }

    static void Fill(string scene)
    {
        switch (scene)
        {
            case "game":
                var player = new GameObject("player");
                player.AddComponent<Rigidbody2D>();
                player.AddComponent<SpriteRenderer>();
                player.AddComponent<Player>().animator = player.AddComponent<Animator>();
                // Two argent coins and two journals share a name, and Find returns the first
                // active one, so a repeated touch by name can reach the second copy.
                foreach (var name in new[] { "goldCoin", "argentCoin", "argentCoin", "journal", "journal" })
                {
                    new GameObject(name) { tag = name }.AddComponent<Collider2D>();
                }
                Coins();
                var manager = new GameObject("manager").AddComponent<ManagerScene>();
                manager.displayText = Text("intro");
                Button("shop", manager.GoToShop);
                break;
            case "shop":
                var shop = new GameObject("shopManager").AddComponent<ShopManager>();
                shop.potion = Button("potion", shop.BuyPotion);
                shop.journal1 = Button("journal1", shop.BuyJournal1);
                shop.journal2 = Button("journal2", shop.BuyJournal2);
                Button("back", shop.GoBackToGame);
                Coins();
                break;
            case "final":
                var text = new GameObject("managerText").AddComponent<ManagerText>();
                text.displayText = Text("intro");
                // Both journal objects start inactive, so Find and Print skip them until a script
                // activates them.
                text.journal1 = new GameObject("journal1");
                text.journal1.SetActive(false);
                text.journal2 = new GameObject("journal2");
                text.journal2.SetActive(false);
                Button("potion", text.Potion);
                break;
            case "finJeu":
                new GameObject("finJeu").AddComponent<FinJeu>();
                break;
            case "Credits":
                var buttons = new GameObject("buttonManager").AddComponent<ButtonManager>();
                Button("game", () => buttons.LoadCustomScene("game"));
                break;
        }
    }

    static void Coins()
    {
        var coins = new GameObject("coins").AddComponent<CoinManager>();
        coins.goldText = Text("gold");
        coins.argentText = Text("argent");
    }

    static TextMeshProUGUI Text(string name) => new GameObject(name).AddComponent<TextMeshProUGUI>();

    /// <summary>
    /// Every button gets an Image because Print reads the Image colour of each button.
    /// </summary>
    static GameObject Button(string name, Action click)
    {
        var button = new GameObject(name);
        button.AddComponent<Button>().onClick = click;
        button.AddComponent<Image>();
        return button;
    }

    /// <summary>
    /// Plays one typed line: a key to hold, stop, frames N, wait S, touch NAME or click NAME.
    /// </summary>
    public static void Play(string line)
    {
        // Splitting into at most two parts keeps an object name with spaces whole.
        var words = line.Split(' ', 2);
        var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        switch (words[0])
        {
            case "left":
            case "right":
                // Left and right share one axis, so the later key replaces the earlier, while a
                // vertical key can be held alongside.
                Input.axes["Horizontal"] = words[0] == "left" ? -1 : 1;
                break;
            case "up":
            case "down":
                Input.axes["Vertical"] = words[0] == "down" ? -1 : 1;
                break;
            case "stop":
                Input.axes.Clear();
                break;
            case "frames":
            case "wait":
                // A wait becomes a frame count at the 0.02 s frame: wait 4.9 gives 245 frames,
                // exact in decimal, and a half frame rounds to even, so wait 2.49 gives 124.
                var frames = words[0] == "wait" ? Math.Round(decimal.Parse(words[1], CultureInfo.InvariantCulture) / (decimal)Time.deltaTime) : int.Parse(words[1]);
                for (var i = 0; i < frames; i++)
                {
                    PlayMode.Frame();
                }
                break;
            // These guarded cases come first, so the plain touch and click cases below catch only
            // a missing object, player or button.
            case "touch" when target != null && GameObject.Find("player") != null:
                // The target's collider goes to OnTriggerEnter2D on every script of the player, as
                // contact in the engine would.
                GameObject.Find("player").SendMessage("OnTriggerEnter2D", target.GetComponent<Collider2D>());
                break;
            case "click" when target?.GetComponent<Button>() != null:
                var button = target.GetComponent<Button>();
                if (button.interactable)
                {
                    button.onClick();
                }
                break;
            case "touch":
            case "click":
                Console.WriteLine("no such object here: " + line);
                break;
            default:
                Console.WriteLine("unknown line: " + line);
                break;
        }
    }

    static void Print()
    {
        Console.WriteLine("== " + SceneManager.activeScene);
        // Only active objects are listed, in creation order; a button shows whether it can be
        // pressed and its Image colour, the player its position, its animator's New Int value and
        // whether it is flipped.
        foreach (var item in SceneManager.objects.Where(o => o.activeSelf))
        {
            var text = item.GetComponent<TextMeshProUGUI>();
            var button = item.GetComponent<Button>();
            var player = item.GetComponent<Player>();
            Console.WriteLine("  " + item.name
                + (text != null ? ": \"" + text.text + "\"" : "")
                + (button != null ? (button.interactable ? ": can press, " : ": can't press, ") + item.GetComponent<Image>().color : "")
                + (player != null ? ": at " + item.GetComponent<Rigidbody2D>().position + ", anim " + player.animator.GetInteger("New Int") + (item.GetComponent<SpriteRenderer>().flipX ? ", flipped" : "") : ""));
        }
    }
}
