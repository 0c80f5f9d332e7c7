/*
 * Starts the level's first track, hides the sprites tagged "Trap" when player 2 was chosen or
 * "Trap2" otherwise, and plays the second track whenever neither is playing.
 */
using UnityEngine;

public class levelController : MonoBehaviour {

	public bool isPlayer2 = true;
	public Sprite atlasPlayer2;
	public AudioSource audio;
	public AudioSource audio2;
	// Use this for initialization
	void Start () {
		audio.Play ();
		isPlayer2 = GameController.isPlayer2;



		GameObject[] objs;


		if (isPlayer2) {
			objs = GameObject.FindGameObjectsWithTag("Trap");

		} else {
			objs = GameObject.FindGameObjectsWithTag("Trap2");

		}

		for (int i = 0; i< objs.Length; i++) {
			objs[i].GetComponent<SpriteRenderer>().enabled = false;	
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!audio.isPlaying && !audio2.isPlaying){
			audio2.Play();
		}
	}

	public void SelectPlayer2 () {
		isPlayer2 = true;
		print ("isPlayer2");
	}
}
