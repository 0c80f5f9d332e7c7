using UnityEngine;

public class playAndRedirect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void changeScene (string name_scene) {
		
			print (name_scene);
		// Any scene name fades in through the shared static transition.
		Transition.SetTransition (name_scene);
		
	}
}
