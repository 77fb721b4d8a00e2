/*
 * On any trigger entry, moves this object to just short of cameraTarget; on exit, puts it back at
 * originalPosition.
 */
using UnityEngine;

public class MoveCameraColliderHandler : MonoBehaviour
{
	public Transform cameraTarget;
	public Transform originalPosition;
	Vector3 offset;
	// Use this for initialization
	void Start ()
	{
		offset = new Vector3 (0.002f, 0.002f, 0.002f);
	}

	void OnTriggerEnter (Collider other)
	{
		GoToPlayer ();
	}

	void OnTriggerExit (Collider other)
	{
		transform.position = originalPosition.position;
	}

	void GoToPlayer ()
	{
		// Each recursive call moves at most 0.1 units. MoveTowards lands exactly on the goal once
		// it is within one step, so a distance of 1.0 takes 10 calls, all within the same frame.
		transform.position = Vector3.MoveTowards (transform.position, cameraTarget.position - offset, 0.1f);
		if (transform.position == cameraTarget.position - offset) {
			Debug.Log ("Go Back");
		} 
		else {
			GoToPlayer ();
		}
	}
}
