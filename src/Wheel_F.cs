using UnityEngine;

public class Wheel_F : MonoBehaviour {



    public float turnForce;

	// Use this for initialization
	void Start () {

        
	}
	
	// Update is called once per frame
	void Update () {
        
        if (!AnimationControl1.crashed)
        {
            // Steering angle is device tilt times the inspector turnForce.
            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, Input.acceleration.x * turnForce, transform.localEulerAngles.z);
        }
    
	}
}
