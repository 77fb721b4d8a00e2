using UnityEngine;

public class RobberHandler : MonoBehaviour
{
    bool engage;
    public GameObject gun;
    private float FireRate = 0.5f;
    private float NextFire = 0.0f;
    bool healthReduction;

	// Use this for initialization
	void Start ()
    {
        engage = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // While engaged the robber fires every FireRate seconds; each shot lowers health a second later.
        if(engage)
        {
            if(Time.time >= NextFire)
            {
                NextFire = Time.time + FireRate;
                Invoke("ReduceHealth",1);
            }
            // SpidermanHandler.spideyReference must be set before any robber engages.
            transform.LookAt(SpidermanHandler.spideyReference.transform);
        }
	}

    void ReduceHealth()
    {
        Debug.Log("Reducing Spiderman Health");
        AttributesHandler.remainingHealth -= 0.03f;
    }

    void EngageSpiderman()
    {
        // The spline is stopped so the robber stands while firing; Disengage starts it again.
        GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().enabled = false;
        transform.LookAt(SpidermanHandler.spideyReference.transform);
        GetComponent<Animator>().Play("Fire");
        gun.SetActive(true);
        engage = true;
    }

    void Disengage()
    {
        engage = false;
        // Shots not yet landed miss once the robber disengages.
        CancelInvoke("ReduceHealth");
        GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().enabled = true;
        GetComponent<Animator>().Play("Free");
		// Robbers keep their guns out after disengaging on level 3.
		if (LevelManager.levelnum != 3) {
			gun.SetActive (false);
		}
    }
}
