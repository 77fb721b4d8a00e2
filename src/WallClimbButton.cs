/*
 * Drives the wall-crawl animation from a UI button. Pressing plays "Wall Crawl" and sets the
 * crawling flag, while releasing plays "Wall Idle" and sets the on-wall idle flag, so the two
 * bools stay opposite. BuildingTopHandler clears both when the player reaches the top.
 */
using UnityEngine;
using UnityEngine.UI;

public class WallClimbButton : MonoBehaviour
{
    public Button crawlButton;

    bool buttonDown;
    bool buttonUp;
    
	// Use this for initialization
	void Start()
    {
        buttonUp = true;
        buttonDown = false;
	}

	// Update is called once per frame
	void Update()
    {
        
	}


    public void ClimbWall()
    {
        Debug.Log("Climb wall button down");
        GetComponent<Animator>().Play("Wall Crawl");
        GetComponent<Animator>().SetBool("Wall Crawling", true);
        GetComponent<Animator>().SetBool("OnWall Idle", false);
    }

    public void StopClimb()
    {
        Debug.Log("Climb wall button up");
        GetComponent<Animator>().Play("Wall Idle");
        GetComponent<Animator>().SetBool("Wall Crawling", false);
        GetComponent<Animator>().SetBool("OnWall Idle", true);
    }
}
