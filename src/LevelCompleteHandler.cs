/*
 * Buttons on the level-complete screen. Next, restart and main menu each show an ad first, then
 * play the click on the "Canvas" AudioSource and load a scene. Next also advances the static
 * LevelManager.levelnum, which LevelHandler reads to choose the level and objective panel to show.
 * OnNextObjective only closes the objectives panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Heyzap;

public class LevelCompleteHandler : MonoBehaviour
{
	//Variables
	public GameObject levelCompleteScreen;
	public GameObject levelMaster;
	public GameObject objectives;
	public GameObject objectiveGet;
	public static int levelIndex;
	public AudioClip buttonClip;

	// Use this for initialization
	void Start ()
	{
        HZIncentivizedAd.fetch();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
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

	public void OnNext()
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
        // The increment happens before the check. For example, finishing level 4 makes it 5 and
        // reloads the scene, while finishing level 5 makes it 6 and returns to the main menu.
        LevelManager.levelnum++;
		if (LevelManager.levelnum <= 5) {
			// Because levelnum is static, it survives the reload, and the reloaded scene sets
			// itself up from the new value.
			Application.LoadLevel (Application.loadedLevel);
		} 
		else 
		{
			SceneManager.LoadScene ("Main Menu");
		}
	}

	public void restart()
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
        Application.LoadLevel (Application.loadedLevel);
	}

	public void OnNextObjective()
	{
		GameObject.Find ("Canvas").GetComponent <AudioSource> ().PlayOneShot (buttonClip);
		objectives.SetActive (false);
	}
}
