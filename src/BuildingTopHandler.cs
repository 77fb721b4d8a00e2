/*
 * Lands the player on top of a building when a collider tagged "Player Hand" or "Player Body"
 * enters this box, and drops the player again when the body leaves. On entry it snaps the player
 * to the box, clears the wall-crawl animator flags, and returns control to the CharacterController
 * and joystick. It also hides the crawl button and makes the box solid so the player can stand on
 * it. When the body's contact ends, it plays the fly-down animation and restores the trigger after
 * one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuildingTopHandler : MonoBehaviour
{
    public GameObject spiderman;
    public GameObject joystick;
    public GameObject crawlButton;

    bool once;

	// Use this for initialization
	void Start()
    {
        once = false;
	}

	// Update is called once per frame
	void Update()
    {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player Hand" || other.tag == "Player Body")
        {
            // Root motion is switched off before the teleport so the animator does not carry the
            // player away from the box position set below.
            spiderman.GetComponent<Animator>().applyRootMotion = false;
            joystick.SetActive(true);
            Debug.Log("Reached top of building");
            spiderman.transform.position = gameObject.transform.position;
            spiderman.GetComponent<Animator>().Play("Idle");
            spiderman.GetComponent<Animator>().SetBool("OnWall Idle", false);
            spiderman.GetComponent<Animator>().SetBool("isRunning", false);
            spiderman.GetComponent<Animator>().SetBool("Wall Crawling", false);
            spiderman.GetComponent<CharacterController>().enabled = true;
            // Once the box is solid, contact arrives as collisions instead of trigger calls, which
            // is what OnCollisionExit relies on.
            gameObject.GetComponent<BoxCollider>().isTrigger = false;
            crawlButton.SetActive(false);
            StartCoroutine(TriggerOnAgain());
            once = true;
        }
    }

    IEnumerator TriggerOnAgain()
    {
        yield return new WaitForSeconds(1.0f);
        joystick.SetActive(true);
    }

    void OnCollisionExit(Collision other)
    {
        if(other.collider.tag == "Player Body")
        {
        Debug.Log("Exited the top building collider");
        once = false;
        // A second later it turns back into a trigger, so the next climb reaches OnTriggerEnter again
        // and a hand still over the box does not snap the player back.
        StartCoroutine(waitbeforeactivating());

        }
    }

    IEnumerator waitbeforeactivating()
    {
        spiderman.GetComponent<Animator>().Play("Fly Down");
        spiderman.GetComponent<Animator>().SetBool("FlyingDown", true);
        yield return new WaitForSeconds(1.0f);
        this.gameObject.GetComponent<BoxCollider>().isTrigger = true;
    }


}
