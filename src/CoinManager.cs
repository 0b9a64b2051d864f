/*
 * Shows the player's gold and argent counts in two text fields. Both are read from PlayerPrefs
 * every frame, so values written elsewhere under the same keys appear on screen at once, and a
 * missing key shows as 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using TMPro;

public class CoinManager : MonoBehaviour
{
    public TextMeshProUGUI argentText;
    public TextMeshProUGUI goldText;

    public int gold;
    public int argent;

    void Start()
    {
        if (PlayerPrefs.HasKey("gold"))
        {
            gold = PlayerPrefs.GetInt("gold");
        }
        else
        {
            gold = 0;
        }

        if (PlayerPrefs.HasKey("argent"))
        {
            argent = PlayerPrefs.GetInt("argent");
        }
        else
        {
            argent = 0;
        }
    }

    void Update()
    {
        if (PlayerPrefs.HasKey("gold"))
        {
            gold = PlayerPrefs.GetInt("gold");
        }
        else
        {
            gold = 0;
        }

        if (PlayerPrefs.HasKey("argent"))
        {
            argent = PlayerPrefs.GetInt("argent");
        }
        else
        {
            argent = 0;
        }

        // Start loads the same values, but only Update writes them into the text fields.
        argentText.text = argent.ToString();
        goldText.text = gold.ToString();
    }
}
