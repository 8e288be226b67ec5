// Drives the game as the host does: scenes from the example's builders, taps, frames, keys and contacts.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor's Program.Start gives every test a
/// fresh host and empty PlayerPrefs. The assembly turns off parallel runs because Host, PlayerPrefs
/// and other statics are shared.
/// </summary>
public class GameTests
{
    public GameTests() => Program.Start();

    static void Run(params string[] commands)
    {
        foreach (var command in commands)
            Program.Command(command);
    }

    /// <summary>
    /// GameObject.Find sees only objects active in the hierarchy, so this is false both for an
    /// inactive object and for one the scene lacks.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// Throws if the object is inactive or has no Text.
    /// </summary>
    static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static int Pref(string key) => PlayerPrefs.GetInt(key);
    /// <summary>
    /// Compares whole lines, so the expected text must match a log entry exactly, leading spaces
    /// included.
    /// </summary>
    static bool Logged(string line) => Host.log.Contains(line);
    static Rigidbody Bus => GameObject.Find("Bus").GetComponent<Rigidbody>();

    /// <summary>
    /// Six seconds of frames: the splash moves on to MainMenu somewhere between 4.9 and 5.9
    /// seconds, as the splash test shows.
    /// </summary>
    static void ToMenu() => Run("wait 6");

    static void ToLevels()
    {
        ToMenu();
        // Each "wait 1" gives a requested scene load time to finish; a LoadSceneAsync request
        // waits 0.75 s, which is 24 frames.
        Run("MainMenuScriptNew.PlayButtonClicked", "wait 1");
    }

    static void ToBuses(int level = 1)
    {
        ToLevels();
        // Level buttons count from 0, so level 1 taps button 0.
        Run("LevelSelectionScript.LevelButtonClicked " + (level - 1), "wait 1");
    }

    /// <summary>
    /// With start false, the test stops before the level's start button, so the level is still
    /// frozen at time scale 0.
    /// </summary>
    static void ToLevel(int level, bool start = true)
    {
        ToBuses(level);
        Run("BusSelectionScriptNew.SelectButtonClicked", "wait 1");
        if (start)
            Run("GameplayScript.StartButtonClicked");
    }

    [Fact]
    public void Splash_SpinnersTurnAndMainMenuLoadsAfterFiveSeconds()
    {
        // One second is 32 frames of 1/32 s; the spinners are expected at +100 and -100 degrees,
        // because the stub adds Rotate angles with no wrapping.
        Run("wait 1");
        Assert.Equal(100f, GameObject.Find("SpinnerClockWise").transform.eulerAngles.z);
        Assert.Equal(-100f, GameObject.Find("SpinnerAntiClockWise").transform.eulerAngles.z);
        // The 3.9 s wait runs 125 frames, about 4.9 s in all, so the scene is still the splash;
        // one more second passes the switch.
        Run("wait 3.9");
        Assert.Equal("Splash", Host.scene);
        Run("wait 1");
        Assert.Equal("MainMenu", Host.scene);
    }

