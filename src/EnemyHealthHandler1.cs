/*
 * Hit counter that also drives UI. Update writes the remaining hits into a Text and activates the
 * level-up object once the count reaches zero. On death it sets the Animator's "Death" bool,
 * disables the separate handanim Animator, and deactivates this object after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealthHandler1 : MonoBehaviour
{

	//Total Hit Counter
	public int totalHits;

	//Remaining Hit Counter
	int remainingHits;

	//Punches Counter
	int punchesRecieved;

	//Kicks Counter
	int kicksRecieved;

	public Animator handanim;
	public Text txxt;
	public Image enemyhealth;
	public GameObject levelup;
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
		// When extra hits push the count below zero, the label is no longer written and keeps its
		// last shown value.
		if (remainingHits >= 0)
		{
			txxt.text = remainingHits.ToString ();
		}

		if (remainingHits <= 0)
		{
			levelup.SetActive (true);
		}
	
	}

	void DealDamage(Collider other)
	{
		if (other.tag == "Player Foot") {
			Debug.Log ("Damage Dealt to the robber by foot");
			remainingHits--;
			kicksRecieved++;
			if (remainingHits <= 0) {
				Debug.Log ("Enemy has died");
				GetComponent <Animator> ().SetBool ("Death",true);
				handanim.enabled=false;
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
				GetComponent <Animator> ().SetBool ("Death",true);
				handanim.enabled=false;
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
