/*
 * Rotates the camera from touch drags that land on a UI element tagged "Swipe Area", and ignores
 * drags over other elements. Pitch and yaw are kept as running totals seeded from the camera's
 * starting Euler angles and written back on each move, so roll stays zero. Any touch that begins
 * stores 2 in the PlayerPrefs key "swape", which stops LevelHandler from showing its swipe hint on
 * level 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraSwipeHandler : MonoBehaviour
{
    public Transform spiderman;
    public Camera cam;
    public GameObject guideimage;
    /// <summary>
    /// Despite the names, rotX holds yaw (Euler y) and rotY holds pitch (Euler x).
    /// </summary>
    private float rotX;
    private float rotY;
    private Vector3 originalRot;
    public float rotateSpeed = 10.0f;

    Touch initTouch = new Touch();
    public float dir = -1.0f;

    // Use this for initialization
    void Start()
    {
        originalRot = cam.transform.eulerAngles;
        rotX = originalRot.y;
        rotY = originalRot.x;

    }

    // Update is called once per frame
    void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                PlayerPrefs.SetInt("swape",2);
                initTouch = touch;
            }

            else if (touch.phase == TouchPhase.Moved)
            {


                guideimage.SetActive(false);
                PointerEventData ped = new PointerEventData(EventSystem.current);
                ped.position = touch.position;
                List<RaycastResult> results = new List<RaycastResult>();
                EventSystem.current.RaycastAll(ped, results);

                if (results.Count > 0)
                {

                    foreach (RaycastResult result in results)
                    {


                        // The delta is applied once for every matching hit in the raycast list.
                        if (result.gameObject.tag == "Swipe Area")
                        {
                            // For example, a 20 px upward drag at rotateSpeed 10 with a 0.02 s
                            // frame lowers rotY by 4 degrees, which tilts the view upward.
                            rotY -= touch.deltaPosition.y * rotateSpeed * Time.deltaTime;
                            rotX += touch.deltaPosition.x * rotateSpeed * Time.deltaTime;
                            cam.transform.eulerAngles = new Vector3(rotY, rotX, 0.0f);
                        }
                        else
                        {
                            print("joystick area");

                        }
                    }
                }
            }


            else if (touch.phase == TouchPhase.Ended)
            {
                initTouch = new Touch();
            }




        }


    }
}
