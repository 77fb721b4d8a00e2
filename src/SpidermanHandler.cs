using UnityEngine;

/// <summary>
/// The script on the player; robbers find the player through spideyReference.
/// </summary>
public class SpidermanHandler : MonoBehaviour
{
	public static GameObject spideyReference;

	// Set in Awake, so it is there before any robber engages.
	void Awake ()
	{
		spideyReference = gameObject;
	}
}
