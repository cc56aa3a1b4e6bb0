/*
 * Shows the saved best score as eight digit textures across the top-left corner. Start loads
 * HighScore from PlayerPrefs and saves MotoScore.playerScore over it when that is higher. OnGUI
 * then copies HighScore into scoreCounter and tmpnum, and NumberVal reads both to pick each slot's
 * texture.
 */
using UnityEngine;

public class ShowHighScore : MonoBehaviour {
	public Texture[] numberList;
	public static int gameScore;
	public static int HighScore;
	
	public int numHeight;
	public int numWidth;
	
	int scoreCounter;
  
	string tmpnum;
	
	
	public void  Start (){
		gameScore =0;
		scoreCounter =0;
		HighScore = PlayerPrefs.GetInt("HighScore",0);
		
		if(MotoScore.playerScore> HighScore){
			PlayerPrefs.SetInt("HighScore",MotoScore.playerScore);
			HighScore = MotoScore.playerScore;
		}
		
	}  
	public void  Update (){
  
	}
	public void OnGUI ()  {																	
		// Depth 1 draws these under GUI drawn at lower depth values.
		GUI.depth = 1;
		scoreCounter = HighScore;
		tmpnum = scoreCounter.ToString();
   
		// Each slot is a sixteenth of the screen, so the eight slots span half its width.
		numWidth = Screen.width/16;
		numHeight = Screen.height/16;
		
		GUI.DrawTexture(new Rect(1,1 ,numWidth,numHeight),numberList[NumberVal(0)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect(1+numWidth,1,numWidth,numHeight),numberList[NumberVal(1)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect(1+numWidth*2,1,numWidth,numHeight),numberList[NumberVal(2)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect(1+numWidth*3,1,numWidth,numHeight),numberList[NumberVal(3)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect(1+numWidth*4,1,numWidth,numHeight),numberList[NumberVal(4)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect(1+numWidth*5,1,numWidth,numHeight),numberList[NumberVal(5)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect(1+numWidth*6,1,numWidth,numHeight),numberList[NumberVal(6)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect(1+numWidth*7,1,numWidth,numHeight),numberList[NumberVal(7)],ScaleMode.ScaleToFit,true,1);				
 
	}			
 
	public int NumberVal(int numPlace ){
			int i;
		
			// Slots past the last digit return 10, so numberList needs an eleventh texture; 350
			// gives 3, 5, 0, then 10 five times.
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
