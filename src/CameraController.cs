/*
 * Keeps one of four views on at a time: three cameras looked up by the tags "Camera1", "Camera2"
 * and "Camera3", plus the assigned RccCamera. Start looks them up two seconds in, hiding the
 * tagged three and showing RccCamera. Each Active method makes sure the lookup has run, turns its
 * own camera on and the other three off. MiddlePressed steps through the views with a press
 * counter.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{

    private GameObject leftCamera;
    private GameObject rightCamera;
    private GameObject frontCamera;
    public GameObject RccCamera;
    /// <summary>
    /// Counts MiddlePressed calls. It runs from 1 to 5 and then drops back to 1.
    /// </summary>
    public int press;

    private void Awake()
    {
    }

    // Use this for initialization
    private void Start()
    {
        Invoke("findCameras", 2);
    }

    public void findCameras()
    {
        // once found, by a camera button or this delayed call, they and the chosen camera stay
        if(leftCamera)
        {
            return;
        }

        // These lookups run only once, since a found leftCamera makes later calls return early.
        leftCamera = GameObject.FindGameObjectWithTag("Camera1");
        rightCamera = GameObject.FindGameObjectWithTag("Camera2");
        frontCamera = GameObject.FindGameObjectWithTag("Camera3");
        // RccCamera is the starting view because the tagged cameras are hidden here and it is
        // shown.
        leftCamera.SetActive(false);
        rightCamera.SetActive(false);
        frontCamera.SetActive(false);
        RccCamera.SetActive(true);
    }

    public void LeftCameraActive()
    {
        // The other Active methods call findCameras without this check and rely on its own early
        // return.
        if(!leftCamera)
        {
            findCameras();
        }

        leftCamera.SetActive(true);
        rightCamera.SetActive(false);
        frontCamera.SetActive(false);
        RccCamera.SetActive(false);
    }


    public void RightCameraActive()
    {
        findCameras();
        rightCamera.SetActive(true);
        leftCamera.SetActive(false);
        frontCamera.SetActive(false);
        RccCamera.SetActive(false);
    }


    public void UpCameraActive()
    {
        findCameras();
        frontCamera.SetActive(true);
        leftCamera.SetActive(false);
        rightCamera.SetActive(false);
        RccCamera.SetActive(false);
    }

    public void DownCameraActive()
    {
        findCameras();
        RccCamera.SetActive(true);
        leftCamera.SetActive(false);
        rightCamera.SetActive(false);
        frontCamera.SetActive(false);
    }

    public void MiddlePressed()
    {
        // Starting from 0 the order is RccCamera, left, front, right, then RccCamera again with
        // press reset to 1. The next press makes it 2, so the cycle goes on with left. Any other
        // value matches no branch and changes nothing.
        press++;

        if(press == 1)
        {
            DownCameraActive();
        }
        else if(press == 2)
        {
            LeftCameraActive();
        }
        else if(press == 3)
        {
            UpCameraActive();
        }
        else if(press == 4)
        {
            RightCameraActive();
        }
        else if(press == 5)
        {
            DownCameraActive();
            press = 1;
        }
    }
}
