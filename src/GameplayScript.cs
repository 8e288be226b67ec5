/*
 * Runs one timed level. The scene starts frozen with timeScale 0 and the controls hidden, and
 * StartButtonClicked unfreezes it and shows the controls for the saved scheme. While the level
 * runs and the game is not paused, Update counts currentTime down, and at zero it fails the level
 * through ShowGameOver. Both ShowGameOver and ShowGameComplete stop the music, play a sound, set
 * the "LevelEnd" text and then chain Invoke calls that show the result dialog about three seconds
 * later and freeze time again. The static isGameStarted and isGameComplete flags are shared state
 * that Start resets.
 */
using EVP;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;



public class GameplayScript : MonoBehaviour
{
    public GameObject[] GameButtons;

    /// <summary>
    /// Statics survive scene reloads, so Start has to reset both flags each time a level loads.
    /// </summary>
    public static bool isGameStarted = false;
    public static bool isGameComplete = false;
    public Text TimeText;
    public float LevelTime;
    /// <summary>
    /// Seconds left in the level. Start sets it from LevelTime, and Update lowers it only while the
    /// level runs.
    /// </summary>
    private float currentTime = 0;
    public GameObject GameCompleteDialog;
    public GameObject GameFailDialog;
    public Text RewardText;
    public GameObject pausedialouge;
    public GameObject nitrobutton;
    public GameObject resetbutton;
    public AudioSource nitrobuttonsound;
    public GameObject checkpointparent;
    public Text objectivetext;
    public GameObject finalbanner;

    public GameObject skipbutton;

    void Awake()
    {
        // GameObject.Find only returns active objects, so "Skip" must be active when the scene
        // loads. Start then hides it.
        skipbutton= GameObject.Find("Skip");
        AdsController.instance.ShowBannerTL();
    }

	void Start ()
    {
        skipbutton.SetActive(false);
        // With timeScale 0, Time.deltaTime is 0, so the countdown and physics stay still until
        // StartButtonClicked.
        Time.timeScale = 0f;
        isGameStarted = false;
        isGameComplete = false;
        HideGameButtons();
        currentTime = LevelTime;

        
    }

    public void HideGameButtons()
    {
        foreach(GameObject button in GameButtons)
        {
            button.SetActive(false);
        }
    }

    public void ShowGameButtons()
    {
        foreach (GameObject button in GameButtons)
        {
            button.SetActive(true);
        }
        // The default scheme 2 shows GameButtons[0] and [1]. Scheme 1 shows only [2]. Scheme 3
        // hides all three and switches the vehicle to tilt. Any other value leaves every button
        // active from the loop. The array needs at least three entries.
        int controls = PlayerPrefs.GetInt("Controls", 2);
        if (controls == 2)
        {
            GameButtons[0].SetActive(true);
            GameButtons[1].SetActive(true);
            GameButtons[2].SetActive(false);
        }
        if (controls == 1)
        {
            GameButtons[2].SetActive(true);
            GameButtons[0].SetActive(false);
            GameButtons[1].SetActive(false);
        }
        if (controls == 3)
        {
            GameButtons[0].SetActive(false);
            GameButtons[1].SetActive(false);
            GameButtons[2].SetActive(false);
            FindObjectOfType<VehicleStandardInput>().SetTilt();
        }
    }
    

    void Update()
    {
        // Saves the fixed-step clock every frame, and ShowGameComplete prints it.
        PlayerPrefs.SetFloat("Time", Time.fixedTime);
        if (GameplayScript.isGameStarted && currentTime > 0 && ! PauseMenuScript.isGamePaused)
        {
                currentTime -= Time.deltaTime;
                TimeText.text = ToMinuteSeconds(currentTime);
        }else
        {
            // isGameComplete makes the failure fire only once, and it also stops an already
            // completed level from failing when the timer runs out.
            if (GameplayScript.isGameStarted && ! isGameComplete && currentTime <= 0 && !PauseMenuScript.isGamePaused)
            {
                isGameComplete = true;
                ShowGameOver();
            }
        }
     
    }

    public void ShowGameOver()
    {
        AdsController.instance.ShowIntertestial();
        isGameComplete = true;
        HideGameButtons();
        GameObject.Find("GPSound").GetComponent<AudioSource>().Stop();
         GameObject.Find("LevelFailsound").GetComponent<AudioSource>().Play();
        GameObject.Find("LevelEnd").GetComponent<Text>().text = "Level Failed . . .";
        
           

        // After 1 s, ShowAdFailed shows an interstitial and schedules ShowFailed 2 s later. These
        // are scaled-time delays.
        Invoke ("ShowAdFailed", 1);
    }

