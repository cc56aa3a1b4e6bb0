using UnityEngine;

/// <summary>
/// Holds the music option that BGMController and MenuButtons follow: 1 is on, any other value off.
/// </summary>
public class OptionMenu : MonoBehaviour {
	public static int musicOn = 1;
}
