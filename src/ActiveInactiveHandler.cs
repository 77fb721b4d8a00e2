/*
 * Enables this object's Curvy SplineController only while the object is in front of the main
 * camera and inside a viewport window larger than the screen. Outside that window, spline motion
 * is paused.
 */
using UnityEngine;

public class ActiveInactiveHandler : MonoBehaviour
{
    Camera cam;

	// Use this for initialization
	void Start()
    {
        cam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();	

	}

	// Update is called once per frame
	void Update()
    {
        var camPos = cam.WorldToViewportPoint(transform.position);

        // Viewport x and y run from 0 to 1 across the screen, so this band reaches six screens
        // left or below and two screens right or above, and z > 0 rejects points behind the
        // camera.
        if (camPos.z > 0 && camPos.x > -6.0f && camPos.x < 3.0f && camPos.y > -6.0f && camPos.y < 3.0f)
            gameObject.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().enabled = true;
        else
            gameObject.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().enabled = false;

    }
}
