/*
 * Main menu buttons. Start initialises Heyzap, prefetches an incentivized ad and caches a
 * Chartboost interstitial so later availability checks can succeed. It also resets the static
 * control flags to arrow on and tilt off. Every button plays the click on the "Canvas"
 * AudioSource. Exit shows an ad and opens a confirmation panel whose Yes button quits and No
 * button closes the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Heyzap;

public class MainMenuHandler : MonoBehaviour
{
    public GameObject exit;
    /// <summary>
    /// These are static, so the values outlive this scene.
    /// </summary>
    public static bool isTilt;
    public static bool isArrow;
    public AudioClip buttonClip;

    // Use this for initialization
    void Start()
    {
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZIncentivizedAd.fetch();
        ChartboostSDK.CBExternal.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        isArrow = true;
        isTilt = false;
    }

    public void OnOtherGames(string name)
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        // Opens whatever string the button passes in as the address.
        Application.OpenURL(name);
    }

    public void OnPlay()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        // Loads the scene by build index 1, not by name.
        SceneManager.LoadScene(1);
    }

    public void OnMoreGames()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
    }

    public void OnRateUs()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.strangemutantbattle.superspiderrescue.superheroesGame");
    }

    public void OnExit()
    {
        // The ad is tried in this order: Chartboost interstitial, then a loaded Heyzap
        // incentivized ad, otherwise a Heyzap interstitial; the confirmation panel appears after
        // it.
        if(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
        }
        else if(Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.Show();
        }
        else
        {
           Heyzap.HZInterstitialAd.Show();
        }
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        exit.SetActive(true);
    }

    public void OnNo()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        exit.SetActive(false);
    }

    public void OnYes()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        Application.Quit();
    }

}
