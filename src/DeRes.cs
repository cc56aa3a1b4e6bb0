using UnityEngine;

/// <summary>
/// Holds the fade-out flag that AnimationControl1.EndGame sets when a run ends.
/// </summary>
public class DeRes : MonoBehaviour {
	public static bool fadeOut;
}
