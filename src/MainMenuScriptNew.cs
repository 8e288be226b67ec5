/*
 * Main menu. Start activates Google Play Games and signs in, sets timeScale back to 1 and shows a
 * rate prompt every third launch until the player has rated. Buttons show one dialog at a time and
 * hide the MainMenuButtons panel while it is open. Other buttons load the level selection scene
 * asynchronously, open store pages or show the achievements and leaderboard screens.
 */
using GooglePlayGames;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;


public class MainMenuScriptNew : MonoBehaviour {

    public GameObject MainMenuButtons;
    public GameObject RateUsDialog;
    public GameObject ExitDialog;
    public GameObject SettingDialouge;
    public GameObject loading;

    // Use this for initialization
    void Start () {

        
        GooglePlayGames.PlayGamesPlatform.Activate();
        // Sign-in runs asynchronously. Only on success are the Play Games popups moved to the
        // bottom of the screen.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("Login Success");
                ((PlayGamesPlatform)Social.Active).SetGravityForPopups(GooglePlayGames.BasicApi.Gravity.BOTTOM);
            }
            else
            {
                Debug.Log("Login Failed");
            }
        });
        // GameplayScript leaves timeScale at 0 when its result dialogs open, so the menu restores
        // it here.
        Time.timeScale = 1;
        RateUsDialog.SetActive(false);
        ExitDialog.SetActive(false);
        MainMenuButtons.SetActive(true);
        // The counter starts at 1 and is checked before it is incremented, so the prompt appears
        // on launches 3, 6, 9 and so on. Setting AlreadyRated to 1 stops it for good.
        int show_rate_dialog = PlayerPrefs.GetInt("ShowRateDialog", 1);
        int already_rated = PlayerPrefs.GetInt("AlreadyRated");
        if(already_rated == 0 && show_rate_dialog % 3 == 0)
        {
            ShowRateDialog();
        }
        show_rate_dialog++;
        PlayerPrefs.SetInt("ShowRateDialog", show_rate_dialog);
    }

    public void PlayButtonClicked()
    {
        loading.SetActive(true);
        StartCoroutine(MovetoLevels());
    }

    IEnumerator MovetoLevels()
    {
        AdsController.instance.ShowIntertestial();
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        
        // The load runs asynchronously. The coroutine only starts it and yields one frame while
        // the loading panel stays visible.
        SceneManager.LoadSceneAsync("LevelSelection");
        yield return null;
    }

    // Update is called once per frame
    void Update () {
        // On Android the back button arrives as KeyCode.Escape, so back opens the exit
        // confirmation.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            ShowExitDialog();
        }
	}

    public void ShowRateDialog()
    {
      
            RateUsDialog.SetActive(true);
            MainMenuButtons.SetActive(false);
        
    }

    public void SettingbuttonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        SettingDialouge.SetActive(true);
        MainMenuButtons.SetActive(false);
    }
    public void SettingOkButtonClicked()
    {
        SettingDialouge.SetActive(false);
        MainMenuButtons.SetActive(true);
    }

    public void LikeButtonClicked()
    {
        // Saving this flag stops Start from ever showing the rate prompt again.
        PlayerPrefs.SetInt("AlreadyRated", 1);
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        RateUsDialog.SetActive(false);
        MainMenuButtons.SetActive(true);
        Application.OpenURL("market://details?id=com.example.stuntgame");
    }

    public void LaterButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        RateUsDialog.SetActive(false);
        MainMenuButtons.SetActive(true);
    }

    public void ShowExitDialog()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // Every path to the exit dialog first calls ShowUnityAds on the ads controller.
        AdsController.instance.ShowUnityAds();
         MainMenuButtons.SetActive(false);
        ExitDialog.SetActive(true);
    }

    public void YesButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.Quit();
    }

    public void NoButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        MainMenuButtons.SetActive(true);
        ExitDialog.SetActive(false);
    }

    public void QuitButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // Quit goes through the same exit confirmation as the back key.
        ShowExitDialog();
    }
    public void MoreAppsButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Application.OpenURL("market://search?q=pub:Example Studio");
    }

    public void inhouseADD()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racing");
    }
    public void ShowAchievement()
    {
        Debug.Log("Achievements");
        Social.ShowAchievementsUI();
    }
    public void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }
}
