/*
 * Each frame it copies the wheel's local y plus 0.32 into this object's local y and leaves x and z
 * as they are.
 */
using UnityEngine;

public class CymeVoeSuspension : MonoBehaviour {

    public GameObject wheel;
    private float number;

    // Update is called once per frame
    void Update () {

        number = wheel.transform.localPosition.y + 0.32f;
        transform.localPosition = new Vector3(transform.localPosition.x , number , transform.localPosition.z);
	}
}
