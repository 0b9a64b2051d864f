/*
 * Checks the game's scripts the way Example drives them: each test clears saved prefs and held
 * keys, opens a scene through Example.Open so it is wired as Fill wires it, plays lines and
 * asserts on objects, prefs and the active scene. Frames are 0.02 s, so waits map to exact frame
 * counts.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job: each opens a scene filled as the example fills it and plays typed lines.
/// </summary>
public class JobTests
{
    static void Open(string scene, params string[] lines)
    {
        PlayerPrefs.DeleteAll();
        // The axes are static, so a key still held when one test ends would keep moving the next
        // test's player.
        Example.Play("stop");
        Example.Open(scene);
        Play(lines);
    }

    static void Play(params string[] lines)
    {
        foreach (var line in lines)
        {
            Example.Play(line);
        }
    }

    static Player Player => GameObject.Find("player").GetComponent<Player>();

    static int Anim => Player.animator.GetInteger("New Int");

    static bool Flipped => Player.GetComponent<SpriteRenderer>().flipX;

    static (int, int, int) Saved() => (PlayerPrefs.GetInt("gold"), PlayerPrefs.GetInt("argent"), PlayerPrefs.GetInt("journalPieces"));

    [Fact]
    public void Walk()
    {
        // One 0.02 s frame holding right is expected to move the player 0.1 and set animation 2,
        // unflipped; holding left flips it.
        Open("game", "right", "frames 1");
        Assert.Equal(0.1f, Player.GetComponent<Rigidbody2D>().position.x, 4);
        Assert.Equal((2, false), (Anim, Flipped));
        Play("left", "frames 1");
        Assert.Equal((2, true), (Anim, Flipped));
        // With up held alongside right the animation is 3, so vertical wins; down alone gives 1
        // and no key gives 0.
        Play("right", "up", "frames 1");
        Assert.Equal(3, Anim);
        Play("stop", "down", "frames 1");
        Assert.Equal(1, Anim);
        Play("stop", "frames 1");
        Assert.Equal(0, Anim);
    }

    [Fact]
    public void PickUpAndKeepTheCounts()
    {
        Open("game", "frames 1", "touch goldCoin", "touch argentCoin");
        Assert.Equal((1, 1), (Player.gold, Player.argent));
        // The second argent coin is expected to turn the two argent into one more gold, leaving
        // (2, 0, 1).
        Play("touch argentCoin", "touch journal");
        Assert.Equal((2, 0, 1), (Player.gold, Player.argent, Player.journalPieces));
        Assert.Null(GameObject.Find("goldCoin"));
        Assert.Null(GameObject.Find("argentCoin"));
        Assert.NotNull(GameObject.Find("journal"));
        // Counts reach the prefs only once a frame runs, and a reloaded game scene restores them,
        // since prefs survive LoadScene.
        Play("frames 1");
        Assert.Equal((2, 0, 1), Saved());
        Example.Open("game");
        Play("frames 1");
        Assert.Equal((2, 0, 1), (Player.gold, Player.argent, Player.journalPieces));
    }

    [Fact]
    public void ShowTheCoins()
    {
        Open("shop");
        // Prefs set after opening still show once a frame runs.
        PlayerPrefs.SetInt("gold", 3);
        PlayerPrefs.SetInt("argent", 1);
        Play("frames 1");
        Assert.Equal(("3", "1"), (GameObject.Find("gold").GetComponent<TextMeshProUGUI>().text, GameObject.Find("argent").GetComponent<TextMeshProUGUI>().text));
    }

    [Fact]
    public void IntroTextGoesAfterFiveSecondsAndShopOpens()
    {
        // Timed from the first frame, the intro is still shown 4.9 s later and gone by 5.0 s.
        Open("game", "frames 1", "wait 4.9");
        Assert.NotNull(GameObject.Find("intro"));
        Play("wait 0.1");
        Assert.Null(GameObject.Find("intro"));
        Play("click shop");
        Assert.Equal("shop", SceneManager.activeScene);
    }

    [Fact]
    public void BuyTakesGoldOnceAndGreysTheButton()
    {
        Open("shop");
        PlayerPrefs.SetInt("gold", 9);
        // Nine gold buys nothing; ten buys the potion and takes all of it.
        Play("click potion");
        Assert.Equal((9, 0), (PlayerPrefs.GetInt("gold"), PlayerPrefs.GetInt("potion")));
        PlayerPrefs.SetInt("gold", 10);
        Play("click potion", "frames 1");
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("gold"), PlayerPrefs.GetInt("potion")));
        var potion = GameObject.Find("potion");
        Assert.False(potion.GetComponent<Button>().interactable);
        Assert.Equal(Color.green, potion.GetComponent<Image>().color);
        PlayerPrefs.SetInt("gold", 10);
        // The greyed button ignores the click, so the potion is not bought twice, while journal1
        // costs one gold.
        Play("click potion", "click journal1");
        Assert.Equal((9, 1), (PlayerPrefs.GetInt("gold"), PlayerPrefs.GetInt("journal1")));
    }

    [Theory]
    [InlineData(1, "game")]
    [InlineData(2, "final")]
    public void LeaveTheShop(int journalPieces, string scene)
    {
        // All three items are bought; one journal piece leads back to the game, two to the final
        // scene.
        Open("shop");
        PlayerPrefs.SetInt("potion", 1);
        PlayerPrefs.SetInt("journal1", 1);
        PlayerPrefs.SetInt("journal2", 1);
        PlayerPrefs.SetInt("journalPieces", journalPieces);
        Play("frames 1", "click back");
        Assert.Equal(scene, SceneManager.activeScene);
    }

    [Fact]
    public void EndingLeadsToCreditsAndBackToGame()
    {
        Open("final", "frames 1", "click potion");
        Assert.NotNull(GameObject.Find("journal1"));
        // Journal2 is expected 125 frames (2.5 s) after the click, the end scene 160 frames after
        // that, and the credits between 19.9 and 20.1 s later.
        Play("wait 2.48");
        Assert.Null(GameObject.Find("journal2"));
        Play("wait 0.02");
        Assert.NotNull(GameObject.Find("journal2"));
        Play("wait 3.18");
        Assert.Equal("final", SceneManager.activeScene);
        Play("wait 0.02");
        Assert.Equal("finJeu", SceneManager.activeScene);
        Play("wait 19.9");
        Assert.Equal("finJeu", SceneManager.activeScene);
        Play("wait 0.2");
        Assert.Equal("Credits", SceneManager.activeScene);
        Play("click game");
        Assert.Equal("game", SceneManager.activeScene);
    }
}
