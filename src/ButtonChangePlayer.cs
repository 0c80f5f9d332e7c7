using UnityEngine;

public class ButtonChangePlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setPlayer2 () {
		// Needs a GameController already in the scene; Controller stays null until one wakes.
		GameController.Controller.SelectPlayer2 ();
	}
}