    [Fact]
    public void MainMenuStart_SignsInRestoresTimeAndShowsRateDialogOnThirdStart()
    {
        // With 3 saved beforehand, the menu start is expected to show the rate dialog and to store
        // 4.
        PlayerPrefs.SetInt("ShowRateDialog", 3);
        ToMenu();
        Assert.True(Logged("Login Success") && Logged("Play Games popups at BOTTOM"));
        Assert.True(Shown("RateUsDialog") && !Shown("ExitDialog") && !Shown("MainMenuButtons"));
        Assert.Equal(4, Pref("ShowRateDialog"));
        // Starting the menu is expected to undo a time scale of zero left behind, for example by a
        // paused level.
        Time.timeScale = 0;
        Host.Load("MainMenu");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RateDialog_OnlyOnEveryThirdStartAndNeverOnceRated()
    {
        // With nothing saved, the first two menu starts show no dialog and the third does;
        // AlreadyRated 1 then keeps the dialog hidden even though the count is set to 6.
        ToMenu();
        Assert.False(Shown("RateUsDialog"));
        Host.Load("MainMenu");
        Assert.False(Shown("RateUsDialog"));
        Host.Load("MainMenu");
        Assert.True(Shown("RateUsDialog"));
        PlayerPrefs.SetInt("AlreadyRated", 1);
        PlayerPrefs.SetInt("ShowRateDialog", 6);
        Host.Load("MainMenu");
        Assert.False(Shown("RateUsDialog"));
    }

    [Fact]
    public void Play_ShowsLoadingAndAdThenLevelSelection()
    {
        Run("wait 6", "MainMenuScriptNew.PlayButtonClicked");
        // The stub AudioSource reports isPlaying from Play until Stop, so this checks only that
        // the click sound was started.
        Assert.True(Shown("Loading") && GameObject.Find("buttonclick").GetComponent<AudioSource>().isPlaying);
        Assert.True(Logged("AdMob: interstitial shown"));
        Run("wait 1");
        Assert.Equal("LevelSelection", Host.scene);
    }

    [Fact]
    public void SettingsDialog_OpensAndOkCloses()
    {
        Run("wait 6", "MainMenuScriptNew.SettingbuttonClicked");
        Assert.True(Shown("SettingDialog") && !Shown("MainMenuButtons"));
        Run("MainMenuScriptNew.SettingOkButtonClicked");
        Assert.True(!Shown("SettingDialog") && Shown("MainMenuButtons"));
    }

    [Fact]
    public void RateDialog_LaterClosesAndLikeRatesAndOpensStore()
    {
        PlayerPrefs.SetInt("ShowRateDialog", 3);
        Run("wait 6", "MainMenuScriptNew.LaterButtonClicked");
        Assert.True(!Shown("RateUsDialog") && Shown("MainMenuButtons"));
        // A missing key reads as 0, so Later is expected to save nothing.
        Assert.Equal(0, Pref("AlreadyRated"));
        Run("MainMenuScriptNew.ShowRateDialog", "MainMenuScriptNew.LikeButtonClicked");
        Assert.True(!Shown("RateUsDialog") && Shown("MainMenuButtons"));
        Assert.Equal(1, Pref("AlreadyRated"));
        Assert.True(Logged("OpenURL market://details?id=com.example.stuntgame"));
    }

    [Fact]
    public void Exit_EscapeOrQuitOpensDialog_NoGoesBack_YesQuits()
    {
        // The press command holds Escape down for exactly one frame; the exit dialog is expected
        // to come with a Unity Ads video.
        Run("wait 6", "press Escape");
        Assert.True(Shown("ExitDialog") && Logged("Unity Ads: video shown"));
        Run("MainMenuScriptNew.NoButtonClicked");
        Assert.True(!Shown("ExitDialog") && Shown("MainMenuButtons"));
        Run("MainMenuScriptNew.QuitButtonClicked");
        Assert.True(Shown("ExitDialog") && !Shown("MainMenuButtons"));
        Run("MainMenuScriptNew.YesButtonClicked");
        // Host.quit is the flag that the stub's Application.Quit sets.
        Assert.True(Host.quit);
    }

    [Fact]
    public void MoreAppsAndInHouseAd_OpenStorePages()
    {
        Run("wait 6", "MainMenuScriptNew.MoreAppsButtonClicked", "MainMenuScriptNew.inhouseADD");
        Assert.True(Logged("OpenURL market://search?q=pub:Example Studio"));
        Assert.True(Logged("OpenURL https://play.google.com/store/apps/details?id=com.example.racing"));
    }

    [Fact]
    public void AchievementsAndLeaderboard_ShowWhatWasReported()
    {
        // Completing level 1 and going home reaches the menu, whose achievement and leaderboard
        // screens print what the Play Games stub recorded: the level 1 achievement at 100 and a
        // score of 150.
        ToLevel(1);
        Run("GameplayScript.ShowGameComplete", "PauseMenuScript.HomeButtonClicked", "wait 1",
            "MainMenuScriptNew.ShowAchievement", "MainMenuScriptNew.ShowLeaderBoard");
        Assert.True(Logged("  " + GPGSIds.achievement_level_1 + " 100%"));
        Assert.True(Logged("  " + GPGSIds.leaderboard_score + " 150"));
    }

    [Fact]
    public void LevelSelectionStart_UnlocksTheFirstLevelsAndSelectsTheHighest()
    {
        // With 3 levels unlocked, the first three locks are hidden, the rest are shown and level 3
        // is selected.
        PlayerPrefs.SetInt("totalLevels", 3);
        ToLevels();
        Assert.True(Logged("Chartboost: interstitial at Default"));
        Assert.True(!Shown("Lock1") && !Shown("Lock3") && Shown("Lock4") && Shown("Lock15"));
        Assert.Equal(3, Pref("CurrentLevel"));
    }

    [Fact]
    public void LevelButton_SetsLevelShowsAdsAndLoadsBusSelection()
    {
        ToLevels();
        // Button index 4 selects level 5.
        Run("LevelSelectionScript.LevelButtonClicked 4");
        Assert.Equal(5, Pref("CurrentLevel"));
        Assert.True(Shown("Loading") && Logged("AdMob: interstitial shown"));
        Run("wait 1");
        Assert.True(Logged("Chartboost: interstitial at Level Start"));
        Assert.Equal("BusSelection", Host.scene);
    }

    [Fact]
    public void LevelSelectionBack_ShowsAdsAndLoadsMainMenu()
    {
        ToLevels();
        // Clearing the log drops the ads logged on the way here, so only the ads from the back
        // button count.
        Host.log.Clear();
        Run("LevelSelectionScript.BackButtonClicked");
        Assert.True(Shown("Loading") && Logged("AdMob: interstitial shown") && Logged("Unity Ads: video shown"));
        Run("wait 1");
        Assert.Equal("MainMenu", Host.scene);
    }

    [Fact]
    public void BusSelection_ShowsCashAndBrowsesBusesWithLocksAndPrices()
    {
        PlayerPrefs.SetInt("UserCash", 1234);
        ToBuses();
        // The cash label is expected as " 1234", with a leading space, at scene start, but as
        // "500" without one after a purchase.
        Assert.Equal(" 1234", TextOf("Cash"));
        Assert.True(Shown("Bus5") && !Shown("locked") && !Shown("Left") && Shown("Right"));
        Run("BusSelectionScriptNew.RightButtonClicked");
        // The first bus is free and unlocked; one step right shows Bus6 locked at the first price,
        // 1000.
        Assert.True(Shown("Bus6") && !Shown("Bus5") && Shown("locked") && Shown("Buy") && Shown("Left"));
        Assert.Equal("1000XP", TextOf("BusPrice"));
        Run("BusSelectionScriptNew.LeftButtonClicked");
        Assert.True(Shown("Bus5") && !Shown("locked") && !Shown("Buy"));
        Assert.Equal("", TextOf("BusPrice"));
    }

    [Fact]
    public void BusBrowsing_WrapsAtBothEndsAndHidesTheArrowThere()
    {
        ToBuses();
        // Left from the first bus wraps to the last one, priced 11000, the 11th price; right from
        // there wraps back to the first. The arrow pointing past the end that was reached is
        // hidden.
        Run("BusSelectionScriptNew.LeftButtonClicked");
        Assert.Equal("11000XP", TextOf("BusPrice"));
        Assert.True(Shown("Left") && !Shown("Right"));
        Run("BusSelectionScriptNew.RightButtonClicked");
        Assert.Equal("", TextOf("BusPrice"));
        Assert.True(!Shown("Left") && Shown("Right"));
    }

    [Fact]
    public void Buy_YesUnlocksTheBusAndTakesItsPrice()
    {
        // 1500 cash minus the 1000 price leaves 500, and the second bus is saved as Bus2Status 1.
        PlayerPrefs.SetInt("UserCash", 1500);
        ToBuses();
        Run("BusSelectionScriptNew.RightButtonClicked", "BusSelectionScriptNew.BuyButtonClicked");
        Assert.True(Shown("BuyDialog") && !Shown("Left") && !Shown("Right"));
        Run("BusSelectionScriptNew.YesButtonClickedBuyDialog");
        Assert.False(Shown("BuyDialog"));
        Assert.Equal(1, Pref("Bus2Status"));
        Assert.Equal(500, Pref("UserCash"));
        Assert.Equal("500", TextOf("Cash"));
    }

    [Fact]
    public void Buy_NoClosesAndTooLittleCashOpensTheNotEnoughDialog()
    {
        PlayerPrefs.SetInt("UserCash", 1500);
        ToBuses();
        Run("BusSelectionScriptNew.RightButtonClicked", "BusSelectionScriptNew.BuyButtonClicked", "BusSelectionScriptNew.NoButtonClickedBuyDialog");
        Assert.False(Shown("BuyDialog"));
        // After No, the next bus costs 2000, more than the 1500 held, so buying opens the
        // not-enough dialog and neither its status nor the cash changes.
        Run("BusSelectionScriptNew.RightButtonClicked", "BusSelectionScriptNew.BuyButtonClicked");
        Assert.True(Shown("NotEnoughCashDialog") && !Shown("BuyDialog"));
        Run("BusSelectionScriptNew.OkButtonNotEnoughCash");
        Assert.False(Shown("NotEnoughCashDialog"));
        Assert.Equal(0, Pref("Bus3Status"));
        Assert.Equal(1500, Pref("UserCash"));
    }

    [Fact]
    public void Select_UnlockedBusIsSavedAndItsLevelLoads()
    {
        ToBuses();
        Run("BusSelectionScriptNew.SelectButtonClicked", "wait 1");
        // The first bus is saved as SelectedBus 1, and Level1 loads because level 1 was chosen.
        Assert.Equal(1, Pref("SelectedBus"));
        Assert.Equal("Level1", Host.scene);
    }

    [Fact]
    public void Select_LockedBusGoesToBuyInstead()
    {
        // Even with 5000 cash, selecting the locked second bus opens the buy dialog, stays on this
        // scene and saves no selection.
        PlayerPrefs.SetInt("UserCash", 5000);
        ToBuses();
        Run("BusSelectionScriptNew.RightButtonClicked", "BusSelectionScriptNew.SelectButtonClicked", "wait 1");
        Assert.True(Shown("BuyDialog"));
        Assert.Equal("BusSelection", Host.scene);
        Assert.Equal(0, Pref("SelectedBus"));
    }

    [Fact]
    public void FreeCashVideo_Adds500()
    {
        PlayerPrefs.SetInt("UserCash", 100);
        ToBuses();
        // The ad stubs finish a rewarded video within the call, so the 500 reward arrives during
        // the tap: 100 + 500 = 600.
        Run("BusSelectionScriptNew.VideoButtonClicked");
        Assert.Equal(600, Pref("UserCash"));
        Assert.Equal("600", TextOf("Cash"));
    }

    [Fact]
    public void UnlockAll_UnpaidChangesNothing_PaidUnlocksEveryBus()
    {
        ToBuses();
        Run("BusSelectionScriptNew.RightButtonClicked", "BusSelectionScriptNew.unlockAllButtonClicked");
        Assert.True(!Shown("PurchaseDoneDialog") && Shown("locked") && Shown("unlockall"));
        Assert.Equal(0, Pref("Bus13Status"));
        // Store.paid is internal and reachable here through InternalsVisibleTo. Host.Reset does
        // not clear it, so finally sets it back to false for later tests.
        Billing.Store.paid = true;
        try
        {
            Run("BusSelectionScriptNew.unlockAllButtonClicked");
        }
        finally
        {
            Billing.Store.paid = false;
        }
        Assert.True(Shown("PurchaseDoneDialog"));
        Run("BusSelectionScriptNew.PurchaseOK");
        Assert.True(!Shown("PurchaseDoneDialog") && !Shown("locked") && !Shown("unlockall"));
        // A paid unlock saves status 1 for buses 2 to 13, and cash is expected to be 2000.
        for (int bus = 2; bus <= 13; bus++)
            Assert.Equal(1, Pref("Bus" + bus + "Status"));
        Assert.Equal(2000, Pref("UserCash"));
        Assert.Equal(" 2000", TextOf("Cash"));
    }

    [Fact]
    public void BusSelectionBack_LoadsLevelSelection()
    {
        ToBuses();
        Run("BusSelectionScriptNew.BackButtonClicked");
        Assert.True(Shown("Loading") && Logged("AdMob: interstitial shown"));
        Run("wait 1");
        Assert.Equal("LevelSelection", Host.scene);
    }

    [Fact]
    public void LevelStart_FrozenUntilStartThenShowsTheButtonsForControls()
    {
        ToLevel(1, false);
        Assert.True(Logged("AdMob: banner at TopLeft"));
        // The level waits frozen at time scale 0 until its start button is pressed.
        Assert.Equal(0, Time.timeScale);
        Assert.True(!Shown("LeftButton") && !Shown("NitroButton"));
        Run("GameplayScript.StartButtonClicked");
        Assert.Equal(1, Time.timeScale);
        // With no Controls saved, starting shows the left and right buttons and nitro, but not the
        // wheel.
        Assert.True(Shown("LeftButton") && Shown("RightButton") && !Shown("SteeringWheel") && Shown("NitroButton"));
    }

    [Fact]
    public void GameButtons_FollowControlsWheelAndTilt()
    {
        // Controls 1 is the steering wheel; 3 is tilt, which starting the level is expected to
        // switch on in the vehicle input.
        PlayerPrefs.SetInt("Controls", 1);
        ToLevel(1);
        Assert.True(!Shown("LeftButton") && !Shown("RightButton") && Shown("SteeringWheel"));
        PlayerPrefs.SetInt("Controls", 3);
        // istilt is a static that outlives each test, so it is cleared here before checking that
        // starting the level sets it.
        EVP.VehicleStandardInput.istilt = false;
        Run("GameplayScript.StartButtonClicked");
        Assert.True(!Shown("LeftButton") && !Shown("SteeringWheel") && Shown("NitroButton"));
        Assert.True(EVP.VehicleStandardInput.istilt);
    }

    [Fact]
    public void Countdown_ShowsTheClockAndFailsAtZero()
    {
        // Level 1 has 60 seconds: the clock shows "0 : 58" one second in and "0 : 04" 55 seconds
        // in, and the level fails once it reaches zero.
        ToLevel(1);
        Run("wait 1");
        Assert.Equal("0 : 58", TextOf("Time"));
        Run("wait 54");
        Assert.Equal("0 : 04", TextOf("Time"));
        Run("wait 5");
        Assert.Equal("Level Failed . . .", TextOf("LevelEnd"));
        Assert.True(GameObject.Find("LevelFailsound").GetComponent<AudioSource>().isPlaying);
        Assert.False(GameObject.Find("GPSound").GetComponent<AudioSource>().isPlaying);
        Assert.False(Shown("LeftButton"));
        // Three seconds after the failure, the fail dialog shows and the game freezes at time
        // scale 0.
        Run("wait 3");
        Assert.True(Shown("GameFailDialog"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Complete_PaysUnlocksNextAndReportsLevelOne()
    {
        ToLevel(1);
        Run("GameplayScript.ShowGameComplete");
        // Completing level 1 is expected to leave 2500 cash, unlock level 2 and show a reward of
        // 500.
        Assert.Equal(2500, Pref("UserCash"));
        Assert.Equal(2, Pref("totalLevels"));
        Assert.Equal("Level Complete . . .", TextOf("LevelEnd"));
        Run("wait 3");
        Assert.True(Shown("GameCompleteDialog"));
        Assert.Equal("500", TextOf("Reward"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Complete_RewardIsLevelTimes500_OnlyTheHighestUnlocks_Level15Reports()
    {
        PlayerPrefs.SetInt("totalLevels", 5);
        ToLevel(3);
        Run("GameplayScript.ShowGameComplete");
        // 1500 is 3 × 500; totalLevels stays 5 because level 3 is not the highest unlocked level.
        Assert.Equal(1500, Pref("UserCash"));
        Assert.Equal(5, Pref("totalLevels"));
        // Restarts the host in the middle of the test, clearing prefs, for the level 15 case.
        Program.Start();
        PlayerPrefs.SetInt("totalLevels", 15);
        ToLevel(15);
        Run("GameplayScript.ShowGameComplete", "PauseMenuScript.HomeButtonClicked", "wait 1",
            "MainMenuScriptNew.ShowAchievement", "MainMenuScriptNew.ShowLeaderBoard");
        // 7500 is 15 × 500, with 2000 more expected on top. Finishing the last level raises
        // totalLevels to 16 and reports the game-completed achievement and a score of 2250, but
        // not the level 1 achievement.
        Assert.Equal(7500 + 2000, Pref("UserCash"));
        Assert.Equal(16, Pref("totalLevels"));
        Assert.True(Logged("  " + GPGSIds.achievement_game_completed + " 100%") && Logged("  " + GPGSIds.leaderboard_score + " 2250"));
        Assert.False(Logged("  " + GPGSIds.achievement_level_1 + " 100%"));
    }

    [Fact]
    public void Countdown_DoesNotFailACompletedLevel()
    {
        ToLevel(1);
        // At 59.5 seconds, half a second before the 60-second limit, the level completes; the
        // following second crosses zero without turning into a failure.
        Run("wait 59.5", "GameplayScript.ShowGameComplete", "wait 1");
        Assert.Equal("Level Complete . . .", TextOf("LevelEnd"));
        Run("wait 3");
        Assert.True(Shown("GameCompleteDialog") && !Shown("GameFailDialog"));
    }

    [Fact]
    public void Nitro_PushesTheBusWhileHeld()
    {
        ToLevel(1);
        // The bus has no rotation, so its forward is (0, 0, 1) and a push shows up in velocity.z.
        // The stub Rigidbody has no drag, so after release the speed must stay exactly equal.
        Run("GameplayScript.NitroButtonClickedDown", "wait 1");
        Assert.True(Bus.velocity.z > 0);
        Assert.True(GameObject.Find("NitroSound").GetComponent<AudioSource>().isPlaying);
        Run("GameplayScript.NitroButtonClickedUp");
        float speed = Bus.velocity.z;
        Run("wait 1");
        Assert.Equal(speed, Bus.velocity.z);
        Assert.False(GameObject.Find("NitroSound").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Pause_FreezesTheClockUntilResume()
    {
        ToLevel(1);
        // Both pause buttons, the gameplay one and the pause menu's own, are checked in turn.
        foreach (var pause in new[] { "GameplayScript.pausebuttonclicked", "PauseMenuScript.PauseButtonClicked" })
        {
            Run(pause);
            string clock = TextOf("Time");
            Run("wait 2");
            Assert.True(Shown("PauseDialog"));
            // At time scale 0, deltaTime is 0 and fixedTime stops, so the clock text must not
            // change.
            Assert.Equal(0, Time.timeScale);
            Assert.Equal(clock, TextOf("Time"));
            Run("PauseMenuScript.ResumeButtonClicked", "wait 1");
            Assert.False(Shown("PauseDialog"));
            Assert.NotEqual(clock, TextOf("Time"));
        }
    }

    [Fact]
    public void ControlOptions_SetTicksButtonsTiltAndSaveControls()
    {
        ToLevel(1);
        Run("PauseMenuScript.PauseButtonClicked", "PauseMenuScript.SteeringOptionClicked");
        Assert.True(Shown("SteeringTick") && !Shown("ButtonsTick") && Shown("SteeringWheel") && !Shown("LeftButton"));
        Assert.Equal(1, Pref("Controls"));
        Run("PauseMenuScript.TiltOptionClicked");
        Assert.True(Shown("TiltTick") && !Shown("SteeringTick") && !Shown("SteeringWheel") && EVP.VehicleStandardInput.istilt);
        Assert.Equal(3, Pref("Controls"));
        Run("PauseMenuScript.ButtonsOptionClicked");
        Assert.True(Shown("ButtonsTick") && !Shown("TiltTick") && Shown("LeftButton") && Shown("RightButton"));
        Assert.False(EVP.VehicleStandardInput.istilt);
        Assert.Equal(2, Pref("Controls"));
        // The steering choice is saved in Controls, so after the restart the pause menu's tick is
        // on steering again.
        Run("PauseMenuScript.SteeringOptionClicked", "PauseMenuScript.RestartButtonClicked", "PauseMenuScript.PauseButtonClicked");
        Assert.True(Shown("SteeringTick") && !Shown("ButtonsTick"));
    }

    [Fact]
    public void RestartReloadsTheLevel_HomeLoadsMainMenu()
    {
        ToLevel(1);
        var before = Object.FindObjectOfType<GameplayScript>();
        // Restart is expected to load a fresh Level1 with a new GameplayScript within the tap; its
        // clock text is still empty.
        Run("wait 1", "PauseMenuScript.RestartButtonClicked");
        Assert.Equal("Level1", Host.scene);
        Assert.NotSame(before, Object.FindObjectOfType<GameplayScript>());
        Assert.Equal("", TextOf("Time"));
        Run("PauseMenuScript.HomeButtonClicked");
        // Home is expected to hide the banner, show a Unity Ads video and load MainMenu within the
        // tap, back at time scale 1.
        Assert.True(Logged("AdMob: banner hidden") && Logged("Unity Ads: video shown"));
        Assert.Equal("MainMenu", Host.scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Booster_PushesTheBusWhileInsideItsTrigger()
    {
        ToLevel(1);
        // enter sends OnTriggerEnter with BusBody's collider to every script on Booster; 0.1 s is
        // 4 frames.
        Run("enter Booster BusBody", "wait 0.1");
        Assert.True(Bus.velocity.z > 0);
        // After exit, the push stops and the speed holds.
        Run("exit Booster BusBody");
        float speed = Bus.velocity.z;
        Run("wait 1");
        Assert.Equal(speed, Bus.velocity.z);
    }
}
