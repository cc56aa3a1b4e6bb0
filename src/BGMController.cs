using UnityEngine;

public class BGMController : MonoBehaviour {
	public static int gameisover;
	private int musicSetting = -1;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Starts at -1 so the first frame always applies the option.
		if( musicSetting != OptionMenu.musicOn ) {// do only if option changed
			if( OptionMenu.musicOn == 1 ) {
				GetComponent<AudioSource>().enabled = true;
				musicSetting = OptionMenu.musicOn;
			}
			else {
				GetComponent<AudioSource>().enabled = false;
				// Any value other than 1 is treated as off.
				musicSetting = 0;
			}
		}
	}

	void OnGUI(){
	}
}
