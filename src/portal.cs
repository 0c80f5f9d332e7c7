using UnityEngine;

public class portal : MonoBehaviour {
		
	/// <summary>
	/// Holds a scene name; nothing in this class reads it.
	/// </summary>
	public string scene_Name = "Menu";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
