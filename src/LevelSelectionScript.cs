/*
 * Shows the level map. It unlocks as many of the first 15 levels as the saved totalLevels count
 * and stores the chosen level as CurrentLevel before loading bus selection asynchronously. The
 * back button returns to the main menu the same way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class LevelSelectionScript : MonoBehaviour {

    GameObject[] locks;
    public GameObject loading;

    int selectedLevel = 0;
    void Start ()
    {
        AdsController.instance.ShowChartBoost();
        Time.timeScale = 1;
        locks = new GameObject[15];
       
        int totalLevels = PlayerPrefs.GetInt("totalLevels", 1);
        // CurrentLevel defaults to the highest unlocked level, so totalLevels 4 makes it 4.
        selectedLevel = totalLevels - 1;
        PlayerPrefs.SetInt("CurrentLevel", selectedLevel + 1);
        GameObject locksParent = GameObject.Find("Locks");
        for (int i = 0; i < locks.Length; i++)
        {
            // "Locks" must have at least 15 children, one lock overlay per level in order.
            locks[i] = locksParent.transform.GetChild(i).gameObject;
        }

        for (int i = 0; i < locks.Length; i++)
            locks[i].SetActive(true);
        // The locks.Length bound stops a totalLevels above 15 from indexing past the array.
        for (int i = 0; i < totalLevels && i < locks.Length; i++)
            locks[i].SetActive(false);
       

    }

    public void LevelButtonClicked(int level)
    {
        AdsController.instance.ShowIntertestial();
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
       
        // Buttons pass a 0-based index and CurrentLevel is 1-based, so button 0 means level 1.
        PlayerPrefs.SetInt("CurrentLevel",(level+1));
        Invoke("ShowAd", 0.5f);
        loading.SetActive(true);
        StartCoroutine(MovetoBus() );
    }

    void ShowAd()
    {
        print("Chartboost Called");
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.LevelStart);
    }

    IEnumerator MovetoBus()
    {
        SceneManager.LoadSceneAsync("BusSelection");
        yield return null;
    }
    public void SelectButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
    }
    public void BackButtonClicked()
    {
        AdsController.instance.ShowIntertestial();
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        loading.SetActive(true);
        StartCoroutine(BacktoMain());
    }
    IEnumerator BacktoMain()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        SceneManager.LoadSceneAsync("MainMenu");
        yield return null;
    }
}
