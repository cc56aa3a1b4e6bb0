/*
 * Chooses a lean animation each frame from the z angle of MotoBiasObj, cross-fading over 0.5
 * seconds, then requests Stunt instead when MotoRotate.ToGD exceeds 3.
 */
using UnityEngine;

public class AnimationControl : MonoBehaviour {
	public Transform MotoBiasObj;
	public void  Start (){

	}
	
	public void  Update (){
	// Euler z comes back in the 0–360 range, so one tilt direction gives small values (L clips)
	// and the other gives values just under 360 (R clips); 345 picks R2, and 100–260 matches no
	// branch, keeping the current clip.
	if(MotoBiasObj.localEulerAngles.z>=5 && MotoBiasObj.localEulerAngles.z<10){

		animation.CrossFade("L1" ,0.5f);
	}else if(MotoBiasObj.localEulerAngles.z>=10 && MotoBiasObj.localEulerAngles.z<20){
			animation.CrossFade("L2" ,0.5f);
	}else if(MotoBiasObj.localEulerAngles.z>=20 && MotoBiasObj.localEulerAngles.z<100){
			animation.CrossFade("L3" ,0.5f);
	}else if((MotoBiasObj.localEulerAngles.z>=0 && MotoBiasObj.localEulerAngles.z<5) || (MotoBiasObj.localEulerAngles.z>355 && MotoBiasObj.localEulerAngles.z<=360)){
			animation.CrossFade("idle" ,0.5f);

	}else if(MotoBiasObj.localEulerAngles.z>350 && MotoBiasObj.localEulerAngles.z<=355){
			animation.CrossFade("R1" ,0.5f);
	}else if(MotoBiasObj.localEulerAngles.z>340 && MotoBiasObj.localEulerAngles.z<=350){
			animation.CrossFade("R2" ,0.5f);
	}else if(MotoBiasObj.localEulerAngles.z>260 && MotoBiasObj.localEulerAngles.z<=340){
			animation.CrossFade("R3" ,0.5f);
	}
	if(MotoRotate.ToGD>3){
		animation.CrossFade("Stunt" ,0.5f);
		
	}
}
}
