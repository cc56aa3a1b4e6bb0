using UnityEngine;

/// <summary>
/// Holds whether a game has been started; MenuButtons reads it.
/// </summary>
public class Menu : MonoBehaviour {
	public static int gameStarted;
}