    public void ShowGameComplete()
    {
        AdsController.instance.ShowIntertestial();
        // The reward is 500 per level number, so finishing level 3 adds 1500 to UserCash.
        int level_end = PlayerPrefs.GetInt("totalLevels", 1);
        int level_current = PlayerPrefs.GetInt("CurrentLevel", 1);
        
        int coins = PlayerPrefs.GetInt("UserCash");
        coins = coins + 500 * level_current;
        RewardText.text = (500*level_current)+"";
        PlayerPrefs.SetInt("UserCash", coins);

        
        // The next level unlocks only when the highest unlocked level is finished. With
        // totalLevels 4 and CurrentLevel 4, totalLevels becomes 5. Replaying level 2 changes
        // nothing.
        if (level_current == level_end)
        {
            level_end = level_end + 1;
            PlayerPrefs.SetInt("totalLevels", level_end);
        }
        isGameComplete = true;
        HideGameButtons();
        GameObject.Find("GPSound").GetComponent<AudioSource>().Stop();
        GameObject.Find("LevelCompleteSound").GetComponent<AudioSource>().Play();
        GameObject.Find("LevelEnd").GetComponent<Text>().text = "Level Complete . . .";

        Invoke("ShowAdComplete", 1);


        print(PlayerPrefs.GetFloat("Time"));
        if (PlayerPrefs.GetInt("CurrentLevel") == 1)
        {
            // The callback adds 2000 to UserCash and refreshes the cash label on
            // BusSelectionScriptNew.instance. It never reads success.
            Social.ReportProgress(GPGSIds.achievement_level_1,100, (bool success) => {
                PlayerPrefs.SetInt("UserCash", PlayerPrefs.GetInt("UserCash")+2000);
                BusSelectionScriptNew.instance.cashText.text = " " + PlayerPrefs.GetInt("UserCash");
            });
        }

        if (PlayerPrefs.GetInt("CurrentLevel") == 15)
        {
            Social.ReportProgress(GPGSIds.achievement_game_completed, 100, (bool success) => {
                PlayerPrefs.SetInt("UserCash", PlayerPrefs.GetInt("UserCash") + 2000);
                BusSelectionScriptNew.instance.cashText.text = " " + PlayerPrefs.GetInt("UserCash");
            });
        }

        // The leaderboard score is the level number times 150, so level 15 reports 2250.
        Social.ReportScore(PlayerPrefs.GetInt("CurrentLevel") * 150, GPGSIds.leaderboard_score, (bool success) => {
        });
    }

    private void ShowAdComplete()
    {
        Invoke("ShowComplete", 2);
    }
    private void ShowAdFailed()
    {
        AdsController.instance.ShowIntertestial();
        Invoke("ShowFailed", 2);
    }
    private void ShowComplete()
    {
        GameCompleteDialog.SetActive(true);
        Time.timeScale = 0;

    }
    private void ShowFailed()
    {
        GameFailDialog.SetActive(true);
        Time.timeScale = 0;
    }

    string ToMinuteSeconds(float time)
    {
        // The time is cut to whole seconds and single-digit seconds get a leading zero, so 125.7
        // gives "2 : 05".
        int minutes = (int)time / 60; 
        int seconds = (int)time % 60;

        if(seconds < 10)
        {
            return minutes + " : 0" + seconds;
        }

        return minutes + " : " + seconds;
    }

    public void StartButtonClicked()
    {
        // Restoring timeScale to 1 lets Update's countdown and the vehicle run.
        Time.timeScale = 1f;
        isGameStarted = true;
        ShowGameButtons();
    }

    public void pausebuttonclicked()
    {
        AdsController.instance.ShowIntertestial();
        Time.timeScale = 0;
        pausedialouge.SetActive(true);
    }

    public void NitroButtonClickedDown()
    {
        // Looks up the VehicleNitro in the scene on every press and release.
        FindObjectOfType<VehicleNitro>().NitroButtonClickedDown1();
        nitrobuttonsound.Play();
    }
    public void NitroButtonClickedUp()
    {
        FindObjectOfType<VehicleNitro>().NitroButtonClickedUp1();
        nitrobuttonsound.Stop();
    }
}
