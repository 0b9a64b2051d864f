/*
 * Waits twenty seconds after the scene starts, then loads the Credits scene, logging the time
 * before and after the wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FinJeu : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(ChangerScene());
    }

    IEnumerator ChangerScene()
    {
        Debug.Log("Started Coroutine at timestamp : " + Time.time);
        yield return new WaitForSeconds(20);

        SceneManager.LoadScene("Credits");
        Debug.Log("Finished Coroutine at timestamp : " + Time.time);
    }
}
