/*
 * Shows a text element when the scene starts and hides it again five seconds later through a
 * coroutine; GoToShop loads the scene named shop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class ManagerScene : MonoBehaviour
{
    public TextMeshProUGUI displayText;

    private void Start()
    {
        displayText.gameObject.SetActive(true);
        StartCoroutine(CacherTexte());
    }

    IEnumerator CacherTexte()
    {
        Debug.Log("Started Coroutine at timestamp : " + Time.time);
        yield return new WaitForSeconds(5);

        Debug.Log("Finished Coroutine at timestamp : " + Time.time);
        // Deactivating the GameObject hides the text along with any children it has.
        displayText.gameObject.SetActive(false);
    }

    public void GoToShop()
    {
        SceneManager.LoadScene("shop");
    }

}
