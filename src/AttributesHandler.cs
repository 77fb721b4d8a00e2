using UnityEngine;

/// <summary>
/// The player's health, lowered by RobberHandler; when it runs out the game over screen opens.
/// </summary>
public class AttributesHandler : MonoBehaviour
{
	public static float remainingHealth;
	public GameObject gameOver;

	// Use this for initialization
	void Start ()
	{
		remainingHealth = 1.0f;
	}

	// Update is called once per frame
	void Update ()
	{
		if (remainingHealth <= 0)
		{
			gameOver.SetActive (true);
		}
	}
}
