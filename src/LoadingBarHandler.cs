/*
 * Loads the "Game" scene in the background and holds its activation until the fill bar is full.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class LoadingBarHandler : MonoBehaviour
{
    public GameObject fillBar;
    AsyncOperation async;
    bool once;

	// Use this for initialization
	void Start()
    {
        async = SceneManager.LoadSceneAsync("Game");
        async.allowSceneActivation = false;
    }

	// Update is called once per frame
	void Update()
    {
        // Image clamps fillAmount at 1, so after about 125 frames of +0.008 the equality holds
        // exactly and activation is allowed.
        fillBar.GetComponent<Image>().fillAmount += 0.008f;
        if (fillBar.GetComponent<Image>().fillAmount == 1.0f)
        {
            async.allowSceneActivation = true;
        }
    }
}
