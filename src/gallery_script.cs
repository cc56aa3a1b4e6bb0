/*
 * Shows a row of instantiated models spaced distance apart on x and slides it one step at a time
 * toward the item picked with Next and Previous. Start creates a pointer per model, Update moves
 * and spins them, and OnGUI draws scene buttons and the target item's name outlined by eight black
 * offset copies.
 */
using UnityEngine;

[System.Serializable]
public class gallery_item {

	public string name = "";
	public Transform model;

	public Transform pointer;

}


public class gallery_script : MonoBehaviour {

	public bool rotate = true;
	public gallery_item[] gallery_items;
 
	/// <summary>
	/// This is slide progress from 0 to 1. A new step starts only at 1, so one step runs at a time.
	/// </summary>
	private float timer = 1;

	private int current_item;
	private int go_to_item;
	private int old_go_to_item;

	public float distance = 2;




	public void update_position (){
	
		// Clamping the index the buttons change means pressing past either end has no effect.
		current_item = Mathf.Clamp(current_item, 0, gallery_items.Length - 1);
	
		if(current_item != go_to_item && timer == 1){
			old_go_to_item = go_to_item;
			timer = 0;
			if(go_to_item < current_item) go_to_item++;
			if(go_to_item > current_item ) go_to_item--;
		}
	
		// At three units per second, one step takes a third of a second.
		timer = Mathf.Min(timer + Time.deltaTime * 3, 1);
	
		for (int i = 0; i < gallery_items.Length; i++ ) {

		// Item i lerps from (i - old) * distance to (i - go_to) * distance. With distance 2,
		// stepping from item 0 to 1 moves item 1 from x 2 to 0.
		gallery_items[i].pointer.position = new Vector3 (Mathf.Lerp ((i-old_go_to_item) * distance, (i-go_to_item) * distance, timer), 0, 0);
	
		Vector3 angles = gallery_items[i].pointer.eulerAngles;
		// This overwrites y with an absolute angle from Time.time, so all items spin in step at 26
		// degrees a second.
		if (rotate) angles.y = Time.time*26;
		else angles.y = 90;
		gallery_items[i].pointer.eulerAngles = angles;
	
		}
	}

	void Start () {
		for (int i = 0; i < gallery_items.Length; i++ ) {
	
		gallery_items[i].pointer = (Transform)Instantiate(gallery_items[i].model, new Vector3(i*distance, 0, 0),Quaternion.identity);

		}
	}

	void Update () {

		update_position ();

	}

	public Font font;

	void OnGUI(){

		GUI.skin.font = null; //reset font for buttons

		GUI.color = Color.white;
		if (GUI.Button(new Rect(10,Screen.height-30,100,30), "Items" )) Application.LoadLevel("gallery");
		if (GUI.Button(new Rect(120,Screen.height-30,100,30), "Animations" )) Application.LoadLevel("gallery 2");
		if (GUI.Button(new Rect(230,Screen.height-30,100,30), "Shells" )) Application.LoadLevel("gallery 3");
	
		if (GUI.Button(new Rect(100,0,100,50), "Next" )) current_item++;
		if (GUI.Button(new Rect(0,0,100,50), "Previous" )) current_item--;



		GUI.skin.font = font; //set font back to main font


		GUI.color = Color.black;
		GUI.Label(new Rect(Screen.width/2 - 200-5, 100 + 5, 400, 100), gallery_items[go_to_item].name);
		GUI.Label(new Rect(Screen.width/2 - 200-5, 100 - 5, 400, 100), gallery_items[go_to_item].name);
		GUI.Label(new Rect(Screen.width/2 - 200+5, 100 - 5, 400, 100), gallery_items[go_to_item].name);
	
		GUI.Label(new Rect(Screen.width/2 - 200-5, 100 + 0, 400, 100), gallery_items[go_to_item].name);
		GUI.Label(new Rect(Screen.width/2 - 200+5, 100 + 0, 400, 100), gallery_items[go_to_item].name);
	
		GUI.Label(new Rect(Screen.width/2 - 200+0, 100 - 5, 400, 100), gallery_items[go_to_item].name);
		GUI.Label(new Rect(Screen.width/2 - 200+0, 100 + 5, 400, 100), gallery_items[go_to_item].name);
		GUI.Label(new Rect(Screen.width/2 - 200+5, 100 + 5, 400, 100), gallery_items[go_to_item].name);

		GUI.color = Color.white;
		GUI.Label(new Rect(Screen.width/2 - 200+0, 100 + 0, 400, 100), gallery_items[go_to_item].name);

	}
}
