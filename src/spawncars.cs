/*
 * Spawns one or two cars ahead of this object each time it has travelled spawnDistance, choosing
 * lanes at random. The static maxSpot, which each movecarforward car raises to its own z, holds
 * spawning back while a car is at or beyond this object's z plus spawnHorizon.
 */
using UnityEngine;

public class spawncars : MonoBehaviour {
	public float spawnInterval = 10;
	public float spawnDistance = 10;

	public GameObject[] spawnPrefabs;
	public float spawnHorizon;
	float spawnTimer;
	float spawnSpot;
	int currMaxCar;
	
	public static float maxSpot;


float playerStartPos;
float playerCurrentPos;

public void  Start (){
	currMaxCar = spawnPrefabs.Length;
	spawnTimer = Time.time;
	spawnSpot = transform.position.z;
	maxSpot = transform.position.z;
	// The inspector value is replaced here and recomputed each frame in Update.
	spawnDistance = 100;
	playerStartPos = transform.position.z;
	playerCurrentPos = transform.position.z;
}

public void  Update (){
	int xPosition;
	int playerSpeed;
	playerCurrentPos = transform.position.z;
	// The gap shrinks with distance from the start: after 10,000 units playerSpeed is round(20)+1
	// = 21, giving 79, and by 25,000 units it is held at the floor of 50.
	playerSpeed = Mathf.RoundToInt((playerCurrentPos-playerStartPos)/500f)+1;
	spawnDistance = (100-playerSpeed);

	if(spawnDistance < 50)
	{
		spawnDistance = 50;
	}

	// Both tests must pass: enough travel since the last spawn, and no car at or beyond z plus
	// spawnHorizon.
	if(transform.position.z > (spawnSpot+spawnDistance)){
		if(transform.position.z+spawnHorizon > maxSpot){
		
		// Random.Range with ints excludes the upper bound, so all of cases 1 to 9 are reachable;
		// each places its cars spawnDistance plus spawnHorizon ahead of this object.
		xPosition = Random.Range(1,10);
		
		
		switch(xPosition){
		case 1:
			// Random.Range(0, currMaxCar) can pick any prefab in spawnPrefabs.
			Instantiate(spawnPrefabs[Random.Range(0,currMaxCar)],new Vector3(393, 40.07891f, transform.position.z+spawnDistance+spawnHorizon),Quaternion.identity);
			break;
		case 2:
			Instantiate(spawnPrefabs[Random.Range(0,currMaxCar)],new Vector3(397, 40.07891f, transform.position.z+spawnDistance+spawnHorizon),Quaternion.identity);
			break;					
		case 3:
  		Instantiate(spawnPrefabs[Random.Range(0,currMaxCar)],new Vector3(401, 40.07891f, transform.position.z+spawnDistance+spawnHorizon),Quaternion.identity);
			break;
		case 4:
			Instantiate(spawnPrefabs[Random.Range(0,currMaxCar)],new Vector3(393, 40.07891f, transform.position.z+spawnDistance+spawnHorizon),Quaternion.identity);
			Instantiate(spawnPrefabs[Random.Range(0,currMaxCar)],new Vector3(401, 40.07891f, transform.position.z+spawnDistance+spawnHorizon),Quaternion.identity);
			break;
		case 5:
			Instantiate(spawnPrefabs[Random.Range(0,currMaxCar)],new Vector3(393, 40.07891f, transform.position.z+spawnDistance+spawnHorizon),Quaternion.identity);
			Instantiate(spawnPrefabs[Random.Range(0,currMaxCar)],new Vector3(397, 40.07891f, transform.position.z+spawnDistance+spawnHorizon),Quaternion.identity);
			break;
		case 6:
			Instantiate(spawnPrefabs[Random.Range(0,currMaxCar)],new Vector3(397, 40.07891f, transform.position.z+spawnDistance+spawnHorizon),Quaternion.identity);
			Instantiate(spawnPrefabs[Random.Range(0,currMaxCar)],new Vector3(401, 40.07891f, transform.position.z+spawnDistance+spawnHorizon),Quaternion.identity);
			break;
		case 7:
			Instantiate(spawnPrefabs[Random.Range(0,currMaxCar)],new Vector3(388.5f, 40.07891f, transform.position.z+spawnDistance+spawnHorizon),Quaternion.identity);
			Instantiate(spawnPrefabs[Random.Range(0,currMaxCar)],new Vector3(401, 40.07891f, transform.position.z+spawnDistance+spawnHorizon),Quaternion.identity);
			break;
		case 8:
			Instantiate(spawnPrefabs[Random.Range(0,currMaxCar)],new Vector3(388.5f, 40.07891f, transform.position.z+spawnDistance+spawnHorizon),Quaternion.identity);
			Instantiate(spawnPrefabs[Random.Range(0,currMaxCar)],new Vector3(397, 40.07891f, transform.position.z+spawnDistance+spawnHorizon),Quaternion.identity);
			break;
		case 9:
			Instantiate(spawnPrefabs[Random.Range(0,currMaxCar)],new Vector3(397, 40.07891f, transform.position.z+spawnDistance+spawnHorizon),Quaternion.identity);
			Instantiate(spawnPrefabs[Random.Range(0,currMaxCar)],new Vector3(404.5f, 40.07891f, transform.position.z+spawnDistance+spawnHorizon),Quaternion.identity);
			break;
		}
		// Resetting spawnSpot makes the next spawn wait for another spawnDistance of travel.
		spawnSpot = transform.position.z;
		spawnTimer = Time.time;
		}
	}

}
}
