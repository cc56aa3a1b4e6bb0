using UnityEngine;


[AddComponentMenu ("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	// Place the script in the Camera-Control group in the component menu

		

	public void LateUpdate (){
		// Early out if we don't have a target
		if (!target) return;
		
		// Calculate the current rotation angles
		var wantedRotationAngle = target.eulerAngles.y;
		// Only the height and yaw are damped; the camera is then placed distance behind along that
		// yaw.
		var wantedHeight = target.position.y + height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
	
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Uses the damped yaw, not the target's, so the camera swings round slowly on turns.
		transform.position -= currentRotation * Vector3.forward * distance;
	
		// Set the height of the camera
		transform.position = new Vector3 (transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}
}
