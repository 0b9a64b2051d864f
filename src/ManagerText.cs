/*
 * Shows an intro text for five seconds and hides it again. When Potion is called, it runs a timed
 * sequence: journal1 appears, journal2 follows 2.5 seconds later, and 3.2 seconds after that the
 * finJeu scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using TMPro;
using UnityEngine.SceneManagement;

public class ManagerText : MonoBehaviour
{
    public TextMeshProUGUI displayText;
    public GameObject journal1;
    public GameObject journal2;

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
        displayText.gameObject.SetActive(false);
    }


    IEnumerator Journaux()
    {
        Debug.Log("Started Coroutine at timestamp : " + Time.time);
        journal1.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        journal2.SetActive(true);
        Debug.Log("Finished Coroutine at timestamp : " + Time.time);


        yield return new WaitForSeconds(3.2f);
        
        
        SceneManager.LoadScene("finJeu");
        yield return new WaitForSeconds(20);

        SceneManager.LoadScene("Credits");

    }


    /// <summary>
    /// Potion only starts the sequence, so each call starts another independent run of it.
    /// </summary>
    public void Potion()
    {
        StartCoroutine(Journaux());
    }
}
