/*
 * Button handlers for the game-over screen. Restart and main menu first show an ad, in this order:
 * a Chartboost interstitial (main menu only), then a Heyzap incentivized ad if one is loaded,
 * otherwise a Heyzap interstitial. Every button plays the click on the "Canvas" AudioSource before
 * loading a scene or quitting. Start prefetches the incentivized ad so IsAvailable can be true by
 * the time a button is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Heyzap;

public class GameOverHandler : MonoBehaviour
{
	public GameObject gameOver;
	public AudioClip buttonClip;

	// Use this for initialization
	void Start ()
	{
        HZIncentivizedAd.fetch();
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
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        SceneManager.LoadScene("Game");
    }


	public void OnMainMenu()
	{
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
        }
        else if (Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.Show();
        }
        else
        {
            Heyzap.HZInterstitialAd.Show();
        }
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        SceneManager.LoadScene("Main Menu");
	}

	public void OnExit()
	{
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        // Application.Quit has no effect when running in the editor.
        Application.Quit();
	}
}
