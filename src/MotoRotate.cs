/*
 * Spins the object about local y at 450 degrees a second while the rear wheel is off the ground
 * and a downward raycast on CollideLayer finds ground at least 2 below. Otherwise it resets the
 * rotation to zero.
 */
using UnityEngine;

public class MotoRotate : MonoBehaviour {

    public static float ToGD;
    private float rotateAngle = 360;
    public LayerMask CollideLayer;

	void Start () {
	}

    void Update()
    {

        RaycastHit toGround = new RaycastHit();
        // If the ray misses, ToGD keeps its last value.
        if (Physics.Raycast(transform.position, -Vector3.up, out toGround, 999, CollideLayer))
        {
            ToGD = toGround.distance;
        }

        if (MotoPhysics.WheelGround == false && ToGD >= 2)
        {
            transform.Rotate(0, -450 * Time.deltaTime, 0);

            if (transform.localEulerAngles.y <= 360 - rotateAngle)
            {
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 360 - rotateAngle, transform.localEulerAngles.z);
            }
        }
        else
        {
            transform.localEulerAngles = new Vector3(0, 0, 0);
        }
          
    }
}
