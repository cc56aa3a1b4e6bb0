/*
 * Keeps ten road tiles cycling ahead of target: Start lines them up along z, spaced roadTileSize
 * apart, and Update moves one tile ten lengths forward once target is three lengths past it.
 */
using UnityEngine;

public class MyRoadManager : MonoBehaviour {
	public Transform[] roadTiles;
	public Transform target;
	public int currRoadTile;
	public int currRoadPos;
	public int roadTileSize;
	public float currTilePos;
	
	
	public void  Start (){
		for(int i=0;i<10;i++){
			var spot = roadTiles[i].position;
			spot.x = this.transform.position.x;
			roadTiles[i].position = spot;
			
			spot= roadTiles[i].position;
			spot.y = this.transform.position.y;
			roadTiles[i].position = spot;
	
			
			spot = roadTiles[i].position;
			spot.z = this.transform.position.z + (i*roadTileSize);
			roadTiles[i].position = spot;
		}
	
		currRoadPos = 2;
	}  
	public void  Update (){  
		// With roadTileSize 50, tile 0 at z 0 jumps to 500, past tile 9 at 450, once target passes
		// 150; after tile 9 moves, currRoadPos reaches 12 and resets to 2.
		if(target.transform.position.z>(roadTiles[currRoadPos-2].transform.position.z+(roadTileSize*3))){
			currRoadPos++;
			var spot = roadTiles[currRoadPos-3].transform.position;
			spot.z = spot.z+(roadTileSize*10);
			roadTiles[currRoadPos-3].transform.position = spot;
			
		}
		
		if(currRoadPos> 11){
			currRoadPos = 2;
		}			
	}
}
