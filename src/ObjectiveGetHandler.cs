/*
 * Objective pickup that shows its minimap marker at start. Two seconds after the player touches
 * it, it opens the next objective through "Level Master", hides the marker and deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectiveGetHandler : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		GetComponent <bl_MiniMapItem> ().ShowItem ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") {
			StartCoroutine (waiting ());
		}
	}

	IEnumerator waiting()
	{
		yield return new WaitForSeconds (2.0f);
		// The lookup is by name, so the object holding LevelHandler must be named exactly "Level
		// Master".
		GameObject.Find ("Level Master").GetComponent <LevelHandler> ().ActivateObjectives ();
		GetComponent <bl_MiniMapItem> ().HideItem ();
		gameObject.SetActive (false);
	}
}
