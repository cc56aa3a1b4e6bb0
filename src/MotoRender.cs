/*
 * Makes this object trail targetMoto. Position follows with SmoothDamp and the x and y rotations
 * with SmoothDampAngle. The roll is horizontal input times the static AOB, which scales with speed
 * to reach -20 degrees at TopSpeed.
 */
using UnityEngine;

public class MotoRender : MonoBehaviour {

    public Transform targetMoto;
    
    // Body
    public float smoothPositionTime = 0.05f;
    /// <summary>
    /// SmoothDamp reads and updates these velocities by ref, so they must persist between frames.
    /// </summary>
    private float xVelocity;
    private float yVelocity;
    private float zVelocity;

    public float smoothAngleTime = 0.1f;
    private float xAngleVelocity;
    private float yAngleVelocity;

    // Angle of bias
    public static float AOB;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {

        float newXposition = Mathf.SmoothDamp(transform.position.x,
          targetMoto.position.x, ref xVelocity, smoothPositionTime);

        float newYposition = Mathf.SmoothDamp(transform.position.y,
            targetMoto.position.y, ref yVelocity, smoothPositionTime);

        float newZposition = Mathf.SmoothDamp(transform.position.z,
            targetMoto.position.z, ref zVelocity, smoothPositionTime);

            transform.position = new Vector3(newXposition, newYposition, newZposition);

        // SmoothDampAngle takes the shortest way round, so going from 350 to 10 moves 20 degrees,
        // not 340.
        float newXangle = Mathf.SmoothDampAngle(transform.eulerAngles.x, targetMoto.eulerAngles.x, ref xAngleVelocity, smoothAngleTime);
        float newYangle = Mathf.SmoothDampAngle(transform.eulerAngles.y, targetMoto.eulerAngles.y, ref yAngleVelocity, smoothAngleTime);

        transform.localEulerAngles = new Vector3(newXangle, transform.localEulerAngles.y, transform.localEulerAngles.z);
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, newYangle, transform.localEulerAngles.z);

        // The roll uses last frame's AOB, because AOB is recomputed below with integer division:
        // speed 50 gives -1000/70 = -14.
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, Input.GetAxis("Horizontal") * AOB);

       // Angle of bias
        AOB = -20 * MotoPhysics.Speed / MotoPhysics.TopSpeed;
	}
}
