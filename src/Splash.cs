/*
 * Waits five seconds after the object starts, then begins loading the MainMenu scene
 * asynchronously.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        StartCoroutine(loadMainMenu());
	}

    IEnumerator loadMainMenu()
    {
        // WaitForSeconds uses scaled time, so a timeScale of zero holds the splash indefinitely.
        yield return new WaitForSeconds(5);
        SceneManager.LoadSceneAsync("MainMenu");
        StopCoroutine(loadMainMenu());
    }
}
