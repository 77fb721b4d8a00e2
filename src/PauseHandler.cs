/*
 * Pause menu buttons that freeze and resume the game through Time.timeScale. Start resets the
 * scale to 1, because the value carries over scene loads and a scene entered while paused would
 * otherwise stay frozen. Pause sets the scale to 0 and shows the menu. Resume, restart and main
 * menu each show an ad, set the scale back to 1, and then hide the menu or load a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Heyzap;

public class PauseHandler : MonoBehaviour
{
	public GameObject pauseMenu;
	public AudioClip buttonClip;

	// Use this for initialization
	void Start ()
	{
        Time.timeScale = 1;
        HZIncentivizedAd.fetch();
	}

	public void OnPause()
	{
		GameObject.Find ("Canvas").GetComponent <AudioSource> ().PlayOneShot (buttonClip);
		// A scale of 0 halts deltaTime-based motion and WaitForSeconds coroutines, while UI
		// buttons still respond.
		Time.timeScale = 0;
		pauseMenu.SetActive (true);
	}

	public void OnResume()
	{
        // Resume tries the interstitial first and falls back to the incentivized ad, the reverse
        // of the restart order.
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
        }
        else
        {
            Heyzap.HZIncentivizedAd.Show();
        }
        GameObject.Find ("Canvas").GetComponent <AudioSource> ().PlayOneShot (buttonClip);
		Time.timeScale = 1;
		pauseMenu.SetActive (false);
	}
    
	public void OnRestart()
	{
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.Show();
        }
        else
        {
            Heyzap.HZInterstitialAd.Show();
        }
		GameObject.Find ("Canvas").GetComponent <AudioSource> ().PlayOneShot (buttonClip);
		Time.timeScale = 1;
		SceneManager.LoadScene ("Game");
	}

	public void OnMainMenu()
	{
        // The main-menu path skips the incentivized ad and falls back from Chartboost straight to
        // a Heyzap interstitial.
        if(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
        }
        else
        {
            Heyzap.HZInterstitialAd.Show();
        }
		GameObject.Find ("Canvas").GetComponent <AudioSource> ().PlayOneShot (buttonClip);
		Time.timeScale = 1;
		SceneManager.LoadScene ("Main Menu");
	}

}
