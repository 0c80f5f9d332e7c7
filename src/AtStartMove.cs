using UnityEngine;

public class AtStartMove : MonoBehaviour {

	public TweenData moviment;
	// Use this for initialization
	void Start () {
		// Rebuild the table first so MoveTo gets current target positions.
		moviment.InitHT();
		iTween.MoveTo(gameObject,moviment.Ht);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
