using UnityEngine;

/// <summary>
/// Shows a counter that climbs toward MotoScore.playerScore as eight digit textures running right
/// from the screen centre along the bottom. Each OnGUI call steps scoreCounter, refreshes tmpnum,
/// and draws through NumberVal, which reads both.
/// </summary>
public class ShowScore : MonoBehaviour {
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
		// Step size grows with the gap so large jumps catch up quickly: a gap of 2500 adds 10 per
		// call for 150 calls, then 1 per call for the last 1000. OnGUI can run more than once per
		// frame, so the speed is per GUI call, not per frame.
		if(scoreCounter<MotoScore.playerScore-10000000){
			scoreCounter +=100000;
		}else if(scoreCounter<MotoScore.playerScore-1000000){
			scoreCounter +=10000;
		}else if(scoreCounter<MotoScore.playerScore-100000){
			scoreCounter +=1000;
		}else if(scoreCounter<MotoScore.playerScore-10000){
			scoreCounter +=100;
		}else if(scoreCounter<MotoScore.playerScore-1000){
			scoreCounter +=10;
		}else if(scoreCounter<MotoScore.playerScore){
			scoreCounter++;
		}
		// The steps only count upward, so a playerScore that falls below the counter is matched at
		// once.
		if(scoreCounter>MotoScore.playerScore){
			scoreCounter=MotoScore.playerScore;
		}
		tmpnum = scoreCounter.ToString();
   
		numWidth = Screen.width/16;
		numHeight = Screen.height/16;
		GUI.DrawTexture(new Rect((Screen.width/2),(Screen.height-numHeight) ,numWidth,numHeight),numberList[NumberVal(0)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect((Screen.width/2)+numWidth,(Screen.height-numHeight) ,numWidth,numHeight),numberList[NumberVal(1)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect((Screen.width/2)+numWidth*2,(Screen.height-numHeight) ,numWidth,numHeight),numberList[NumberVal(2)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect((Screen.width/2)+numWidth*3,(Screen.height-numHeight) ,numWidth,numHeight),numberList[NumberVal(3)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect((Screen.width/2)+numWidth*4,(Screen.height-numHeight) ,numWidth,numHeight),numberList[NumberVal(4)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect((Screen.width/2)+numWidth*5,(Screen.height-numHeight) ,numWidth,numHeight),numberList[NumberVal(5)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect((Screen.width/2)+numWidth*6,(Screen.height-numHeight) ,numWidth,numHeight),numberList[NumberVal(6)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect((Screen.width/2)+numWidth*7,(Screen.height-numHeight) ,numWidth,numHeight),numberList[NumberVal(7)],ScaleMode.ScaleToFit,true,1);				
 
	}			
 
	public int NumberVal(int numPlace ){
			int i;
		
			// Slots past the last digit use numberList index 10, keeping the digits left-aligned.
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
