using UnityEngine;

public class Viewport : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// For example 16 by 9 gives about 1.78; a zero y gives an invalid aspect.
		camera.aspect = aspect.x/aspect.y;
	}

	public Vector2 aspect;
}
