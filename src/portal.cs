using UnityEngine;

public class portal : MonoBehaviour {
		
	/// <summary>
	/// The scene that entering the portal's trigger fades to.
	/// </summary>
	public string scene_Name = "Menu";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D other) {
		Transition.SetTransition (scene_Name);
	}
}
