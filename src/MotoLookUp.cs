/*
 * Tilts the object up at 60 degrees a second, to at most 45, while u is held at speed 15 or more,
 * and eases it back otherwise.
 */
using UnityEngine;

public class MotoLookUp : MonoBehaviour {

    private float LookUpAngle;

	// Use this for initialization
	void Start () {
        LookUpAngle = 45;
	}
	
	// Update is called once per frame
	void Update () {
        if (MotoPhysics.Speed >= 15 && Input.GetKey("u"))
        {
            transform.Rotate(-60 * Time.deltaTime, 0, 0);

            if (transform.localEulerAngles.x <= 360 - LookUpAngle)
            {
                transform.localEulerAngles = new Vector3(360 - LookUpAngle, transform.localEulerAngles.y, transform.localEulerAngles.z);
            }
        }
        else
        {
            if (transform.localEulerAngles.x <= 360)
            {
                // The return tilt runs only while x is between 315 and 360, so it stops once the
                // rotation wraps past 0.
                if (transform.localEulerAngles.x >= 360 - LookUpAngle)
                    transform.Rotate(60 * Time.deltaTime, 0, 0);
            }
        }
            
	}
}
