/*
 * Drives a vehicle selection screen in which index currentBus (1 to 12) picks which of the Bus5 to
 * Bus16 models is shown, always index plus four. Ownership and money live in PlayerPrefs:
 * "BusNStatus" set to 1 marks a bought model, and "UserCash" holds the balance that cashText
 * mirrors. The arrow handlers change the index and then call BusStatus, which shows the lock, buy
 * button and price or hides them. Buying opens a dialog that disables the arrows, and its Yes, No
 * and OK handlers close it. Selecting an owned model saves "SelectedBus" and loads the scene for
 * "CurrentLevel".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class BusSelectionScriptNew : MonoBehaviour
{

	public GameObject loading;
	public Text cashText;
	public GameObject BuyButton, Locked;
	/// <summary>
	/// Indexed by currentBus minus 2, because bus 1 is always free: bus 2 costs busPrices[0], bus
	/// 13 would need busPrices[11].
	/// </summary>
	public int[] busPrices;
	public Text BusPriceText;
	public GameObject BuyDialog, NotEnoughCashDialog;
    public GameObject leftButton, rightButton,VideoButton;
	public GameObject Bus5, Bus6, Bus7, Bus8, Bus9, Bus10, Bus11,Bus12, Bus13,Bus14,Bus15,Bus16;


	public GameObject PurchaseDoneDial;

	int videoProvider;

	public GameObject RewardedSucced ;
	public GameObject RewardedFail;
	/// <summary>
	/// Set in Start rather than Awake, so it is null for any caller that runs before this object's
	/// first frame.
	/// </summary>
	public static BusSelectionScriptNew instance;

	void Awake()
	{
		// GetInt returns 0 when "UserCash" has never been saved, so a first launch shows " 0".
		cashText.text = " " + PlayerPrefs.GetInt("UserCash");
	}

	void Start()
	{
		instance = this;
		// The screen always opens on index 1 and Bus5, whatever "SelectedBus" holds from earlier
		// visits.
		currentBus = 1;
		// Resets the time scale to normal speed, in case the previous scene left the game paused.
		Time.timeScale = 1;
		HideAllBuses();
		Bus5.SetActive(true);
	}




	public GameObject unlockAll;

	public void unlockAllButtonClicked()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		// The lambda runs when the store reports the result, and only a paid result opens the
		// confirmation dialog; the unlock itself happens later in PurchaseOK.
		Billing.Store.Purchase("unlockall", (bool paid) =>
		{
			if (paid)
				PurchaseDoneDial.SetActive(true);
		});
	}
	   

	/// <summary>
	/// Marks bus statuses 2 to 13 as owned in PlayerPrefs; bus 1 needs no key because BusStatus and
	/// SelectButtonClicked treat it as free.
	/// </summary>
	public void UnLockEveryThing()
	{
        PlayerPrefs.SetInt("Bus2Status", 1);
        PlayerPrefs.SetInt("Bus3Status", 1);
        PlayerPrefs.SetInt("Bus4Status", 1);
        PlayerPrefs.SetInt("Bus5Status", 1);
        PlayerPrefs.SetInt("Bus6Status", 1);
        PlayerPrefs.SetInt("Bus7Status", 1);
        PlayerPrefs.SetInt("Bus8Status", 1);
        PlayerPrefs.SetInt("Bus9Status", 1);
        PlayerPrefs.SetInt("Bus10Status", 1);
        PlayerPrefs.SetInt("Bus11Status", 1);
        PlayerPrefs.SetInt("Bus12Status", 1);
        PlayerPrefs.SetInt("Bus13Status", 1);
        // The 2000 cash bonus sits inside this callback, so it is granted only when the callback
        // fires, and the callback ignores its success flag.
        Social.ReportProgress(GPGSIds.achievement_cars_unlocked, 100, (bool success) =>
        {
            PlayerPrefs.SetInt("UserCash", PlayerPrefs.GetInt("UserCash") + 2000);
            cashText.text = " " + PlayerPrefs.GetInt("UserCash");
        });

        // Re-evaluates the model now on screen so its lock and price disappear at once.
        BusStatus(currentBus);
        if (unlockAll)
            unlockAll.SetActive(false);
        else if (unlockAll != null)
            GameObject.Find("unlockall").SetActive(false);
    }

    /// <summary>
    /// Called from the purchase confirmation dialog, so the unlock and its cash bonus follow the
    /// player's acknowledgment of a paid purchase.
    /// </summary>
    public void PurchaseOK()
	{
		UnLockEveryThing();

		PurchaseDoneDial.SetActive(false);
	}

	int currentBus;


	void Update()
	{
		// While the buy or not-enough-cash dialog is open, the per-frame arrow logic is skipped,
		// so the arrows hidden by HideLockedButtons stay hidden until a dialog handler restores
		// them.
		if (BuyDialog.activeSelf || NotEnoughCashDialog.activeSelf)
			return;
		if (currentBus == 1)
			leftButton.SetActive(false);
		else
			leftButton.SetActive(true);

		if(currentBus==4)
		{
			rightButton.SetActive (true);
		}
		else
			rightButton.SetActive (false);
		
		if(currentBus==5)
		{
			leftButton.SetActive (true);
		}
		else
			rightButton.SetActive (false);
		
		if(currentBus==6)
		{
			leftButton.SetActive (true);
		}
		else
			rightButton.SetActive (false);
		
		if(currentBus==7)
		{
			leftButton.SetActive (true);
		}
		else
			rightButton.SetActive (false);
		
		if(currentBus==8)
		{
			leftButton.SetActive (true);
		}
		else
			rightButton.SetActive (false);
		
		if(currentBus==9)
		{
			leftButton.SetActive (true);
		}
		else
			rightButton.SetActive (false);
		
		if(currentBus==10)
		{
			leftButton.SetActive (true);
		}
		else
			rightButton.SetActive (false);
		
		if(currentBus==11)
		{
			leftButton.SetActive (true);
		}
		else
			rightButton.SetActive (false);
		
		if(currentBus==12)
		{
			leftButton.SetActive (true);
		}
		else
			rightButton.SetActive (true);
        if (Advertisement.IsReady())
        {
            VideoButton.SetActive(true);
        }
        else
        VideoButton.SetActive(true);
    }

    public void BackButtonClicked()
    {
        AdsController.instance.ShowIntertestial();
        loading.SetActive(true);
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        StartCoroutine(MoveBack());
    }

    /// <summary>
    /// LoadSceneAsync starts the load in the background; the coroutine only yields one frame and
    /// does not wait for the load to finish.
    /// </summary>
    IEnumerator MoveBack()
    {
        SceneManager.LoadSceneAsync("LevelSelection");
        yield return null;
    }

    public void LeftButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // Each branch shows the model one step below the current index before the index changes,
        // e.g. at index 3 it shows Bus6 and the index becomes 2; index 1 has no branch and wraps
        // to 12.
        if (currentBus == 1)
        {

        }
        else if (currentBus == 2)
        {
            HideAllBuses();
            Bus5.SetActive(true);
        }
        else if (currentBus == 3)
        {
            HideAllBuses();
            Bus6.SetActive(true);
        }
        else if (currentBus == 4)
        {
            HideAllBuses();
            Bus7.SetActive(true);
        }
        else if (currentBus == 5)
        {
            HideAllBuses();
            Bus8.SetActive(true);
        }
        else if (currentBus == 6)
        {
            HideAllBuses();
            Bus9.SetActive(true);
        }
        else if (currentBus == 7)
        {
            HideAllBuses();
            Bus10.SetActive(true);
        }
        else if (currentBus == 8)
        {
            HideAllBuses();
            Bus11.SetActive(true);
        }
        else if (currentBus == 9)
        {
            HideAllBuses();
            Bus12.SetActive(true);
        }
        else if (currentBus == 10)
        {
            HideAllBuses();
            Bus13.SetActive(true);
        }
        else if (currentBus == 11)
        {
            HideAllBuses();
            Bus14.SetActive(true);
        }
        else if (currentBus == 12)
        {
            HideAllBuses();
            Bus15.SetActive(true);
        }
        if (currentBus == 1)
        {
            currentBus = 12;
        }
        else
        {
            currentBus--;
        }
        BusStatus(currentBus);
    }
    /// <summary>
    /// Every model is switched off before one is switched on, so exactly one is visible after each
    /// arrow press.
    /// </summary>
    void HideAllBuses()
    {
        Bus5.SetActive(false);
        Bus6.SetActive(false);
        Bus7.SetActive(false);
        Bus8.SetActive(false);
        Bus9.SetActive(false);
        Bus10.SetActive(false);
        Bus11.SetActive(false);
        Bus12.SetActive(false);
        Bus13.SetActive(false);
        Bus14.SetActive(false);
        Bus15.SetActive(false);
        Bus16.SetActive(false);

    }
    public void RightButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // Mirrors LeftButtonClicked: at index 1 Bus6 is shown and the index becomes 2; at 11 Bus16
        // is shown and the index becomes 12; index 12 has no branch and wraps to 1.
        if (currentBus == 1)
        {
            HideAllBuses();
            Bus6.SetActive(true);
        }
        else if (currentBus == 2)
        {
            HideAllBuses();
            Bus7.SetActive(true);
        }
        else if (currentBus == 3)
        {
            HideAllBuses();
            Bus8.SetActive(true);
        }
        else if (currentBus == 4)
        {
            HideAllBuses();
            Bus9.SetActive(true);
        }
        else if (currentBus == 5)
        {
            HideAllBuses();
            Bus10.SetActive(true);
        }
        else if (currentBus == 6)
        {
            HideAllBuses();
            Bus11.SetActive(true);
        }
        else if (currentBus == 7)
        {
            HideAllBuses();
            Bus12.SetActive(true);
        }
        else if (currentBus == 8)
        {
            HideAllBuses();
            Bus13.SetActive(true);
        }
        else if (currentBus == 9)
        {
            HideAllBuses();
            Bus14.SetActive(true);
        }
        else if (currentBus == 10)
        {
            HideAllBuses();
            Bus15.SetActive(true);
        }
        else if (currentBus == 11)
        {
            HideAllBuses();
            Bus16.SetActive(true);
        }
        if (currentBus == 12)
        {
            currentBus = 1;
        }
        else
        {
            currentBus++;
        }
        BusStatus(currentBus);
    }

    /// <summary>
    /// Marks statuses 1 to 6 as owned; nothing in this class calls it.
    /// </summary>
    void Cheat()
    {
        for (int i = 1; i <= 6; i++)
        {
            PlayerPrefs.SetInt("Bus" + i + "Status", 1);
        }
    }

    /// <summary>
    /// Looks up ownership for one index and toggles the lock UI to match; a status other than 0 or
    /// 1 changes nothing.
    /// </summary>
    void BusStatus(int busNumber)
    {
        if (busNumber != 1)
        {
            // A missing key reads as 0, so any model never bought counts as locked.
            int busStatus = PlayerPrefs.GetInt("Bus" + busNumber + "Status");

            if (busStatus == 0)
            {
                Locked.SetActive(true);
                BuyButton.SetActive(true);
                // For busNumber 4 the label reads busPrices[2] followed by "XP".
                BusPriceText.text = busPrices[busNumber - 2] + "XP";
            }
            else if (busStatus == 1)
            {
                HideLockAndResetPriceAfterInApp();
            }
        }
        else if (busNumber == 1)
        {
            HideLockAndResetPriceAfterInApp();
        }
    }


    void HideLockAndResetPriceAfterInApp()
    {
        if (Locked)
            Locked.SetActive(false);
        else if (Locked != null)
            GameObject.Find("locked").SetActive(false);

        if (BuyButton)
            BuyButton.SetActive(false);
        else if (BuyButton != null)
            GameObject.Find("Buy").SetActive(false);

        if (BusPriceText)
            BusPriceText.text = string.Empty;
        else if (BusPriceText != null)
            GameObject.Find("BusPrice").GetComponent<Text>().text = string.Empty;

    }

    public void BuyButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        int cash = PlayerPrefs.GetInt("UserCash");

        // Compares the balance with the current model's price; e.g. cash 1500 against a price of
        // 2000 opens NotEnoughCashDialog. Either way the lock, buy button and arrows are hidden
        // while the dialog is up.
        if (cash >= busPrices[currentBus - 2])
        {
            BuyDialog.SetActive(true);
            HideLockedButtons();
        }
        else
        {
            NotEnoughCashDialog.SetActive(true);
            HideLockedButtons();
        }
    }



    /// <summary>
    /// Pairs with ShowLockedButtons; every dialog-opening path calls this one, and the OK and No
    /// handlers call its counterpart to undo it.
    /// </summary>
    void HideLockedButtons()
    {
        BuyButton.SetActive(false);
        Locked.SetActive(false);
        leftButton.SetActive(false);
        rightButton.SetActive(false);
    }

    void ShowLockedButtons()
    {
        BuyButton.SetActive(true);
        Locked.SetActive(true);
        leftButton.SetActive(true);
        rightButton.SetActive(true);
    }

    public void OkButtonNotEnoughCash()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        NotEnoughCashDialog.SetActive(false);
        ShowLockedButtons();
    }

    public void NoButtonClickedBuyDialog()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        BuyDialog.SetActive(false);
        ShowLockedButtons();

    }

    /// <summary>
    /// Commits the purchase: the status becomes 1 and the price is subtracted, e.g. 3000 minus a
    /// price of 1200 saves and shows 1800. Locked and BuyButton stay hidden from HideLockedButtons,
    /// so the screen looks unlocked without calling BusStatus.
    /// </summary>
    public void YesButtonClickedBuyDialog()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        BuyDialog.SetActive(false);
        leftButton.SetActive(true);
        rightButton.SetActive(true);
        PlayerPrefs.SetInt("Bus" + currentBus + "Status", 1);
        int cash = PlayerPrefs.GetInt("UserCash");
        // No floor is applied here; BuyButtonClicked has already checked that the balance covers
        // the price before this dialog could open.
        cash -= busPrices[currentBus - 2];
        PlayerPrefs.SetInt("UserCash", cash);
        cashText.text = "" + cash;

    }

    public void nextButtonClicked()
    {

    }

	public void giveReward()
	{
        // Adds 500 to the saved balance and re-reads it for the label, the same amount
        // HandleShowResult grants for a finished Unity ad.
        PlayerPrefs.SetInt("UserCash", PlayerPrefs.GetInt("UserCash") + 500);
        cashText.text = "" + PlayerPrefs.GetInt("UserCash");

    }

    public void SelectButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        int busStatus = PlayerPrefs.GetInt("Bus" + currentBus + "Status");
        // Index 1 is playable without a status key; any other locked model falls through to the
        // buy flow instead of loading.
        if (busStatus == 1 || currentBus == 1)
        {
            PlayerPrefs.SetInt("SelectedBus", currentBus);
            loading.SetActive(true);
            // Invoke finds the method by its string name, so renaming ShowAd breaks this call
            // without a compile error; the half-second delay lets the loading overlay appear
            // first.
            Invoke("ShowAd", 0.5f);
            StartCoroutine(LoadLevel());
        }
        else
        {
            BuyButtonClicked();
        }
    }

    void ShowAd()
    {
        AdsController.instance.ShowIntertestial();
    }

    IEnumerator LoadLevel()
    {

        int currentlevel = PlayerPrefs.GetInt("CurrentLevel");
        // The scene name is built from the saved level number, e.g. CurrentLevel 3 loads "Level3",
        // so a scene with that exact name must exist in the build.
        SceneManager.LoadSceneAsync("Level" + currentlevel);
        yield return null;
    }


    public void VideoButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Debug.Log("Free cash working");
        // The integer overload excludes the upper bound, so videoProvider is only ever 1 or 2,
        // picking one of the two ad providers.
        videoProvider = Random.Range(1, 3);
        if(videoProvider == 1)
        {
            UnityAdsHelper.instance.ShowRewardedAd();
        }
        if(videoProvider == 2)
        {
            AdmobScript.instance.ShowVideo();
        }
    }

    /// <summary>
    /// Only a Finished result pays out 500 cash; Skipped and Failed just log and change nothing.
    /// </summary>
    private void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                int coinsCollected = PlayerPrefs.GetInt("UserCash");
                coinsCollected += 500;
                PlayerPrefs.SetInt("UserCash", coinsCollected);
                cashText.text = "" + coinsCollected;
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");

                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
