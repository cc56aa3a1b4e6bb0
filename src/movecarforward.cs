/*
 * Drives this object forward each frame and adds 50 to MotoScore.playerScore once when the
 * Player-tagged target comes within 5 units. It adds 50 once more when this object falls over 6
 * units behind it in z, and flags a crash on trigger contact.
 */
using UnityEngine;

public class movecarforward : MonoBehaviour {
	public float carSpeed;
	public bool carPassed;
	public bool overtake;
	public Transform target;


	public movecarforward()  {
		carSpeed = 3; 
	}

	public void  Start (){
		target = GameObject.FindGameObjectWithTag("Player").transform;
		carPassed=false;
		overtake=false;
		// Lanes at x 393 and 401 get slightly different speeds from the default 3 set in the
		// constructor.
		if(transform.position.x==393){
			carSpeed = 3.15f;
		}else if(transform.position.x==401){
			carSpeed = 2.85f;
		}
	}  
	public void  Update (){
		Component[] flareComponents;
		int i;
		if(transform.position.z-target.position.z>=300){
		}else if(transform.position.z-target.position.z<=0){
		}else{
			// Flare brightness fades with distance ahead: 100 units gives 0.3, and 250 or more
			// stays at the 0.15 floor.
			flareComponents=GetComponentsInChildren(typeof(LensFlare));
			for (i=0;i<flareComponents.Length;i++){
    			((LensFlare)flareComponents[i]).brightness=Mathf.Max(0.4f-((transform.position.z-target.position.z)/1000),0.15f);
    		}
		}
		if(!overtake){
			if(Mathf.Abs(transform.position.z-target.position.z)<5 && Vector3.Distance(transform.position,target.position)<5){
				MotoScore.playerScore +=50;
				overtake=true;
   			} 
   		}
		if(transform.position.z<(target.position.z-6) && !carPassed){
			MotoScore.playerScore +=50;
			carPassed=true;
		}
		transform.Translate(Vector3.forward*carSpeed*Time.deltaTime);
		if(transform.position.z>spawncars.maxSpot){
			spawncars.maxSpot=transform.position.z;
		}
		
		if(transform.position.z<(MotoPhysics.Zposition-200)){
			Destroy(gameObject);
		}
	}
	public void OnTriggerEnter (Collider ColliderName){
		if(!AnimationControl1.gameOver){
			AnimationControl1.crashed=true;
		}
	} 
}
