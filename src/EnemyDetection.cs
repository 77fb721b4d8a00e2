/*
 * Acts as the player's detection range. Objects tagged Enemy1 to Enemy3 receive EngageSpiderman
 * when they enter this trigger and Disengage when they leave it.
 */
using UnityEngine;

public class EnemyDetection : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter(Collider other)
    {
        if (other.tag== "Enemy1" || other.tag == "Enemy2" || other.tag == "Enemy3")
        {
            Debug.Log("Enemy Entered Range");
            other.gameObject.SendMessage("EngageSpiderman");
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Enemy1" || other.tag == "Enemy2" || other.tag == "Enemy3")
        {
            other.SendMessage("Disengage");
        }
    }

}
