/*
 * Switches between level roots and objective panels according to the static LevelManager.levelnum,
 * from 1 to 6. The objective screen's next button calls objnextbtn, which leaves exactly one level
 * root active through ActivateLevels and then closes the screen. ActivateObjectives is called from
 * an objective pickup; it opens the objective screen and swaps in the panel for the current level.
 */
using UnityEngine;

public class LevelHandler : MonoBehaviour
{
	//Variables
	public GameObject levelCompleteScreen;
	public GameObject[] levels;
	public GameObject[] objectives;
	public GameObject objectiveScreen;
	public GameObject objectscreen;
	public AudioClip buttonClip;
	public GameObject playerr;

	public GameObject swapeimage;
	public GameObject powerimage;



	GameObject[] enemies;

	//Use this for initialization
	void Awake ()
	{
	}
	
	public void ActivateLevels(int j)
	{
		// Every root except index j is deactivated, so a j outside the array leaves all levels
		// inactive.
		for (int i = 0; i <= levels.Length - 1; i++) {
			if (i == j) {
				levels [i].SetActive (true);
			} 
			else {
				levels [i].SetActive (false);
			}
		}
	}


	public void objnextbtn()
	{
		GameObject.Find ("Canvas").GetComponent <AudioSource> ().PlayOneShot (buttonClip);

			// Level n activates index n-1. Level 6 also shows the power hint and disables the
			// player's BoxCollider. A levelnum outside 1 to 6 activates nothing but still closes
			// the screen.
			if (LevelManager.levelnum == 1) {
			// The unbraced if covers only the hint, shown until CameraSwipeHandler has stored
			// "swape"; ActivateLevels(0) runs either way.
			if(PlayerPrefs.GetInt ("swape")==0)
			swapeimage.SetActive (true);
				ActivateLevels (0);
			}
			else if (LevelManager.levelnum == 2) {
				ActivateLevels (1);
			} 
			else if (LevelManager.levelnum == 3) {
				ActivateLevels (2);
			} 
			else if (LevelManager.levelnum == 4) {
				ActivateLevels (3);
		}
		else if (LevelManager.levelnum == 5) {
			ActivateLevels (4);
		}
		else if (LevelManager.levelnum == 6) {
			powerimage.SetActive (true);
			playerr.GetComponent<BoxCollider> ().enabled = false;
			ActivateLevels (5);
		}
		objectscreen.SetActive (false);




	}

	public void ActivateObjectives()
	{
		objectiveScreen.SetActive (true);
		// Each level hides only the previous level's panel; for example, level 3 hides
		// objectives[1] and shows objectives[2]. Level 6 needs at least six entries.
		if (LevelManager.levelnum == 1) 
		{
			objectives [0].SetActive (true);
		}
		if (LevelManager.levelnum == 2) 
		{
			objectives [0].SetActive (false);
			objectives [1].SetActive (true);
		}
		if (LevelManager.levelnum == 3)
		{
			objectives [1].SetActive (false);
			objectives [2].SetActive (true);
		}
		if (LevelManager.levelnum == 4)
		{
			objectives [2].SetActive (false);
			objectives [3].SetActive (true);
		}
		if (LevelManager.levelnum == 5) 
		{
			objectives [3].SetActive (false);
			objectives [4].SetActive (true);


		}
		if (LevelManager.levelnum == 6) {
			objectives [4].SetActive (false);
			objectives [5].SetActive (true);
		}
	}
}
