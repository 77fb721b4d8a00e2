/*
 * Shows the first child's bl_MiniMapItem at start. Half a second after the player enters, it hides
 * that item and deactivates the checkpoint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelCheckpointHandler : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		gameObject.transform.GetChild (0).GetComponent <bl_MiniMapItem> ().ShowItem ();
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") {
			StartCoroutine (InactiveWait ());
		}
	}

	IEnumerator InactiveWait()
	{
		yield return new WaitForSeconds (0.5f);
		gameObject.transform.GetChild (0).GetComponent <bl_MiniMapItem> ().HideItem ();
		// Deactivating the object stops future coroutine steps, but the rest of this step still
		// runs, so the mesh stays hidden if the object is reactivated later.
		gameObject.SetActive (false);
		gameObject.GetComponent <MeshRenderer> ().enabled = false;
	}
}
