/*
 * Lets the player spin a caught fish. Pressing the mouse while the Ui_Camera ray hits a collider
 * tagged CaughtFish starts dragging, and horizontal mouse motion then turns the HoldTip object.
 * Releasing the button returns it to the idle easing.
 */
using UnityEngine;

public class FishRotationHandler : MonoBehaviour
{
    public int speed = 5;
    public float friction = 10;
    public float lerpSpeed = 10;  
    float xDeg;
    float yDeg;
  
    Quaternion fromRotation;
    Quaternion toRotation;

    GameObject CaughtFishHolder;

    bool _CanRotate = false;

    void Start()
    {
        CaughtFishHolder = GameObject.Find("HoldTip");
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = GameObject.Find("Ui_Camera").GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
        RaycastHit rayHit;

        if (Physics.Raycast(ray, out rayHit))
        {
            if (rayHit.collider.gameObject.tag == "CaughtFish")
            {
                if (Input.GetMouseButtonDown(0))
                {
                    _CanRotate = true;
                }
            }           
        }

        // The release check runs after the press check, so a press and a release in the same frame
        // leave dragging off.
        if (Input.GetMouseButtonUp(0))
        {
            _CanRotate = false;
        }

        if (_CanRotate == false)
        {
            xDeg -= Input.GetAxis("Mouse X") * speed * friction;
            yDeg += Input.GetAxis("Mouse Y") * speed * friction;

            fromRotation = CaughtFishHolder.transform.rotation;
            // The idle lerp keeps the holder's x and y angles and eases its z angle back to 0.
            toRotation = Quaternion.Euler(CaughtFishHolder.transform.eulerAngles.x, CaughtFishHolder.transform.eulerAngles.y, 0);
            // The blend factor depends on frame time: at 60 fps with lerpSpeed 10, each frame
            // covers about 17% of the remaining angle.
            CaughtFishHolder.transform.rotation = Quaternion.Lerp(fromRotation, toRotation, Time.deltaTime * lerpSpeed);
        }

        if (_CanRotate == true)
        {
            RotateObject();
        }
    }

    void RotateObject()
    {
        // Turns about the holder's negative local up axis, taken in world space, by Mouse X times
        // speed degrees.
        CaughtFishHolder.transform.Rotate(-CaughtFishHolder.transform.up,
        Input.GetAxis("Mouse X") * speed, Space.World);
    }
}
