/*
 * Drives the bike's rigidbody and publishes its state in static fields that other scripts read
 * each frame. With exactly one touch, the rear wheel grounded, speed under TopSpeed and no crash
 * in AnimationControl1, it pushes forward. Two or more touches brake the rear wheel. Speed is the
 * velocity magnitude truncated to an int.
 */
using UnityEngine;


public class MotoPhysics : MonoBehaviour {

    public WheelCollider WheelF;
    public WheelCollider WheelB;

    // Force at flame
    public int thrust;

    // Force of turning
    public int turnForce;

    public static int TopSpeed = 70;

    public static int Speed;

    public static bool WheelGround;

    public static float Zposition;

    public static bool crashed;


    // Use this for initialization
    void Start()
    {
        crashed = false;
        Physics.gravity = new Vector3(0, -19.81f, 0);    
    }

    // Update is called once per frame
    void Update()
    {

        WheelGround = WheelB.isGrounded;

        if (Speed < TopSpeed && WheelGround == true && !AnimationControl1.crashed && Input.touchCount == 1)
        {         
            rigidbody.AddRelativeForce(0, 0, 1 * thrust * Time.deltaTime);
        }


        // This is computed after the thrust check, so that check uses the previous frame's value.
        Speed = (int)rigidbody.velocity.magnitude;

        if (Input.touchCount > 1)
            WheelB.brakeTorque = 40;
        else
            WheelB.brakeTorque = 0;
        
        rigidbody.centerOfMass = new Vector3(0, -0.4f, 0);
        rigidbody.angularDrag = 30;
        
        Zposition = transform.position.z;

    }

    void OnGUI()
    {
    }
}
