/*
 * Draws a value that counts up to the static gameTime as three digit textures in the top-left
 * corner, each a twelfth of the screen.
 */
using UnityEngine;

public class ShowTime : MonoBehaviour {
	public Texture[] numberList;
	public static int gameTime = 45;
	
	public int numHeight;
	public int numWidth;
	
	int timeCounter;
  
	string tmpnum;
	
	
	public void  Start (){
		timeCounter =45;
	}  
	public void  Update (){}
	public void OnGUI ()  {																	
		// Rises by one per GUI call while below gameTime and drops straight to it when gameTime is
		// lower; starting at 45 with gameTime 45, it shows 45 at once.
		if(timeCounter<gameTime){
			timeCounter++;
		}else{
			timeCounter = gameTime;
		}
		tmpnum = timeCounter.ToString();
   
		numWidth = Screen.width/12;
		numHeight = Screen.height/12;
		
		GUI.DrawTexture(new Rect(8 ,1,numWidth,numHeight),numberList[NumberVal(0)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect(8+numWidth,1 ,numWidth,numHeight),numberList[NumberVal(1)],ScaleMode.ScaleToFit,true,1);
		GUI.DrawTexture(new Rect(8+numWidth*2,1 ,numWidth,numHeight),numberList[NumberVal(2)],ScaleMode.ScaleToFit,true,1);
	}			
 
	public int NumberVal(int numPlace ){
			int i;
		
			if(numPlace>=tmpnum.Length){
				i= 10;
			}else{
				i= System.Convert.ToInt16(timeCounter.ToString().Substring(numPlace,1));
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
