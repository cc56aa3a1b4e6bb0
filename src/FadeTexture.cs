/*
 * Draws a full-screen texture that fades from opaque to clear over the first second after a level
 * loads, then destroys its object once three seconds have passed.
 */
using UnityEngine;

public class FadeTexture : MonoBehaviour {

	public Texture2D theTexture;

	// Private Variables

	private float StartTime;

	void OnLevelWasLoaded()
	{
	   StartTime = Time.time;
	}

	void Update()
	{
	   if(Time.time - StartTime >= 3)
	   {
	      Destroy(gameObject);
	   }
	}

	void OnGUI()
	{
	   // Initialize
	   GUI.color = Color.white;

	   // Fade the texture
	   float alpha = Mathf.Lerp(1.0f, 0.0f, Time.time - StartTime);
	   Color color = GUI.color;
	   color.a = alpha;
	   GUI.color = color;

	   // Do the fade effect
	   GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), theTexture);
	}
}
