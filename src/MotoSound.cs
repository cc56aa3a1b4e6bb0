/*
 * While AnimationControl1.crashed is false, sets audio pitch to 1.5 plus speed over top speed;
 * half of top speed gives 2.0.
 */
using UnityEngine;

public class MotoSound : MonoBehaviour {
	public AudioClip motoEngine;
	public AudioClip motoCrash;
	
	float pitchValue;
	
	float currSpeed;
	float topSpeed;
	
	public void  Start (){

			
	}
	public void  Update (){
			if(!AnimationControl1.crashed){
				currSpeed = MotoPhysics.Speed;
				topSpeed = MotoPhysics.TopSpeed;
				

				pitchValue = currSpeed/topSpeed;
				
				audio.pitch = pitchValue+1.5f;

			}

	}
}
