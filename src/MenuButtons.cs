/*
 * Sets the static gameisover from Menu.gameStarted and enables the attached AudioSource only while
 * OptionMenu.musicOn is 1.
 */
using UnityEngine;

public class MenuButtons : MonoBehaviour {

	public static int gameisover;
	/// <summary>
	/// Update only ever stores 1 or 0 here, so -1 makes the first frame apply the option.
	/// </summary>
	private int musicSetting = -1;



	void Start()
	{
		if(Menu.gameStarted == 0){
			gameisover=1;
		}
		else{
			gameisover=0;
		}
	}

	void Update()
	{

		if( musicSetting != OptionMenu.musicOn ) // do only if option changed
		{
			if( OptionMenu.musicOn == 1 )
			{
				GetComponent<AudioSource>().enabled = true;
				musicSetting = OptionMenu.musicOn;
			}
		
			else
			{
				GetComponent<AudioSource>().enabled = false;
				musicSetting = 0;
			}
		
		}
	}

	void OnGUI()
	{
	}
}
