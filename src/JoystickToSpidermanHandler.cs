/*
 * Each physics step, places this object at the joystick's axis values measured from the world
 * origin; for example, full right gives (1, 0, 0).
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class JoystickToSpidermanHandler : MonoBehaviour
{
	void FixedUpdate ()
    {
        float h = CrossPlatformInputManager.GetAxis("Horizontal");
        float v = CrossPlatformInputManager.GetAxis("Vertical");

        transform.position = (v * Vector3.forward + h * Vector3.right);
    }
}
