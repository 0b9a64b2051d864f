/*
 * Runs the shop through PlayerPrefs. Each buy method spends stored gold and sets an ownership
 * flag. Update reads the flags back every frame, then disables and colours green the matching
 * button. GoBackToGame uses those values to choose between the final scene and the game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopManager : MonoBehaviour
{
    public GameObject potion;
    
    public GameObject journal1;


    public GameObject journal2;


    public int hasPotion;
    public int hasJournal1;
    public int hasJournal2;

    public int journalPieces; 

    public void BuyPotion()
    {

        // A missing key reads as 0, so a player with no saved gold cannot buy anything.
        int gold = PlayerPrefs.GetInt("gold");

        // The potion costs 10 gold; with 12 stored, gold drops to 2 and the potion flag is set.
        if(gold >= 10)
        {
            PlayerPrefs.SetInt("gold", gold - 10);
            PlayerPrefs.SetInt("potion", 1);
        }
    }

    public void BuyJournal1()
    {

        int gold = PlayerPrefs.GetInt("gold");

        if (gold >= 1)
        {
            PlayerPrefs.SetInt("gold", gold - 1);
            PlayerPrefs.SetInt("journal1", 1);
        }
    }

    public void BuyJournal2()
    {

        int gold = PlayerPrefs.GetInt("gold");

        if (gold >= 1)
        {
            PlayerPrefs.SetInt("gold", gold - 1);
            PlayerPrefs.SetInt("journal2", 1);
        }
    }

    public void Update()
    {
        hasPotion = PlayerPrefs.GetInt("potion");
        hasJournal1 = PlayerPrefs.GetInt("journal1");
        hasJournal2 = PlayerPrefs.GetInt("journal2");
        journalPieces = PlayerPrefs.GetInt("journalPieces");

        if (hasPotion == 1)
        {
            
            potion.GetComponent<Button>().interactable = false;

            potion.GetComponent<Image>().color = Color.green;


        }

        if (hasJournal1 == 1)
        {

            journal1.GetComponent<Button>().interactable = false;

            journal1.GetComponent<Image>().color = Color.green;


        }

        if (hasJournal2 == 1)
        {

            journal2.GetComponent<Button>().interactable = false;

            journal2.GetComponent<Image>().color = Color.green;


        }

    }

    public void GoBackToGame()
    {
        // Uses the values Update last read: all three items plus at least 2 journal pieces lead to
        // final, otherwise back to game.
        if (hasPotion >= 1 && hasJournal1 >= 1 && hasJournal2 >= 1 && journalPieces >= 2)
        {
            SceneManager.LoadScene("final");
        }
        else
        {
            SceneManager.LoadScene("game");
        }
    }
}
