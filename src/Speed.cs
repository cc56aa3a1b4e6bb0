using UnityEngine;

public class Speed : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        ((TextMesh)GetComponent(typeof(TextMesh))).text = "Speed:" + MotoPhysics.Speed.ToString() + "/h";
	}
}
