/*
 * Stops the parent car's spline movement while a player or traffic car stays in this trigger, and
 * sets a fixed speed of 10 once it leaves.
 */
using UnityEngine;

public class CarStopHandler : MonoBehaviour
{
	void OnTriggerStay(Collider other)
	{
		if (other.tag == "Player" || other.tag == "Traffic Car") {
			gameObject.transform.parent.GetComponent <FluffyUnderware.Curvy.Controllers.SplineController> ().Speed = 0.0f;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player" || other.tag == "Traffic Car") {
			gameObject.transform.parent.GetComponent <FluffyUnderware.Curvy.Controllers.SplineController> ().Speed = 10.0f;
		}
	}
}
