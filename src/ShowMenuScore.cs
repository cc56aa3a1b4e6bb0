/*
 * Draws MotoScore.playerScore as eight digit textures along the bottom edge, starting one slot
 * left of centre. OnGUI refreshes scoreCounter and tmpnum on every pass before NumberVal reads
 * them, so the digits follow the score immediately.
 */
using UnityEngine;

public class ShowMenuScore : MonoBehaviour {
	public Texture[] numberList;
	public static int gameScore;
	
	public int numHeight;
	public int numWidth;
	
	int scoreCounter;
  
	string tmpnum;
	
	
	public void  Start (){
		gameScore =0;
		scoreCounter =0;
	}  
	public void  Update (){
  
	}
	public void OnGUI ()  {																	
		scoreCounter = MotoScore.playerScore;
		tmpnum = scoreCounter.ToString();
   
		// Slots are a sixteenth of the screen each; eight of them, starting one slot left of the
		// centre, cover 7/16 to 15/16 of the width.
		numWidth = Screen.width/16;
		numHeight = Screen.height/16;
		
		GUI.DrawTexture(new Rect((Screen.width/2)-numWidth,(Screen.height-numHeight) ,numWidth,numHeight),numberList[NumberVal(0)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect((Screen.width/2),(Screen.height-numHeight) ,numWidth,numHeight),numberList[NumberVal(1)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect((Screen.width/2)+numWidth,(Screen.height-numHeight) ,numWidth,numHeight),numberList[NumberVal(2)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect((Screen.width/2)+numWidth*2,(Screen.height-numHeight) ,numWidth,numHeight),numberList[NumberVal(3)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect((Screen.width/2)+numWidth*3,(Screen.height-numHeight) ,numWidth,numHeight),numberList[NumberVal(4)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect((Screen.width/2)+numWidth*4,(Screen.height-numHeight) ,numWidth,numHeight),numberList[NumberVal(5)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect((Screen.width/2)+numWidth*5,(Screen.height-numHeight) ,numWidth,numHeight),numberList[NumberVal(6)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect((Screen.width/2)+numWidth*6,(Screen.height-numHeight) ,numWidth,numHeight),numberList[NumberVal(7)],ScaleMode.ScaleToFit,true,1);				
 
	}			
 
	public int NumberVal(int numPlace ){
			int i;
		
			// Returns index 10 for every slot past the last digit, so digits sit left-aligned: 42
			// fills slots with 4, 2, then six of texture 10, and digits past the eighth are not
			// shown.
			if(numPlace>=tmpnum.Length){
				i= 10;
			}else{
				i= System.Convert.ToInt16(scoreCounter.ToString().Substring(numPlace,1));
			}
		return i;
	}
	public int GetNumWidth(int isItOne ){
		int i;
		if(isItOne==1){
			i =  numWidth/2;
		}else{
			i=  numWidth;
		}
		return i;
	}
}
