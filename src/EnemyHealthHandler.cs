/*
 * Counts hits delivered by DealDamage messages and kills the enemy when the count runs out. Only
 * colliders tagged "Player Foot" or "Player Hand" count, and each removes one hit. At zero it
 * plays the Death animation and deactivates the object two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyHealthHandler : MonoBehaviour
{

	//Total Hit Counter
	public int totalHits;

	//Remaining Hit Counter
	int remainingHits;

	//Punches Counter
	int punchesRecieved;

	//Kicks Counter
	int kicksRecieved;


	//Use this for initialization
	void Start ()
	{
		remainingHits = totalHits;
		punchesRecieved = 0;
		kicksRecieved = 0;
	}
	
	//Update is called once per frame
	void Update ()
	{
	
	}

	void DealDamage(Collider other)
	{
		if (other.tag == "Player Foot") {
			Debug.Log ("Damage Dealt to the robber by foot");
			remainingHits--;
			kicksRecieved++;
			// Because the test is <= 0, a hit during the two-second wait plays Death again and
			// starts another DeathWait. With totalHits set to 0, the first hit kills.
			if (remainingHits <= 0) {
				Debug.Log ("Enemy has died");
				GetComponent <Animator> ().Play ("Death");
				StartCoroutine (DeathWait ());
			}
		}

		if(other.tag == "Player Hand")
		{
			Debug.Log ("Damage Dealt to the robber by hand");
			remainingHits--;
			punchesRecieved++;
			if (remainingHits <= 0) {
				Debug.Log ("Enemy has died");
				GetComponent <Animator> ().Play ("Death");
				StartCoroutine (DeathWait ());
			}
		}
	}

	IEnumerator DeathWait()
	{
		yield return new WaitForSeconds (2.0f);
		gameObject.SetActive (false);
	}
}
