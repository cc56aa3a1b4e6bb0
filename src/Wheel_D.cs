/*
 * An empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class Wheel_D : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
    
	}
}
