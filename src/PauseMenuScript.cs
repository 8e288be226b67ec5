/*
 * Drives an in-game pause dialog and a three-way control picker: steering, on-screen buttons and
 * tilt. Start reads the saved "Controls" preference (default 2) and shows the matching tick. Each
 * option handler swaps the ticks and input widgets, then saves its own code: 1 for steering, 2 for
 * buttons, 3 for tilt. Pausing sets Time.timeScale to 0, and resume, restart and home each set it
 * back to 1.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour {

	public GameObject PauseDialog;
	/// <summary>
	/// Public and static, so any script can read the pause state; Start sets it back to false.
	/// </summary>
	public static bool isGamePaused;
	public GameObject buttonsTick;
	public GameObject steeringTick;
	public GameObject TiltTick;
	public GameObject LeftButton;
	public GameObject RightButton;
	public GameObject buttonopotionimage;
	public GameObject steeringoptionimage;
	public GameObject Tiltoptionimage;
	public GameObject Steering;
	bool isplayeractive;
	void Start () {
	isGamePaused =false;
		
		// A stored value other than 1, 2 or 3 matches no branch and leaves the ticks as they are
		// in the scene.
		if(PlayerPrefs.GetInt("Controls",2)==1){
			steeringTick.SetActive(true);
			buttonsTick.SetActive(false);
			TiltTick.SetActive(false);
			
		}
		
		if(PlayerPrefs.GetInt("Controls",2)==2){
			steeringTick.SetActive(false);
			buttonsTick.SetActive(true);
			TiltTick.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Controls",2)==3){
			steeringTick.SetActive(false);
			buttonsTick.SetActive(false);
			TiltTick.SetActive(true);
		}
	}
	
	
	public void ButtonsOptionClicked(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		steeringTick.SetActive(false);
		buttonsTick.SetActive(true);
		TiltTick.SetActive(false);
		
		Steering.SetActive(false);
		// Only the tilt option calls SetTilt; buttons and steering just clear this static flag.
		EVP.VehicleStandardInput.istilt =  false;
		LeftButton.SetActive(true);
		RightButton.SetActive(true);
		PlayerPrefs.SetInt("Controls",2);
	}
	
	public void SteeringOptionClicked(){
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		steeringTick.SetActive(true);
		buttonsTick.SetActive(false);
		TiltTick.SetActive(false);
		Steering.SetActive(true);
		EVP.VehicleStandardInput.istilt =  false;
		LeftButton.SetActive(false);
		RightButton.SetActive(false);
		PlayerPrefs.SetInt("Controls",1);
	}
	
	public void TiltOptionClicked(){
		
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		steeringTick.SetActive(false);
		buttonsTick.SetActive(false);
		TiltTick.SetActive(true);
		Steering.SetActive(false);
		// The scene is searched when the button is clicked, so a VehicleStandardInput must exist
		// by then.
		FindObjectOfType<EVP.VehicleStandardInput> ().SetTilt ();
		LeftButton.SetActive(false);
		RightButton.SetActive(false);
		PlayerPrefs.SetInt("Controls",3);
	}
	
	
	public void ShowPauseDailog(){
		PauseDialog.SetActive(true);
		// With timeScale at 0, motion scaled by Time.deltaTime stops while the dialog is open.
		Time.timeScale = 0f;
		
		
	}
	public void HidePauseDialog(){

		PauseDialog.SetActive(false);
		Time.timeScale = 1f;
	}
	public void PauseButtonClicked(){

		AdsController.instance.ShowIntertestial ();
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		isGamePaused = true;
		
		ShowPauseDailog();
	}
	
	public void ResumeButtonClicked(){
		Time.timeScale =1f;
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		isGamePaused = false;
		HidePauseDialog();
		
	}
	
	public void RestartButtonClicked(){
		AdsController.instance.ShowIntertestial ();
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		isGamePaused = false;
		// timeScale carries over across scene loads, so it is reset first or the reloaded level
		// would stay frozen.
		Time.timeScale =1f;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void HomeButtonClicked(){
		AdmobScript.instance.HideBannerView ();
		AdsController.instance.ShowUnityAds ();
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		isGamePaused = false;
		Time.timeScale =1f;
		Application.LoadLevel("MainMenu");
	}
	public void playerisactive(){
	}
}
